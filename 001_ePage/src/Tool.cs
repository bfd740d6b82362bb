/*
 * Static helpers for the site's text handling. HtmlToText escapes user input into entities for
 * storage, and TextToHtml reverses that for display and turns line breaks into <br>. The other
 * helpers cut a string to a length, reformat a parseable date string by a mode number, and delete
 * a file if it exists.
 */
using System;
using System.IO;

namespace ePage
{
	/// <summary>
	/// Tool 的摘要说明：文本转换、日期格式与文件操作
	/// </summary>
	public class Tool
	{
		public Tool()
		{
		}

		#region 文本转换
		//用户输入的内容转为存储的文本，HTML特殊字符（含单引号）转为实体
		public static string HtmlToText(string str)
		{
			if(str==null)
				return "";
			// The & must be replaced first, or the ampersands added by the later replacements
			// would be escaped again: "<" would end as "&amp;lt;".
			str=str.Replace("&","&amp;");
			str=str.Replace("<","&lt;");
			str=str.Replace(">","&gt;");
			str=str.Replace("\"","&quot;");
			str=str.Replace("'","&#39;");
			return str;
		}

		//存储的文本还原为HTML，换行显示为<br>
		public static string TextToHtml(string str)
		{
			if(str==null)
				return "";
			// "\r\n" goes before "\n" so a Windows line break gives one <br>, not two. &amp; is
			// decoded last, so a stored "&amp;lt;" becomes "&lt;" and not "<".
			str=str.Replace("\r\n","<br>");
			str=str.Replace("\n","<br>");
			str=str.Replace("&#39;","'");
			str=str.Replace("&quot;","\"");
			str=str.Replace("&gt;",">");
			str=str.Replace("&lt;","<");
			str=str.Replace("&amp;","&");
			return str;
		}

		//截取标题
		public static string GetStringFormat(string str,int len)
		{
			if(str==null)
				return "";
			// For "abcdef" and len 4 this returns "abcd". A string no longer than len comes back
			// unchanged.
			if(str.Length>len)
				return str.Substring(0,len);
			return str;
		}
		#endregion

		#region 日期格式
		//4:年月日  5:年月日 时分
		public static string GetDate(string str,int mode)
		{
			DateTime dt;
			// A null or unparseable string gives "" whatever the mode.
			if(!DateTime.TryParse(str,out dt))
				return "";
			switch(mode)
			{
				case 4:
					return dt.ToString("yyyy年M月d日");
				case 5:
					return dt.ToString("yyyy-MM-dd HH:mm");
				// Any other mode returns the input text as given, not reformatted.
				default:
					return str;
			}
		}
		#endregion

		#region 文件操作
		//删除文件
		public void DelUserFile(string path)
		{
			// Nothing happens when the file is missing, so a second delete of the same path does
			// not throw.
			if(File.Exists(path))
				File.Delete(path);
		}
		#endregion
	}
}
