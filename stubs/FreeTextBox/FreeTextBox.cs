// Stand-in for FreeTextBoxControls.FreeTextBox, a third-party rich-text editor that no package
// registry serves. It keeps only what the site calls: Text, kept across postbacks, edited in a
// plain <textarea>.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
	public class FreeTextBox : WebControl, IPostBackDataHandler
	{
		public string Text
		{
			get
			{
				object o=ViewState["Text"];
				return o==null?"":(string)o;
			}
			set{ViewState["Text"]=value;}
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			Text=postCollection[postDataKey];
			return false;
		}

		public void RaisePostDataChangedEvent()
		{
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<textarea name=\""+UniqueID+"\" id=\""+ClientID+"\" rows=\"10\" cols=\"60\">"+HttpUtility.HtmlEncode(Text)+"</textarea>");
		}
	}
}
