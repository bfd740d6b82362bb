/*
 * Pages through the Pic rows of the current tab in MyList. Each load recounts the tab's pictures
 * into AspNetPager1 and rebinds. BindData fetches one page by PageSize and CurrentPageIndex,
 * newest first. The PageChanged handler stores the new index before binding again.
 */
namespace ePage.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForCalderia;

	/// <summary>
	///		ListPic 的摘要说明。
	/// </summary>
	public class ListPic : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList MyList;
		protected WebControlForCalderia.AspNetPager AspNetPager1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置初始化页的用户代码
			CPic Pic=new CPic();
			//绑定数据
			this.AspNetPager1.RecordCount=Pic.RecordCount("select count(id) as Total from Pic where TabID="+Convert.ToInt32(Request.QueryString["TabID"])+"");
			this.BindData();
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
			this.AspNetPager1.PageChanged += new WebControlForCalderia.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void BindData()
		{
			//GetPageDataSet 是分布控件所需的代码，其中的"a"是个虚拟表的名字，真正过程中请自己建立表，不可以用这个。
			CPic Pic=new CPic();
			string sql="SELECT * FROM Pic where TabID="+Convert.ToInt32(Request.QueryString["TabID"])+" order by AddTime desc";
			// PageSize and CurrentPageIndex both come from the pager, so the pager must hold the
			// right index before this runs.
			this.MyList.DataSource=Pic.GetPageDataSet(sql,this.AspNetPager1.PageSize,this.AspNetPager1.CurrentPageIndex,"a").Tables["a"].DefaultView;
			this.MyList.DataBind();
		}

		private void AspNetPager1_PageChanged(object src, WebControlForCalderia.PageChangedEventArgs e)
		{
			this.AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			this.BindData();
		}

	}
}
