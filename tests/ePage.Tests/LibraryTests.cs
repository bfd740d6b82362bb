/*
 * These tests drive the library's example page through the shared running Site. Each test opens a
 * fresh Client and checks one of three things: the HTML it gets back, the result line printed
 * after the upload button, or the files that button writes into the example's upload folder.
 * Picture builds real image bytes in memory. Upload wraps one Get and one postback with files, so
 * each test only varies what it sends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace ePage.Tests
{
	[Collection("site")]
	public class LibraryTests
	{
		/// <summary>
		/// The example page that most tests fetch and that Upload posts back to.
		/// </summary>
		private const string Example="/controls/Default.aspx";
		private readonly Site site;

		public LibraryTests(Site site)
		{
			this.site=site;
		}

		/// <summary>
		/// Encodes a blank bitmap of the given size in the given format. ToArray reads the stream
		/// out before both objects are disposed.
		/// </summary>
		private static byte[] Picture(int width, int height, ImageFormat format)
		{
			using(Bitmap b=new Bitmap(width, height))
			using(MemoryStream m=new MemoryStream())
			{
				b.Save(m, format);
				return m.ToArray();
			}
		}

		// Posts the example's upload button with the given files; returns its result line.
		private string Upload(params Tuple<string, string, byte[]>[] files)
		{
			Client client=new Client(site);
			// The Get comes first so the postback carries the page's hidden fields and form
			// action. Submit buttons are left out of the posted fields, so the Upload entry in set
			// is what marks that button as clicked. The null target leaves __EVENTTARGET empty.
			Page page=client.Post(client.Get(Example), null, Client.Set("Upload", "上传"), files);
			// The lazy group stops at the first closing span. If there is no Result span the value
			// is empty, so the assertions fail instead of throwing.
			return Regex.Match(page.Html, "<span id=\"Result\">(.*?)</span>").Groups[1].Value;
		}

		[Fact]
		public void ConfirmButtonsAskWithTheirMessage()
		{
			string html=new Client(site).Get(Example).Html;
			// The confirm text is HTML-encoded and holds a literal backslash-u0027 sequence. It is
			// checked on a submit button, a link and an image button.
			Assert.Matches("<input onclick=\"return confirm\\(&#39;确定删除\\\\u0027项目\\\\u0027吗\\?&#39;\\);\" type=\"submit\"", html);
			Assert.Matches("<a onclick=\"return confirm\\(&#39;确定提交\\\\u0027项目\\\\u0027吗\\?&#39;\\);\"", html);
			Assert.Matches("<input onclick=\"return confirm\\(&#39;确定保存\\\\u0027项目\\\\u0027吗\\?&#39;\\);\" type=\"image\"", html);
		}

		[Fact]
		public void TwoUbbToolbarsShareOneScript()
		{
			string html=new Client(site).Get("/ePage/TwoUbb.aspx").Html;
			// Two toolbars on one page each keep their own handler attribute and table width, but
			// the script function is emitted only once.
			Assert.Equal(2, Regex.Matches(html, "onclick=\"bold\\(\\);\"").Count);
			Assert.Equal(1, Regex.Matches(html, "function bold\\(\\)").Count);
			Assert.Contains("<TABLE cellSpacing=1 width=\"300px\"", html);
			Assert.Contains("<TABLE cellSpacing=1 width=\"400px\"", html);
		}

		[Fact]
		public void UbbToolbarOffersWholeFontNamesBesideItsBox()
		{
			string html=new Client(site).Get(Example).Html;
			// Singleline lets the lazy group run across the line breaks between options.
			string fonts=Regex.Match(html, "name=font>(.*?)</SELECT>", RegexOptions.Singleline).Groups[1].Value;
			// A browser reads an unquoted value up to the first space.
			MatchCollection options=Regex.Matches(fonts, "<OPTION\\s+value=(?:\"([^\"]*)\"|([^\\s>]*))[^>]*>([^<]*)</OPTION>");
			// Exactly one of group 1 (quoted) or group 2 (unquoted) holds the value and the other
			// is empty, so their concatenation is the value; group 3 is the shown text.
			Assert.Equal(22, options.Count);
			// Apart from options whose text starts with the skipped prefix, each value must equal
			// its text with whitespace runs collapsed to one space. A value cut short at a space
			// fails this check.
			foreach(Match option in options)
				if(!option.Groups[3].Value.StartsWith("楷体"))
					Assert.Equal(Regex.Replace(option.Groups[3].Value, "\\s+", " "), option.Groups[1].Value+option.Groups[2].Value);
			Assert.Matches("<input type=\"text\"[^>]*id=\"UbbText\" class=\"UbbClass\"", html);
		}

		[Fact]
		public void UploadFileChecksPresenceTypeAndSize()
		{
			// Cases in order are: no file, a disallowed extension, no extension at all, 5000 bytes
			// against the 2kb limit, then a 100-byte text file. Each rejection ends its message
			// with False.
			Assert.StartsWith("文件：请正确选择上传文件|False", Upload());
			Assert.StartsWith("文件：请选择zip,txt类型文件上传|False", Upload(Tuple.Create("UploadFile$ctl01", "a.exe", new byte[10])));
			Assert.StartsWith("文件：请选择zip,txt类型文件上传|False", Upload(Tuple.Create("UploadFile$ctl01", "README", new byte[10])));
			Assert.StartsWith("文件：请输入小于2kb的文件|False", Upload(Tuple.Create("UploadFile$ctl01", "big.txt", new byte[5000])));
			// An accepted file is saved under a numeric name that keeps its extension, and 100
			// bytes is reported as 1KB. The saved copy's length is then checked on disk.
			Match ok=Regex.Match(Upload(Tuple.Create("UploadFile$ctl01", "ok.txt", new byte[100])), "^文件：(\\d+\\.txt)\\|True\\|1KB");
			Assert.True(ok.Success);
			Assert.Equal(100, new FileInfo(site.Controls+"/upload/"+ok.Groups[1].Value).Length);
		}

		[Fact]
		public void UpImageScalesOnlyWhatIsLargerAndOnlyImages()
		{
			// A GIF is decoded with an indexed palette, which GDI+ cannot draw on.
			foreach(var c in new[] { Tuple.Create(200, 50, 100, 25, ImageFormat.Png), Tuple.Create(50, 40, 50, 40, ImageFormat.Png), Tuple.Create(200, 50, 100, 25, ImageFormat.Gif) })
			{
				// Item1 and Item2 are the source size, Item3 and Item4 the expected small size.
				// The file name takes ImageFormat's name as its extension, for example a.Png. Both
				// outputs come back as Jpeg names with _b and _s suffixes.
				Match names=Regex.Match(Upload(Tuple.Create("UpImage$ctl01", "a."+c.Item5, Picture(c.Item1, c.Item2, c.Item5))), "图片：(\\d+_b\\.Jpeg)\\|(\\d+_s\\.Jpeg)$");
				// Image.FromFile keeps each file open until the using block disposes it.
				using(Image big=Image.FromFile(site.Controls+"/upload/"+names.Groups[1].Value))
				using(Image small=Image.FromFile(site.Controls+"/upload/"+names.Groups[2].Value))
				{
					// The big copy keeps the source size. The small one goes from 200x50 to
					// 100x25, while 50x40 stays as it is.
					Assert.Equal(new Size(c.Item1, c.Item2), big.Size);
					Assert.Equal(new Size(c.Item3, c.Item4), small.Size);
				}
			}
			// A non-image extension, an empty file and undecodable bytes each leave the picture
			// part of the result empty.
			Assert.EndsWith("图片：|", Upload(Tuple.Create("UpImage$ctl01", "a.txt", Picture(50, 40, ImageFormat.Png))));
			Assert.EndsWith("图片：|", Upload(Tuple.Create("UpImage$ctl01", "empty.png", new byte[0])));
			Assert.EndsWith("图片：|", Upload(Tuple.Create("UpImage$ctl01", "broken.png", new byte[] { 1, 2, 3 })));
		}

		[Fact]
		public void PagerLinksEachPageAndRaisesPageChanged()
		{
			Client client=new Client(site);
			Page page=client.Get(Example);
			// A link to page 3 but none to page 4 means the pager shows three pages.
			Assert.Contains("__doPostBack('Pager','3')", page.Html);
			Assert.DoesNotContain("__doPostBack('Pager','4')", page.Html);
			// Pager has no $, so Post looks up its full postback name in the HTML. A key starting
			// with __ is used as is, which overrides the empty argument Post sets.
			page=client.Post(page, "Pager", Client.Set("__EVENTARGUMENT", "3"));
			// Page 3 shows item 25 but not item 20, and marks itself as current in bold.
			Assert.Contains("项目25<br>", page.Html);
			Assert.DoesNotContain("项目20<br>", page.Html);
			Assert.Contains("<b>[3]</b>", page.Html);
		}
	}
}
