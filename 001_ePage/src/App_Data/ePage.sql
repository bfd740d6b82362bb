-- Schema of the site's database, run by the Jet stand-in when the file does not exist yet.
-- Date columns are text, as the code writes them; COLLATE JETDATE orders them by date.
CREATE TABLE Tab (TabID INTEGER PRIMARY KEY AUTOINCREMENT, TabName TEXT, Type TEXT, Sort INTEGER, TopText TEXT, FootText TEXT, WebBox TEXT);
CREATE TABLE Info (id INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT, Content TEXT, AddTime TEXT COLLATE JETDATE, TabID INTEGER, Type TEXT);
CREATE TABLE Pic (id INTEGER PRIMARY KEY AUTOINCREMENT, TabID INTEGER, Name TEXT, Type TEXT, Title TEXT, Content TEXT, Bimg TEXT, Simg TEXT, AddTime TEXT COLLATE JETDATE);
CREATE TABLE File (id INTEGER PRIMARY KEY AUTOINCREMENT, TabID INTEGER, Name TEXT, Url TEXT, Title TEXT, Content TEXT, ReadSum INTEGER DEFAULT 0, FileSize INTEGER DEFAULT 0, AddTime TEXT COLLATE JETDATE);
CREATE TABLE GBook (id INTEGER PRIMARY KEY AUTOINCREMENT, TabID INTEGER, UserName TEXT, tel TEXT, Content TEXT, AddTime TEXT COLLATE JETDATE, email TEXT, ip TEXT, RePly TEXT, ReTime TEXT COLLATE JETDATE);
CREATE TABLE Orders (OrderID INTEGER PRIMARY KEY AUTOINCREMENT, ProductName TEXT, Price TEXT, Content TEXT, email TEXT, tel TEXT, address TEXT, CompanyName TEXT, AddTime TEXT COLLATE JETDATE, IsTrue TEXT);
CREATE TABLE Product (id INTEGER PRIMARY KEY AUTOINCREMENT, ProductName TEXT, Price TEXT, Content TEXT, ptype INTEGER, img1 TEXT, img2 TEXT, AddTime TEXT COLLATE JETDATE);
CREATE TABLE Confing (id INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT, Content TEXT, Type TEXT);
CREATE TABLE Controls (id INTEGER PRIMARY KEY AUTOINCREMENT, ClsName TEXT, Sort INTEGER, Path TEXT, Content TEXT, Type TEXT);

INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('单页信息',1,'Info','','Main');
INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('新闻列表',2,'ListNews','','Main');
INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('图片列表',3,'ListPic','','Main');
INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('文件下载',4,'ListFile','','Main');
INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('留言本',5,'GBook','','Main');
INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('在线订单',6,'Order','','Main');
INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('最新新闻',1,'LastNews','','Left');
INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('最新图片',2,'LastPic','','Left');
INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('友情链接',3,'ListLink','','Left');
INSERT INTO Tab (TabName,Type,Sort,TopText,FootText,WebBox) VALUES ('首页','Info',1,'欢迎光临','','');
