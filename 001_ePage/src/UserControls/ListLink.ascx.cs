/*
 * Shows the Confing rows whose Type is 友情链接, highest id first, rebinding on every load. Getlink
 * shortens each title. It uses the row's Content, converted by Tool.TextToHtml, as the href of a
 * link that opens in a new window.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace ePage.UserControls
{
	/// <summary>
	///		ListLink 的摘要说明。
	/// </summary>
	public class ListLink : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置初始化页的用户代码
			CInfo CInfo=new CInfo();
			string sqlString="SELECT * FROM Confing where Type='友情链接' order by id desc";
			this.DataGrid1.DataSource=CInfo.GetDataSet(sqlString,"a").Tables["a"].DefaultView;
			this.DataGrid1.DataBind();	
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public string Getlink(string Title,string Content )
		{
			string link="";
			Title=Tool.GetStringFormat(Title,10);
			// Content is converted and then attribute-encoded so it fits inside the quoted href.
			// The shortened title is HTML-encoded as the link text.
			link="<a href=\""+HttpUtility.HtmlAttributeEncode(Tool.TextToHtml(Content))+"\" target=_blank>·"+HttpUtility.HtmlEncode(Title)+"</a>";
			return link;
		
		}

	}
}
