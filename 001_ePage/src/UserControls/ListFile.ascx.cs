/*
 * Pages through the File rows of the current tab. Every load, postbacks included, recounts the
 * tab's files into AspNetPager1 and rebinds. BindData fetches the page given by PageSize and
 * CurrentPageIndex from CFile.GetPageDataSet, newest first. The PageChanged handler stores the new
 * index before rebinding. Getlink builds the ShowFile link for each row.
 */
namespace ePage.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForCalderia;

	/// <summary>
	///		ListFile 的摘要说明。
	/// </summary>
	public class ListFile : System.Web.UI.UserControl
	{
		protected CFile file=new CFile();
		protected WebControlForCalderia.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//绑定数据
			this.AspNetPager1.RecordCount=this.file.RecordCount("select count(id) as Total from File where TabID="+Convert.ToInt32(Request.QueryString["TabID"])+"");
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
			string sql="SELECT * FROM File where TabID="+Convert.ToInt32(Request.QueryString["TabID"])+" order by AddTime desc";
			this.DataGrid1.DataSource=this.file.GetPageDataSet(sql,this.AspNetPager1.PageSize,this.AspNetPager1.CurrentPageIndex,"a").Tables["a"].DefaultView;
			this.DataGrid1.DataBind();
		}
		public string Getlink(string Title,string id)
		{
			string link="";
			// The title is cut through Tool.GetStringFormat with 20 before it goes into the link
			// text.
			Title=Tool.GetStringFormat(Title,20);
			link="<a href=Index.aspx?id="+id+"&p=ShowFile target=_self>·"+Title+"</a>";
			return link;
		}

		

		private void AspNetPager1_PageChanged(object src, WebControlForCalderia.PageChangedEventArgs e)
		{
			this.AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			this.BindData();
		}
	}
}
