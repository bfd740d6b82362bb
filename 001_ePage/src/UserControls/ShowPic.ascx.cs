/*
 * Displays one image named by the Bimg query value from Images/img1 under the application path. It
 * opens the file with System.Drawing only to read its width, and sets the displayed width to 480
 * when the image is wider. The referring URL is kept for the back link on first load.
 */
namespace ePage.UserControls
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ShowPic 的摘要说明。
	/// </summary>
	public class ShowPic : System.Web.UI.UserControl
	{
	
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.Image Image1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		
			string strURL = Request.ApplicationPath + "/Images/img1/" + Request.QueryString["Bimg"].Trim();
			// Server.MapPath turns the URL into a file path. The Image is disposed right after
			// reading Width so the file handle is released.
			System.Drawing.Image img=System.Drawing.Image.FromFile(Server.MapPath(strURL));
			this.Image1.ImageUrl=strURL;
			if (img.Width>480) this.Image1.Width=480;
			img.Dispose();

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
