/*
 * These tests check MyPage.aspx against rows written straight into the shared database through
 * Site.Sql and then read back with a Client. They cover the info settings, the chosen skin and
 * background, product listing and detail, and the guestbook and link modules picked by mid.
 */
using Xunit;

namespace ePage.Tests
{
	[Collection("site")]
	public class MyPageTests
	{
		private readonly Site site;

		public MyPageTests(Site site)
		{
			this.site=site;
		}

		[Fact]
		public void ShowsInfoSettingsSkinAndBackground()
		{
			// Old Skin rows are removed first, so the inserted row is the only one the page can
			// use. Title carries the background image and Content the stylesheet name.
			site.Sql("DELETE FROM Info WHERE Type='Skin'");
			site.Sql("INSERT INTO Info (Title,Content,Type) VALUES ('images/my-bg.gif','Skin7','Skin')");
			Client client=new Client(site);
			string html=client.Get("/ePage/MyPage.aspx").Html;
			// Control ids get a generated numeric prefix, so the pattern accepts any digits.
			Assert.Matches("<span id=\"ctl\\d+_gsjx\">", html);
			Assert.Contains("<h1>E网门户</h1>", html);
			Assert.Contains("<h2>ePage Portal</h2>", html);
			Assert.Contains("公司地址:北京市海淀区 电话:010-12345678 邮件:webmaster@portal.example", html);
			Assert.Contains("href=\"Skin/Skin7.css\"", html);
			Assert.Contains("<body background=\"images/my-bg.gif\">", html);
			Assert.Contains("#008B8B", client.Get("/ePage/Skin/Skin7.css").Html);
		}

		[Fact]
		public void ListsAndShowsProducts()
		{
			// The older product has no large image and an earlier AddTime. The newer one stores
			// its content HTML-encoded.
			site.Sql("INSERT INTO Product (ProductName,Price,Content,img1,img2,AddTime) VALUES ('旧产品','10元','',NULL,'old_s.jpg','2020-01-01')");
			site.Sql("INSERT INTO Product (ProductName,Price,Content,img1,img2,AddTime) VALUES ('新产品','20元','好&lt;用&gt;','new_b.jpg','new_s.jpg','2020-02-01')");
			// max(id) gives the id of the newest row, which the list and detail links both carry.
			string id=site.Sql("SELECT max(id) FROM Product").ToString();
			Client client=new Client(site);
			string list=client.Get("/ePage/MyPage.aspx?mid=1").Html;
			Assert.Contains("<a href='MyPage.aspx?mid=31&amp;id="+id+"'><img src='Images/img2/new_s.jpg'", list);
			// The product with the later AddTime comes first in the list.
			Assert.True(list.IndexOf("新产品")<list.IndexOf("旧产品"));
			string show=client.Get("/ePage/MyPage.aspx?mid=31&id="+id).Html;
			Assert.Contains("新产品", show);
			Assert.Contains("20元", show);
			// The encoded stored content is shown decoded on the detail page.
			Assert.Contains("好<用>", show);
			Assert.Contains("src=\"/ePage/Images/img1/new_b.jpg\"", show);
			Assert.Contains("href=\"MyPage.aspx?mid=3\"", show);
		}

		[Fact]
		public void ShowsGuestBookAndLinks()
		{
			Client client=new Client(site);
			// mid=2 and mid=5 select the guestbook and the links module.
			Assert.Matches("name=\"ctl\\d+\\$content\"", client.Get("/ePage/MyPage.aspx?mid=2").Html);
			Assert.Contains("<b>友情链接</b>", client.Get("/ePage/MyPage.aspx?mid=5").Html);
		}
	}
}
