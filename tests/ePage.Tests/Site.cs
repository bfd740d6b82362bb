/*
 * Site runs one private copy of the site and the library example for a whole test collection. It
 * copies both trees into a temp folder, picks a loopback port, starts the repository's run script
 * and polls until a page answers. Client then drives that server over HTTP with its own cookies,
 * while Site.Sql and Site.Tab write to the copy's database directly. Dispose stops the script and
 * deletes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Mono.Data.Sqlite;
using Xunit;

namespace ePage.Tests
{
	// A copy of the site and of the library's example, started through ./run on a free port.
	public sealed class Site : IDisposable
	{
		/// <summary>
		/// Repo is the repository root, Root the temp folder, Path the site copy and Controls the
		/// example copy.
		/// </summary>
		public readonly string Repo, Root, Path, Controls;
		public readonly int Port;
		private readonly Process run;

		public Site()
		{
			Repo=AppContext.BaseDirectory;
			// Climbs one folder at a time until the solution file appears. TrimEnd is needed
			// because GetDirectoryName of a path ending in a slash returns that same folder, which
			// would loop forever.
			while(!File.Exists(System.IO.Path.Combine(Repo, "ePage.slnx")))
				Repo=System.IO.Path.GetDirectoryName(Repo.TrimEnd('/'));
			// A new GUID name keeps separate runs apart.
			Root=System.IO.Path.Combine(System.IO.Path.GetTempPath(), "epage-"+Guid.NewGuid().ToString("N"));
			Path=Copy(System.IO.Path.Combine(Repo, "001_ePage/src"), System.IO.Path.Combine(Root, "ePage"));
			Controls=Copy(System.IO.Path.Combine(Repo, "002_WebControlForCalderia/example"), System.IO.Path.Combine(Root, "controls"));
			// Test-only pages are copied into the site folder beside its own pages.
			foreach(string page in Directory.GetFiles(System.IO.Path.Combine(Repo, "tests/ePage.Tests/Pages")))
				File.Copy(page, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(page)));
			// Binding port 0 lets the OS pick a free port. The listener is stopped so the script
			// can bind that port.
			TcpListener l=new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			Port=((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			ProcessStartInfo si=new ProcessStartInfo("bash", Repo+"/run "+Port+" "+Path+" "+Controls) { UseShellExecute=false, RedirectStandardOutput=true, RedirectStandardError=true };
			run=Process.Start(si);
			// Both streams are read and discarded so the script never blocks on a full pipe.
			run.OutputDataReceived+=(s, e) => { };
			run.ErrorDataReceived+=(s, e) => { };
			run.BeginOutputReadLine();
			run.BeginErrorReadLine();
			// Polls every half second. BadGateway means a front end answers but the site is not
			// ready, so the loop keeps waiting. Exceptions are ignored for the first 120 tries,
			// after which the next one escapes and the fixture fails.
			for(int i=0; ; i++)
			{
				try
				{
					if(new Client(this).Get("/ePage/Index.aspx").Status!=HttpStatusCode.BadGateway)
						break;
				}
				catch(Exception) when(i<120) { }
				Thread.Sleep(500);
			}
		}

		private static string Copy(string from, string to)
		{
			// Folders are recreated by swapping the source prefix for the target. Files ending in
			// .db are not copied.
			foreach(string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
				Directory.CreateDirectory(dir.Replace(from, to));
			Directory.CreateDirectory(to);
			foreach(string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".db")))
				File.Copy(file, file.Replace(from, to));
			return to;
		}

		public string Url(string path)
		{
			return "http://127.0.0.1:"+Port+path;
		}

		// Runs SQL on the site's database, with @0, @1, ... as parameters; returns the first value.
		public object Sql(string sql, params object[] args)
		{
			// Each call opens and closes its own connection, so nothing stays open between calls.
			using(SqliteConnection cn=new SqliteConnection("Data Source="+Path+"/App_Data/ePage.db"))
			{
				cn.Open();
				SqliteCommand cmd=new SqliteCommand(sql, cn);
				for(int i=0; i<args.Length; i++)
					cmd.Parameters.AddWithValue("@"+i, args[i]);
				// ExecuteScalar returns the first column of the first row, or null when the
				// statement yields no rows.
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// Inserts a tab row with every field as a parameter, then returns the largest TabID, which
		/// is the new row's while nothing else inserts in between.
		/// </summary>
		public int Tab(string name, string type, int sort, string top="", string foot="", string boxes="")
		{
			Sql("INSERT INTO Tab (TabName,Type,Sort,TopText,FootText,WebBox) VALUES (@0,@1,@2,@3,@4,@5)", name, type, sort, top, foot, boxes);
			return Convert.ToInt32(Sql("SELECT max(TabID) FROM Tab"));
		}

		public void Dispose()
		{
			// Sends SIGTERM to the bash process and waits up to 20 seconds before the copy is
			// deleted.
			Process.Start("kill", "-TERM "+run.Id).WaitForExit();
			run.WaitForExit(20000);
			Directory.Delete(Root, true);
		}
	}

	[CollectionDefinition("site")]
	public class SiteCollection : ICollectionFixture<Site> { }

	/// <summary>
	/// Holds one response: its status, the requested URL, the raw bytes, their UTF-8 text, and
	/// Location when it is a redirect.
	/// </summary>
	public sealed class Page
	{
		public HttpStatusCode Status;
		public string Url, Html, Location;
		public byte[] Bytes;
	}

	// A browser of the site: keeps its cookies, and posts forms back as a browser does.
	public sealed class Client
	{
		private readonly Site site;
		private readonly HttpClient http;
		public string Referer;

		public Client(Site site)
		{
			this.site=site;
			// Each client has its own cookie jar, so its session carries across calls. Redirects
			// are not followed automatically, so Location stays visible to Open and Post.
			http=new HttpClient(new HttpClientHandler { CookieContainer=new CookieContainer(), AllowAutoRedirect=false }) { Timeout=TimeSpan.FromMinutes(2) };
		}

		public Page Get(string path)
		{
			return Send(new HttpRequestMessage(HttpMethod.Get, site.Url(path)));
		}

		// Follows redirects, as a browser does.
		public Page Open(string path)
		{
			Page page=Get(path);
			// Location is resolved against the URL that returned it, so relative and absolute
			// targets both work. Only path and query are kept, because Get prefixes the site URL.
			while(page.Location!=null)
				page=Get(new Uri(new Uri(page.Url), page.Location).PathAndQuery);
			return page;
		}

		private Page Send(HttpRequestMessage request)
		{
			if(Referer!=null)
				request.Headers.Referrer=new Uri(site.Url(Referer));
			// Blocks on the async calls through Result.
			HttpResponseMessage r=http.SendAsync(request).Result;
			byte[] bytes=r.Content.ReadAsByteArrayAsync().Result;
			return new Page { Status=r.StatusCode, Url=request.RequestUri.ToString(), Bytes=bytes, Html=System.Text.Encoding.UTF8.GetString(bytes),
				Location=r.Headers.Location==null ? null : r.Headers.Location.OriginalString };
		}

		// Form values by control id: Set("t1", "value", ...).
		public static Dictionary<string, string> Set(params string[] pairs)
		{
			Dictionary<string, string> d=new Dictionary<string, string>();
			// Reads the pairs two at a time as key then value; a repeated key keeps its last
			// value.
			for(int i=0; i<pairs.Length; i+=2)
				d[pairs[i]]=pairs[i+1];
			return d;
		}

		// The postback target of the link whose control id is id.
		public static string Target(string html, string id)
		{
			// Accepts raw or HTML-encoded quotes. The id must end the target, so Pager matches
			// ctl00$Pager. Returns empty when nothing matches.
			return Regex.Match(html, "__doPostBack\\((?:'|&#39;)([^'&]*"+id+")(?:'|&#39;)").Groups[1].Value;
		}

		// The postback target of the link with control id id, in the table row that holds text.
		public static string RowTarget(string html, string text, string id)
		{
			// Each candidate is a row with no other tr opening before the text. Only the first
			// such row is used, and the result is empty when no row holds the text.
			foreach(Match row in Regex.Matches(html, "<tr[^>]*>(?:(?!<tr).)*?"+Regex.Escape(text)+".*?</tr>", RegexOptions.Singleline))
				return Target(row.Value, id);
			return "";
		}

		// The form name of the field whose control id is id.
		private static string Name(string html, string id)
		{
			// Accepts the id alone or after any prefix ending in $. Falls back to the bare id when
			// no name attribute matches.
			Match m=Regex.Match(html, "name=\"((?:[^\"]*\\$)?"+Regex.Escape(id)+")\"");
			return m.Success ? m.Groups[1].Value : id;
		}

		// Posts the page's form: its fields as they stand, with the given ones set (by control id), the
		// link whose control id is target as __EVENTTARGET, and files as (control id, file name, bytes).
		// Follows a redirect.
		public Page Post(Page page, string target, Dictionary<string, string> set=null, params Tuple<string, string, byte[]>[] files)
		{
			Dictionary<string, string> fields=Fields(page.Html);
			// A null target gives an empty value, a name containing $ is used as given, and
			// anything else is resolved with Target.
			fields["__EVENTTARGET"]=target==null ? "" : target.Contains("$") ? target : Target(page.Html, target);
			fields["__EVENTARGUMENT"]="";
			if(set!=null)
				foreach(var f in set)
					fields[f.Key.StartsWith("__") ? f.Key : Name(page.Html, f.Key)]=f.Value;
			string action=HttpUtility.HtmlDecode(Regex.Match(page.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
			HttpRequestMessage request=new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(page.Url), action));
			// Without files the fields are URL-encoded. With files, every field becomes a string
			// part and each file goes under its form name with its file name.
			if(files.Length==0)
				request.Content=new FormUrlEncodedContent(fields);
			else
			{
				MultipartFormDataContent multi=new MultipartFormDataContent();
				foreach(var f in fields)
					multi.Add(new StringContent(f.Value), f.Key);
				foreach(var f in files)
					multi.Add(new ByteArrayContent(f.Item3), Name(page.Html, f.Item1), f.Item2);
				request.Content=multi;
			}
			Page next=Send(request);
			// A redirect after the post is followed through Open.
			return next.Location==null ? next : Open(new Uri(new Uri(next.Url), next.Location).PathAndQuery);
		}

		/// <summary>
		/// Gathers what a browser would submit. It skips inputs with no name, buttons, file inputs
		/// and unchecked boxes or radios; a checked checkbox with no value sends on. Textareas are
		/// decoded, and a select sends its selected option or else its first.
		/// </summary>
		private static Dictionary<string, string> Fields(string html)
		{
			Dictionary<string, string> fields=new Dictionary<string, string>();
			foreach(Match m in Regex.Matches(html, "<input[^>]*>", RegexOptions.IgnoreCase))
			{
				string type=Attr(m.Value, "type") ?? "text", name=Attr(m.Value, "name");
				if(name==null || type=="submit" || type=="button" || type=="image" || type=="file" || type=="reset")
					continue;
				if((type=="checkbox" || type=="radio") && !m.Value.Contains("checked"))
					continue;
				fields[name]=Attr(m.Value, "value") ?? (type=="checkbox" ? "on" : "");
			}
			foreach(Match m in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
				fields[m.Groups[1].Value]=HttpUtility.HtmlDecode(m.Groups[2].Value);
			foreach(Match m in Regex.Matches(html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
			{
				Match o=Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*>");
				if(!o.Success)
					o=Regex.Match(m.Groups[2].Value, "<option[^>]*>");
				if(o.Success)
					fields[m.Groups[1].Value]=Attr(o.Value, "value");
			}
			return fields;
		}

		private static string Attr(string tag, string name)
		{
			// Only double-quoted attributes preceded by whitespace match; any other form returns
			// null.
			Match m=Regex.Match(tag, "\\s"+name+"=\"([^\"]*)\"", RegexOptions.IgnoreCase);
			return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
		}
	}
}
