/*
 * xUnit tests that drive the admin pages over HTTP with a Client on the shared Site, then check
 * the returned HTML and the database through site.Sql. Admin() logs in with the code read from the
 * login page and returns that Client, so later requests carry the login session. Tests in the
 * "site" collection run one at a time on the same site and data. Most tests create their own tab
 * through site.Tab with a distinct sort number, so rows they seed or count belong only to them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace ePage.Tests
{
	[Collection("site")]
	public class AdminTests
	{
		private readonly Site site;

		public AdminTests(Site site)
		{
			this.site=site;
		}

		private static string Card(Page login)
		{
			// A page without the Card span gives "", because a failed match yields an empty group
			// value.
			return Regex.Match(login.Html, "<span id=\"Card\">(\\d+)</span>").Groups[1].Value;
		}

		private Client Admin()
		{
			Client client=new Client(site);
			Page login=client.Get("/ePage/Admin/Index.aspx");
			string card=Card(login);
			// A successful login answers with the frame page that loads left.aspx, which is what
			// this checks.
			Assert.Contains("left.aspx", client.Post(login, null, Client.Set("t1", "admin", "t2", "admin", "compcn", card, "Submit1", "登录")).Html);
			return client;
		}

		[Fact]
		public void LoginChecksCodeAndPasswordAndMenuNeedsTheSession()
		{
			Client client=new Client(site);
			// Without a login, both the admin menu and the order module answer with the same
			// timeout message.
			Assert.Contains("连接超时", client.Get("/ePage/Admin/left.aspx").Html);
			Assert.Contains("连接超时", client.Get("/ePage/Index.aspx?TabID=1&p=Add_order").Html);
			Page login=client.Get("/ePage/Admin/Index.aspx");
			string card=Card(login);
			// All three posts reuse the one login page and its code. The final post still
			// succeeds, so a failed attempt does not spend the code.
			Assert.Contains("认证码不正确", client.Post(login, null, Client.Set("t1", "admin", "t2", "admin", "compcn", "0", "Submit1", "登录")).Html);
			Assert.Contains("用户名或密码不正确", client.Post(login, null, Client.Set("t1", "admin", "t2", "bad", "compcn", card, "Submit1", "登录")).Html);
			Page main=client.Post(login, null, Client.Set("t1", "admin", "t2", "admin", "compcn", card, "Submit1", "登录"));
			Assert.Contains("<frame name=\"left\" src=\"left.aspx\">", main.Html);
			Page menu=client.Get("/ePage/Admin/left.aspx");
			Assert.Contains("AddLink.aspx?title=友情链接", menu.Html);
			Assert.Contains("../Index.aspx?p=Add_Skin", menu.Html);
		}

		[Fact]
		public void TabsAreAddedEditedAndDeletedWithTheirRows()
		{
			Client client=Admin();
			Page page=client.Get("/ePage/Admin/AddTab.aspx");
			page=client.Post(page, null, Client.Set("t1", "新栏目", "Sort", "70", "RadioButtonList1", "ListNews", "Left$0", "LastNews", "top", "<b>top</b>", "Button1", "提交"));
			int id=Convert.ToInt32(site.Sql("SELECT TabID FROM Tab WHERE TabName='新栏目' AND Type='ListNews' AND WebBox='LastNews,' AND TopText='<b>top</b>'"));
			page=client.Get("/ePage/Admin/AddTab.aspx");
			Assert.Matches("新栏目</td><td>新闻列表</td><td><a href=AddNews.aspx\\?TabID="+id+">", page.Html);
			page=client.Post(page, Client.RowTarget(page.Html, "新栏目", "LinkButton1"));
			Assert.Contains("value=\"新栏目\"", page.Html);
			client.Post(page, null, Client.Set("t1", "栏目改", "Button1", "提交"));
			Assert.Equal("栏目改", site.Sql("SELECT TabName FROM Tab WHERE TabID=@0", id));
			foreach(string table in new[] { "Info", "File", "Pic", "GBook" })
				site.Sql("INSERT INTO "+table+" (TabID) VALUES (@0)", id);
			page=client.Get("/ePage/Admin/AddTab.aspx");
			// The delete link asks for confirmation in the browser. The Client posts the postback
			// directly.
			Assert.Contains("return confirm(", page.Html);
			client.Post(page, Client.RowTarget(page.Html, "栏目改", "LinkButton2"));
			Assert.Equal(0L, site.Sql("SELECT (SELECT count(*) FROM Tab WHERE TabID=@0)+(SELECT count(*) FROM Info WHERE TabID=@0)+(SELECT count(*) FROM File WHERE TabID=@0)+(SELECT count(*) FROM Pic WHERE TabID=@0)+(SELECT count(*) FROM GBook WHERE TabID=@0)", id));
		}

		[Fact]
		public void InfoIsCreatedOnceThenUpdated()
		{
			int tab=site.Tab("简介", "Info", 71);
			Client client=Admin();
			Page page=client.Get("/ePage/Admin/AddInfo.aspx?TabID="+tab);
			// Two saves on one tab must leave one Info row, so the first save inserts and the
			// second updates. The apostrophe checks the text round-trips unchanged to the front
			// page.
			page=client.Post(page, "LinkButton1", Client.Set("FreeTextBox1", "<p>it's one</p>"));
			client.Post(page, "LinkButton1", Client.Set("FreeTextBox1", "<p>it's two</p>"));
			Assert.Equal(1L, site.Sql("SELECT count(*) FROM Info WHERE TabID=@0", tab));
			Assert.Contains("<p>it's two</p>", client.Get("/ePage/Index.aspx?TabID="+tab+"&p=Info").Html);
		}

		[Fact]
		public void NewsAreAddedAndEditedAndEmptyContentRefused()
		{
			int tab=site.Tab("新闻", "ListNews", 72);
			Client client=Admin();
			string url="/ePage/Admin/AddNews.aspx?TabID="+tab;
			Page page=client.Get(url);
			// A title without content is refused with a script alert. The next add starts from a
			// fresh GET.
			Assert.Contains("alert('内容不能为空！！')", client.Post(page, "okButton", Client.Set("t1", "空")).Html);
			page=client.Post(client.Get(url), "okButton", Client.Set("t1", "新闻一", "FreeTextBox1", "新闻内容"));
			page=client.Post(page, Client.RowTarget(page.Html, "新闻一", "LinkButton1"));
			Assert.Contains("新闻内容</textarea>", page.Html);
			client.Post(page, "okButton", Client.Set("t1", "新闻改"));
			Assert.Equal("新闻改,新闻内容", site.Sql("SELECT Title||','||Content FROM Info WHERE TabID=@0", tab));
		}

		[Fact]
		public void PictureUploadSavesImageAndMarkedThumbnail()
		{
			int tab=site.Tab("图片", "ListPic", 73);
			byte[] png;
			// A blank 300 by 150 PNG built in memory serves as the upload.
			using(Bitmap b=new Bitmap(300, 150))
			using(MemoryStream m=new MemoryStream())
			{
				b.Save(m, ImageFormat.Png);
				png=m.ToArray();
			}
			Client client=Admin();
			Page page=client.Get("/ePage/Admin/AddPic.aspx?TabID="+tab);
			page=client.Post(page, "okButton", Client.Set("Title", "图一", "Name", "n", "Content", "Tom's 采茶图", "copyRight", "(c) ePage"), Tuple.Create("AspUpImage1$ctl01", "a.png", png));
			page=client.Post(page, Client.RowTarget(page.Html, "图一", "LinkButton1"));
			Assert.Contains(">Tom&#39;s 采茶图</textarea>", page.Html);
			Assert.Equal(HttpStatusCode.OK, client.Post(page, "okButton", Client.Set("Title", "图改")).Status);
			Assert.Equal("图改,Tom&#39;s 采茶图", site.Sql("SELECT Title||','||Content FROM Pic WHERE TabID=@0", tab));
			string big=(string)site.Sql("SELECT Bimg FROM Pic WHERE TabID=@0", tab), small=(string)site.Sql("SELECT Simg FROM Pic WHERE TabID=@0", tab);
			using(Image b=Image.FromFile(site.Path+"/Images/img1/"+big))
			using(Bitmap s=new Bitmap(site.Path+"/Images/img2/"+small))
			{
				Assert.Equal(300, b.Width);
				// The thumbnail keeps the 2:1 shape, since 300×150 scaled to width 120 is 120×60.
				// The source is blank, so a pixel at (60,50) unlike the corner shows a mark was
				// drawn onto it.
				Assert.Equal(new Size(120, 60), s.Size);
				Assert.NotEqual(s.GetPixel(60, 50), s.GetPixel(2, 2));
			}
		}

		[Fact]
		public void UploadedFileIsListedWithItsSize()
		{
			int tab=site.Tab("文件", "ListFile", 74);
			Client client=Admin();
			Page page=client.Get("/ePage/Admin/AddFile.aspx?TabID="+tab);
			// 3000 zero bytes under a .zip name: the saved file keeps the extension and exact
			// length, and the list shows 3KB.
			client.Post(page, "okButton", Client.Set("Title", "文件一", "Name", "n", "Content", "c"), Tuple.Create("AspNetUploadFile1$ctl01", "a.zip", new byte[3000]));
			string url=(string)site.Sql("SELECT Url FROM File WHERE TabID=@0", tab);
			Assert.EndsWith(".zip", url);
			Assert.Equal(3000, new FileInfo(site.Path+"/UpLoad/File/"+url).Length);
			Assert.Matches("文件一</a>\\s*</td><td>3KB", client.Get("/ePage/Index.aspx?TabID="+tab+"&p=ListFile").Html);
			page=client.Get("/ePage/Admin/AddFile.aspx?TabID="+tab);
			// An .aspx upload is refused with a message. This page, fetched before the insert
			// below, is then reused for the delete click.
			Assert.Contains("请勿上传aspx类型文件", client.Post(page, "okButton", Client.Set("Title", "脚本页", "Name", "n", "Content", "c"), Tuple.Create("AspNetUploadFile1$ctl01", "a.aspx", new byte[10])).Html);
			// A file added meanwhile (by another admin) takes the first row; the click still deletes the row it was on.
			site.Sql("INSERT INTO File (TabID,Title,AddTime) VALUES (@0,'新文件','2099-01-01')", tab);
			client.Post(page, Client.RowTarget(page.Html, "文件一", "LinkButton2"));
			Assert.Equal("新文件", site.Sql("SELECT group_concat(Title) FROM File WHERE TabID=@0", tab));
			Assert.False(File.Exists(site.Path+"/UpLoad/File/"+url));
		}

		[Fact]
		public void LinksAreAddedAndEdited()
		{
			Client client=Admin();
			// The title query value is percent-encoded in the URL.
			string url="/ePage/Admin/AddLink.aspx?title=%E5%8F%8B%E6%83%85%E9%93%BE%E6%8E%A5";
			Page page=client.Post(client.Get(url), "okButton", Client.Set("t1", "链接甲", "Content", "http://links.example/a b.html"));
			page=client.Post(page, Client.RowTarget(page.Html, "链接甲", "LinkButton1"));
			client.Post(page, "okButton", Client.Set("t1", "链接改"));
			// The tab is made after the link is saved and shows the ListLink box, where the edited
			// title appears with the URL kept as typed, space included.
			int tab=site.Tab("链接", "Info", 75, "", "", "ListLink");
			Assert.Contains("<a href=\"http://links.example/a b.html\" target=_blank>·链接改</a>", client.Get("/ePage/Index.aspx?TabID="+tab+"&p=Info").Html);
		}

		[Fact]
		public void StyleTemplateIsWrittenOverIndex()
		{
			int tab=site.Tab("样式", "Info", 76, "样式页头");
			Client client=Admin();
			Page page=client.Get("/ePage/Admin/SelectStyle.aspx");
			// Choosing a template rewrites Index.aspx, so the head renders inside BasePage1_head.
			// Choosing Index.txt afterwards restores the plain "head" id that other tests rely on.
			Assert.Contains("操作成功", client.Post(page, "okButton", Client.Set("Select1", "Style/BasePage.txt")).Html);
			Assert.Contains("BasePage.ascx", File.ReadAllText(site.Path+"/Index.aspx"));
			Assert.Matches("id=\"BasePage1_head\">样式页头", client.Get("/ePage/Index.aspx?TabID="+tab+"&p=Info").Html);
			client.Post(page, "okButton", Client.Set("Select1", "Style/Index.txt"));
			Assert.Matches("id=\"head\">样式页头", client.Get("/ePage/Index.aspx?TabID="+tab+"&p=Info").Html);
		}

		[Fact]
		public void OrderIsViewedAndMarkedHandled()
		{
			site.Sql("INSERT INTO Orders (CompanyName,email,address,Content,IsTrue,AddTime) VALUES ('订货公司','buyer@b.org','订货地址',@0,'否','2099-01-01')", "第一批：十盒\n第二批");
			Client client=Admin();
			Page page=client.Get("/ePage/Index.aspx?TabID=1&p=Add_order");
			page=client.Post(page, Client.RowTarget(page.Html, "订货公司", "LinkButton1"));
			Assert.Matches("name=\"ctl\\d+\\$mail\"[^>]*value=\"buyer@b.org\"", page.Html);
			Assert.Contains(">第一批：十盒\n第二批</textarea>", page.Html);
			// okButton marks the order handled: IsTrue becomes the "yes" value and the list row
			// shows it as handled.
			page=client.Post(page, "okButton");
			Assert.Equal("是", site.Sql("SELECT IsTrue FROM Orders WHERE CompanyName='订货公司'"));
			Assert.Matches("订货公司(?:(?!</tr>).)*已处理", page.Html);
		}

		[Fact]
		public void SkinAndBackgroundAreSavedAndReadBack()
		{
			Client client=Admin();
			string url="/ePage/Index.aspx?TabID=1&p=Add_Skin";
			client.Post(client.Get(url), "LinkButton1", Client.Set("Select1", "风格3"));
			// The second save also posts a background, and the Skin row stores the skin code in
			// Content and the background in Title.
			Page page=client.Post(client.Get(url), "LinkButton1", Client.Set("Select1", "风格5", "BG", "images/bg2.gif"));
			Assert.Contains("当前风格：风格5", page.Html);
			Assert.Contains("value=\"images/bg2.gif\"", page.Html);
			Assert.Equal("Skin5,images/bg2.gif", site.Sql("SELECT Content||','||Title FROM Info WHERE Type='Skin'"));
		}

		[Fact]
		public void AdminRepliesToAndDeletesGuestBookMessages()
		{
			int tab=site.Tab("留言", "GBook", 77);
			site.Sql("INSERT INTO GBook (TabID,UserName,Content,AddTime) VALUES (@0,'访客','留言内容','2020-01-01')", tab);
			Client client=Admin();
			string url="/ePage/Index.aspx?TabID="+tab+"&p=GBook";
			Page page=client.Get(url);
			// The first edit click opens the reply box, the second posts the reply text, and del
			// then removes the message.
			page=client.Post(page, Client.RowTarget(page.Html, "访客", "edit"));
			page=client.Post(page, Client.RowTarget(page.Html, "访客", "edit"), Client.Set("myedit", "谢谢"));
			Assert.Contains("谢谢", page.Html);
			Assert.Contains("回复", client.Get(url).Html);
			page=client.Post(page, Client.RowTarget(page.Html, "访客", "del"));
			Assert.Equal(0L, site.Sql("SELECT count(*) FROM GBook WHERE TabID=@0", tab));
		}
	}
}
