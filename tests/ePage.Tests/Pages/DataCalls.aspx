<%@ Page Language="C#" %>
<%@ Import Namespace="ePage" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
// Test page: the data classes' calls that no page of the site makes, and the Jet stand-in's rules.
void Put(string key, object value) { Response.Write(key+"="+value+"\n"); }
void Page_Load(object sender, EventArgs e)
{
	Response.ContentType="text/plain";
	if(Request.QueryString["t"]=="calls")
	{
		CTab tab=new CTab();
		tab.SqlFunction("delete from Tab");
		Put("emptyTabID", tab.GetTabID());
		tab.Add("t","Info",1,"","","");
		tab.Select("select * from Tab");
		Put("filledTabID", tab.GetTabID()-tab.TabID);
		CConfing con=new CConfing();
		con.Add("h","head text","head");
		con.Add("f","foot's text","Foot");
		Put("head", con.GetHead());
		Put("foot", con.GetFoot());
		con.Select("select * from Confing where Type='Foot'");
		int id=con.id;
		con.UpDate("f2","style","Foot",id);
		Put("style", con.GetStyle(id));
		con.Delete(id);
		Put("footAfterDelete", con.GetFoot());
		CControls ct=new CControls();
		ct.AddCls("Box",7,"BoxPath","c","Left");
		ct.GetCls("select * from Controls where Path='BoxPath'");
		ct.UpDateCls("Box2",8,"BoxPath2","c2","Main",ct.id);
		ct.GetCls("select * from Controls where Path='BoxPath2'");
		Put("cls", ct.ClsName+","+ct.Sort+","+ct.Content+","+ct.RecordCount("select count(id) from Controls where Path='BoxPath2' and Type='Main'"));
		tab.SqlFunction("insert into Product (ProductName,Price,Content,ptype,img1,img2,AddTime) values ('p','9','c',2,'b.jpg','s.jpg','"+DateTime.Now+"')");
		CProduct product=new CProduct();
		product.id=Convert.ToInt32(tab.RecordCount("select max(id) from Product"));
		Put("product", product.Select()+","+product.ProductName+","+product.ptype+","+product.img1+","+product.img2);
		product.Delete();
		Put("productAfterDelete", product.Select());
		tab.SqlFunction("insert into Info (Title,Content,AddTime,TabID) values ('i','c','"+DateTime.Now+"',0)");
		CInfo info=new CInfo();
		info.id=tab.RecordCount("select max(id) from Info");
		Put("info", info.Select()+","+info.Title);
		info.Delete();
		Put("infoAfterDelete", info.Select());
	}
	else
	{
		DataBase db=new DataBase();
		db.SqlFunction("delete from Info where TabID=-5");
		foreach(DateTime d in new DateTime[] { new DateTime(2024,12,31,9,0,0), new DateTime(2025,1,2,10,0,0), new DateTime(2025,2,1,8,0,0), new DateTime(2025,1,10,23,0,0), new DateTime(2025,1,10,7,0,0) })
			db.SqlFunction("insert into Info (Title,AddTime,TabID) values ('"+d.ToString("yyyyMMddHH")+"','"+d+"',-5)");
		DataTable t=db.GetDataSet("select * from Info where TabID=-5 order by AddTime desc","a").Tables["a"];
		string order="";
		foreach(DataRow r in t.Rows)
			order+=r["Title"]+" ";
		Put("order", order.Trim());
		Put("idType", t.Rows[0]["id"].GetType().Name);
		Put("count", db.RecordCount("select count(id) from Info where TabID=-5"));
		Put("top", db.GetDataSet("select top 2 * from Info where TabID=-5 order by AddTime","a").Tables["a"].Rows.Count);
		Put("page", db.GetPageDataSet("select * from Info where TabID=-5 order by AddTime",2,2,"a").Tables["a"].Rows[0]["Title"]);
	}
}
</script>
