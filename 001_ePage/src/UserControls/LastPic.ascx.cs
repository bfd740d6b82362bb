/*
 * Binds the four newest Pic rows, from all tabs, to MyList on every load, postbacks included. The
 * DataSet table is named "a" and read back by that same name.
 */
namespace ePage.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		LastPic 的摘要说明。
	/// </summary>
	public class LastPic : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList MyList;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置初始化页的用户代码
			CPic Pic=new CPic();
			string sqlString="SELECT top 4 * FROM Pic order by AddTime desc";
			this.MyList.DataSource=Pic.GetDataSet(sqlString,"a").Tables["a"].DefaultView;
			this.MyList.DataBind();	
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
