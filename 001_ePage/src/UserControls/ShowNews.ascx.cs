/*
 * Shows one Info article by the query string id: title, publish time and content as HTML. On first
 * load the referring URL, or Index.aspx when there is none, is kept in ViewState for the back
 * link.
 */
namespace ePage.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ShowNews 的摘要说明。
	/// </summary>
	public class ShowNews : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label titleInfo;
		protected System.Web.UI.WebControls.Label info;
		protected CInfo cinfo=new CInfo();
		protected System.Web.UI.WebControls.Label textConText;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		
		
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			int id=0;
			// A missing id leaves 0, which matches no row. A non-numeric id makes int.Parse throw.
			if (Request.QueryString["id"]!=null) id=int.Parse(Request.QueryString["id"]);
			cinfo.dbSelect="select * from Info where id="+id+"";
			cinfo.Select();
			titleInfo.Text=cinfo.Title;
			// AddTime is turned into a string and formatted through Tool.GetDate with argument 4.
			info.Text="发布时间："+Tool.GetDate(Convert.ToString(cinfo.AddTime),4);
			this.textConText.Text=Tool.TextToHtml(cinfo.Content);

            if (!Page.IsPostBack) ViewState["UrlReferrer"] = Request.UrlReferrer==null ? "Index.aspx" : Request.UrlReferrer.ToString();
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
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect((string)ViewState["UrlReferrer"]);
		}
	}
}
