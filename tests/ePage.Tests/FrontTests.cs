/*
 * xUnit tests of the public pages, run over HTTP by Clients that never log in. Each test makes its
 * own tab, seeds rows with site.Sql and requests Index.aspx with a TabID and a module name in p.
 * They cover list order and paging through the pager postback, detail pages and their back links
 * with and without a Referer, and image width. They also cover download counting, the side boxes,
 * and the validation of guest book and order forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace ePage.Tests
{
	[Collection("site")]
	public class FrontTests
	{
		private readonly Site site;

		public FrontTests(Site site)
		{
			this.site=site;
		}

		[Fact]
		public void NewsAreListedNewestFirstPagedAndShown()
		{
			int tab=site.Tab("新闻", "ListNews", 60);
			// Eleven items N00 to N10, dated Jan 10 to 20. N10 is newest, so it leads page 1, and
			// N00 falls onto page 2.
			for(int i=0; i<=10; i++)
				site.Sql("INSERT INTO Info (Title,Content,AddTime,TabID) VALUES (@0,'&lt;b&gt;news&lt;/b&gt;',@1,@2)", "N"+i.ToString("00"), "2020-01-"+(i+10)+" 08:00:00", tab);
			Client client=new Client(site);
			string list="/ePage/Index.aspx?TabID="+tab+"&p=ListNews";
			Page page=client.Get(list);
			Assert.True(page.Html.IndexOf("·N10")<page.Html.IndexOf("·N09"));
			Assert.DoesNotContain("·N00", page.Html);
			// Posting AspNetPager1 with argument "2" makes the pager raise PageChanged for page 2.
			page=client.Post(page, "AspNetPager1", Client.Set("__EVENTARGUMENT", "2"));
			Assert.Contains("·N00", page.Html);
			Assert.DoesNotContain("·N10", page.Html);

			string id=Regex.Match(page.Html, "Index.aspx\\?id=(\\d+)&p=ShowNews").Groups[1].Value;
			// Opened from a bookmark, with no Referer, the page shows and its back link goes home.
			Client bookmark=new Client(site);
			Page direct=bookmark.Get("/ePage/Index.aspx?id="+id+"&p=ShowNews");
			// The date uses the same pattern as mode 4 of Tool.GetDate.
			Assert.Contains("发布时间：2020年1月10日", direct.Html);
			Assert.Matches("TabID=\\d+&p=", bookmark.Post(direct, "LinkButton1").Url);
			client.Referer=list;
			Page show=client.Get("/ePage/Index.aspx?id="+id+"&p=ShowNews");
			Assert.Contains("N00", show.Html);
			Assert.Contains("发布时间：2020年1月10日", show.Html);
			// The escaped stored content shows as real tags on the detail page.
			Assert.Contains("<b>news</b>", show.Html);
			// With a Referer set, the back button returns to the list it came from.
			Assert.EndsWith(list, client.Post(show, "LinkButton1").Url);
		}

		[Fact]
		public void PicturesAreListedAndShownAtMost480Wide()
		{
			int tab=site.Tab("图片", "ListPic", 61);
			// A 600-pixel-wide image, wider than the 480 limit the show page applies.
			using(Bitmap wide=new Bitmap(600, 20))
				wide.Save(site.Path+"/Images/img1/wide.png");
			site.Sql("INSERT INTO Pic (TabID,Title,Bimg,Simg,AddTime) VALUES (@0,'Wide','wide.png','wide_s.png','2020-01-01')", tab);
			Client client=new Client(site);
			string list="/ePage/Index.aspx?TabID="+tab+"&p=ListPic";
			Page page=client.Get(list);
			Assert.Contains("<a href='Index.aspx?p=ShowPic&amp;Bimg=wide.png&amp;TabID="+tab+"'><img src='Images/img2/wide_s.png'", page.Html);
			Assert.Contains("/ePage/Images/img1/wide.png", new Client(site).Get("/ePage/Index.aspx?p=ShowPic&Bimg=wide.png&TabID="+tab).Html);
			client.Referer=list;
			Page show=client.Get("/ePage/Index.aspx?p=ShowPic&Bimg=wide.png&TabID="+tab);
			Assert.Matches("<img[^>]*src=\"/ePage/Images/img1/wide.png\"[^>]*width:480px", show.Html);
		}

		[Fact]
		public void FileIsShownAndItsDownloadCounted()
		{
			int tab=site.Tab("下载", "ListFile", 62);
			File.WriteAllText(site.Path+"/UpLoad/File/f1.txt", "file bytes");
			site.Sql("INSERT INTO File (TabID,Title,Content,Url,ReadSum,FileSize,AddTime) VALUES (@0,'文件一','说明','f1.txt',0,1,'2020-01-01')", tab);
			string id=site.Sql("SELECT max(id) FROM File").ToString();
			Client client=new Client(site);
			string list="/ePage/Index.aspx?TabID="+tab+"&p=ListFile";
			Page page=client.Get(list);
			Assert.Contains("<a href=Index.aspx?id="+id+"&p=ShowFile target=_self>·文件一</a>", page.Html);
			Assert.Contains("1KB", page.Html);
			Assert.Contains("说明", new Client(site).Get("/ePage/Index.aspx?id="+id+"&p=ShowFile").Html);
			client.Referer=list;
			Page show=client.Get("/ePage/Index.aspx?id="+id+"&p=ShowFile");
			Assert.Contains("说明", show.Html);
			Page file=client.Post(show, "DownLoad");
			Assert.Equal("file bytes", file.Html);
			Assert.Equal(1L, site.Sql("SELECT ReadSum FROM File WHERE id=@0", id));
		}

		[Fact]
		public void SideBoxesListLatestNewsPicturesAndLinks()
		{
			// The side rows use TabID 0 and a far-future date, so they are the newest and show in
			// the boxes of any tab.
			int tab=site.Tab("盒子", "Info", 63, "", "", "LastNews,LastPic,ListLink");
			site.Sql("INSERT INTO Info (Title,AddTime,TabID) VALUES ('最新消息','2099-01-01',0)");
			site.Sql("INSERT INTO Pic (TabID,Title,Bimg,Simg,AddTime) VALUES (0,'Last','last.png','last_s.png','2099-01-01')");
			site.Sql("INSERT INTO Confing (Title,Content,Type) VALUES ('链接一','http://example.org','友情链接')");
			Page page=new Client(site).Get("/ePage/Index.aspx?TabID="+tab+"&p=Info");
			Assert.Matches("<a href=Index.aspx\\?id=\\d+&p=ShowNews target=_self>·最新消息</a>", page.Html);
			Assert.Contains("<img src='Images/img2/last_s.png'", page.Html);
			Assert.Contains("<a href=\"http://example.org\" target=_blank>·链接一</a>", page.Html);
		}

		[Fact]
		public void GuestBookListsAPostedMessageAndRefusesAnEmptyName()
		{
			int tab=site.Tab("留言", "GBook", 64);
			Client client=new Client(site);
			Page page=client.Get("/ePage/Index.aspx?TabID="+tab+"&p=GBook");
			// An empty name must be refused by the validator with nothing stored. The apostrophe
			// in the email must come out as &#39; in the mailto link.
			var message=Client.Set("Submit1", "提交", "name", "", "email", "tom.o'neil@b.org", "tel", "0571 123", "content", "你好 it's me");
			Page refused=client.Post(page, null, message);
			Assert.Matches("<span[^>]*Requiredfieldvalidator1\"[^>]*style=\"color:Red;\">请填写姓名", refused.Html);
			Assert.Equal(0L, site.Sql("SELECT count(*) FROM GBook WHERE TabID=@0", tab));
			Assert.Contains("页面执行耗时", page.Html);
			// The WebResource.axd script must come back without the timing footer that regular
			// pages get.
			string script=System.Net.WebUtility.HtmlDecode(Regex.Match(page.Html, "src=\"(/ePage/WebResource\\.axd[^\"]*)\"").Groups[1].Value);
			string js=client.Get(script).Html;
			Assert.Contains("function WebForm_", js);
			Assert.DoesNotContain("页面执行耗时", js);
			message["name"]="张三";
			page=client.Post(page, null, message);
			Assert.Contains("<b>张三</b>", page.Html);
			Assert.Contains("你好 it's me", page.Html);
			Assert.Contains("href='mailto:tom.o&#39;neil@b.org'", page.Html);
			Assert.Contains("title=\"0571 123\"", page.Html);
		}

		[Fact]
		public void OrderIsStored()
		{
			int tab=site.Tab("订单", "Order", 65);
			Client client=new Client(site);
			Page page=client.Get("/ePage/Index.aspx?TabID="+tab+"&p=Order");
			var order=Client.Set("Submit1", "提交");
			foreach(string f in new[] { "name", "address", "mail", "tel", "proname", "price", "Content" })
				order[f]=f=="mail" ? "buyer.at.example.com" : "订单"+f;
			Page refused=client.Post(page, null, order);
			Assert.Contains("E-mail格式不正确", refused.Html);
			Assert.DoesNotContain("订单已提交", refused.Html);
			Assert.Equal(0L, site.Sql("SELECT count(*) FROM Orders WHERE CompanyName='订单name'"));
			order["mail"]="o@b.org";
			page=client.Post(page, null, order);
			Assert.Contains("订单已提交", page.Html);
			Assert.Equal(1L, site.Sql("SELECT count(*) FROM Orders WHERE CompanyName='订单name' AND email='o@b.org' AND IsTrue='否'"));
		}

		[Fact]
		public void BasePageShowsATab()
		{
			int tab=site.Tab("基本", "Info", 66, "BP head", "BP foot", "ListLink");
			site.Sql("INSERT INTO Info (Content,AddTime,TabID) VALUES ('BP content','2020-01-01',@0)", tab);
			// BasePageHost.aspx must show the tab's head, foot, Info content and the links box.
			Page page=new Client(site).Get("/ePage/BasePageHost.aspx?TabID="+tab+"&p=Info");
			Assert.Contains("BP head", page.Html);
			Assert.Contains("BP foot", page.Html);
			Assert.Contains("BP content", page.Html);
			Assert.Contains("友情链接", page.Html);
		}
	}
}
