/*
 * Button whose rendered onclick first asks the browser for confirmation; if the user cancels, the
 * handler returns false and the postback is skipped.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebControlForCalderia
{
	[ToolboxData("<{0}:ConfirmButton runat=server></{0}:ConfirmButton>")]
	public class ConfirmButton : System.Web.UI.WebControls.Button
	{
		private string confirmMessage;
		[
		Category("Appearance"),
		DefaultValue("确定信息"),
		Bindable(true),
		Description("返回的消息内容")
		]
		public string ConfirmMessage
		{
			get
			{
				return this.confirmMessage;
			}
			set
			{
				this.confirmMessage=value;
			}
		}


		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// JavaScriptStringEncode escapes quotes and backslashes, which keeps the message
			// inside the single-quoted script literal.
			writer.AddAttribute("onclick","return confirm('"+HttpUtility.JavaScriptStringEncode(confirmMessage)+"');");
			base.AddAttributesToRender(writer);
		}
		
	}
}
