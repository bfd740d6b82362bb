/*
 * Shows one product. Page_Load puts the query-string id on the CProduct field, calls Select to
 * fill its fields, then copies name, price, content and image path into the controls.
 */
namespace ePage.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ShowShop 的摘要说明：产品详细。
	/// </summary>
	public class ShowShop : System.Web.UI.UserControl
	{
		protected CProduct product=new CProduct();
		protected System.Web.UI.WebControls.Label ProductName;
		protected System.Web.UI.WebControls.Label Price;
		protected System.Web.UI.WebControls.Label Content;
		protected System.Web.UI.WebControls.Image Image1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing id converts to 0, and a non-numeric id throws FormatException.
			product.id=Convert.ToInt32(Request.QueryString["id"]);
			product.Select();
			ProductName.Text=product.ProductName;
			Price.Text=product.Price;
			// Content is stored escaped, so TextToHtml turns its entities back into markup and its
			// line breaks into <br>.
			Content.Text=Tool.TextToHtml(product.Content);
			// The stored image name is taken as relative to Images/img1 under the application
			// root.
			Image1.ImageUrl=Request.ApplicationPath+"/Images/img1/"+product.img1;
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
	}
}
