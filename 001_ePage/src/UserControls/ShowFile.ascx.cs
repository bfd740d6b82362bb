/*
 * Shows one File row chosen by the query string id: its title, time, download count, content as
 * HTML and size in KB. On first load it keeps the referring URL in ViewState, or Index.aspx when
 * there is none, and the back link redirects there. The download button increments ReadSum and
 * redirects to the file's Url under UpLoad/File/.
 */
namespace ePage.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ShowFile 的摘要说明。
	/// </summary>
	public class ShowFile : System.Web.UI.UserControl
	{
		protected CFile file=new CFile();
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.WebControls.Label AddTime;
		protected System.Web.UI.WebControls.Label Content;
		protected System.Web.UI.WebControls.Label ReadSum;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.Label FileSize;
		protected System.Web.UI.WebControls.LinkButton DownLoad;

		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The row is loaded on every request, postbacks included, so DownLoad_Click finds
			// file.Url already filled by this Select.
			file.Select("select * from File where id="+Convert.ToInt32(Request.QueryString["id"])+"");
			this.Title.Text=file.Title;
			AddTime.Text=file.AddTime.ToString();
			ReadSum.Text=file.ReadSum.ToString();
			//显示文章内容
			Content.Text=Tool.TextToHtml(file.Content);
			FileSize.Text=file.FileSize.ToString()+"KB";

            // Saved only on first load; on a postback the referrer would be this page itself.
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
			this.DownLoad.Click += new System.EventHandler(this.DownLoad_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect((string)ViewState["UrlReferrer"]);
		}

		private void DownLoad_Click(object sender, System.EventArgs e)
		{
		
			file.SqlFunction("UPDATE File set ReadSum=1+ReadSum where id="+Convert.ToInt32(Request.QueryString["id"])+"");
			Response.Redirect("UpLoad/File/"+file.Url+"");
		}
	}
}
