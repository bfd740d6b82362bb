/*
 * Unit tests of Tool's text helpers, called directly without the running site.
 */
using ePage;
using Xunit;

namespace ePage.Tests
{
	public class ToolTests
	{
		[Fact]
		public void StoredTextHasNoApostropheAndComesBackAsHtml()
		{
			// Input with angle brackets, an ampersand, both quote kinds and CRLF must be stored
			// without an apostrophe or <, and come back with CRLF as <br>.
			string typed="a<b> & \"c\" 'd'\r\ne";
			string stored=Tool.HtmlToText(typed);
			Assert.DoesNotContain("'", stored);
			Assert.DoesNotContain("<", stored);
			Assert.Equal("a<b> & \"c\" 'd'<br>e", Tool.TextToHtml(stored));
			// An entity that is already encoded gets encoded again, so the round trip returns it
			// unchanged.
			Assert.Equal("&amp;lt;", Tool.HtmlToText("&lt;"));
			Assert.Equal("&lt;", Tool.TextToHtml(Tool.HtmlToText("&lt;")));
		}

		[Fact]
		public void NullGivesEmpty()
		{
			Assert.Equal("", Tool.HtmlToText(null));
			Assert.Equal("", Tool.TextToHtml(null));
		}

		[Fact]
		public void GetStringFormatCutsLongTitlesOnly()
		{
			// Eight characters are cut to six; a three-character title is left whole.
			Assert.Equal("新闻标题一二", Tool.GetStringFormat("新闻标题一二三四", 6));
			Assert.Equal("短标题", Tool.GetStringFormat("短标题", 6));
		}

		[Fact]
		public void GetDateFormatsByMode()
		{
			string when=new System.DateTime(2026, 3, 5, 14, 7, 9).ToString();
			Assert.Equal("2026年3月5日", Tool.GetDate(when, 4));
			Assert.Equal("2026-03-05 14:07", Tool.GetDate(when, 5));
		}
	}
}
