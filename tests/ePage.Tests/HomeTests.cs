/*
 * Tests of the entry page's redirect, of a tab page with head, foot, menu and content, and of the
 * refusal of module paths outside UserControls. Others read the name=value lines of DataCalls.aspx
 * to check how the data layer orders, types, counts and pages rows, and what the data classes
 * return before and after a delete.
 */
using System.Net;
using Xunit;

namespace ePage.Tests
{
	[Collection("site")]
	public class HomeTests
	{
		private readonly Site site;

		public HomeTests(Site site)
		{
			this.site=site;
		}

		[Fact]
		public void IndexRedirectsToTheFirstTab()
		{
			// Sort -1000 puts this tab first, so the redirect must target it. It is deleted at the
			// end so later tests on the shared site are not redirected to it.
			int id=site.Tab("First", "Info", -1000);
			Page page=new Client(site).Get("/ePage/Index.aspx");
			Assert.Equal(HttpStatusCode.Found, page.Status);
			Assert.Equal("/ePage/Index.aspx?TabID="+id+"&p=Info", page.Location);
			site.Sql("delete from Tab where TabID=@0", id);
		}

		[Fact]
		public void TabPageShowsHeadFootMenuAndInfo()
		{
			// Head text is stored escaped and must render as real markup.
			int id=site.Tab("关于我们", "Info", 50, "Head &lt;b&gt;", "Foot text");
			site.Sql("INSERT INTO Info (Content,AddTime,TabID) VALUES ('Company &amp; profile',datetime('now'),@0)", id);
			Page page=new Client(site).Get("/ePage/Index.aspx?TabID="+id+"&p=Info");
			Assert.Equal(HttpStatusCode.OK, page.Status);
			Assert.Contains("Head <b>", page.Html);
			Assert.Contains("Foot text", page.Html);
			Assert.Contains("<a href='Index.aspx?TabID="+id+"&amp;p=Info'>关于我们</a>", page.Html);
			Assert.Contains("Company & profile", page.Html);
			Assert.Contains("页面执行耗时", page.Html);
		}

		[Fact]
		public void ModuleNameOutsideUserControlsFails()
		{
			// p names the control under ~/UserControls/, and the error shows "../Index" was joined
			// into that path and not loaded.
			Page page=new Client(site).Get("/ePage/Index.aspx?TabID=1&p=../Index");
			Assert.NotEqual(HttpStatusCode.OK, page.Status);
			Assert.Contains("Failed to load ~/UserControls/../Index.ascx.", page.Html);
		}

		[Fact]
		public void StandInKeepsJetRules()
		{
			string body=new Client(site).Get("/ePage/DataCalls.aspx").Html;
			// Expected lines for date ordering, the Int32 type of an id column, a count, the rows
			// from a TOP 2 query and a paged read.
			Assert.Contains("order=2025020108 2025011023 2025011007 2025010210 2024123109\n", body);
			Assert.Contains("idType=Int32\n", body);
			Assert.Contains("count=5\n", body);
			Assert.Contains("top=2\n", body);
			Assert.Contains("page=2025011007\n", body);
		}
	}

	[Collection("site")]
	public class DataCallTests
	{
		private readonly Site site;

		public DataCallTests(Site site)
		{
			this.site=site;
		}

		[Fact]
		public void CallsNoPageMakesWork()
		{
			// t=calls runs the data-class calls. The lines show values read back before a delete
			// and empty or False ones after it.
			string body=new Client(site).Get("/ePage/DataCalls.aspx?t=calls").Html;
			Assert.Contains("emptyTabID=0\n", body);
			Assert.Contains("filledTabID=1\n", body);
			Assert.Contains("head=head text\n", body);
			Assert.Contains("foot=foot's text\n", body);
			Assert.Contains("style=style\n", body);
			Assert.Contains("footAfterDelete=\n", body);
			Assert.Contains("cls=Box2,8,c2,1\n", body);
			Assert.Contains("product=True,p,2,b.jpg,s.jpg\n", body);
			Assert.Contains("productAfterDelete=False\n", body);
			Assert.Contains("info=True,i\n", body);
			Assert.Contains("infoAfterDelete=False\n", body);
		}
	}
}
