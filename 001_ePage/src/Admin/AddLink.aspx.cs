/*
 * Admin page that lists and maintains Confing rows whose Type equals the title query value, with a
 * grid for paging, edit and delete and a two-field form for Title and Content. The Edit command
 * stores the row key in ViewState["comID"] and fills the form. okButton_Click uses that key to
 * update the row or, when no key is stored, calls CConfing.Add with the query title as the type.
 * Deleting goes through CConfing.Delete, and every change ends with BindData so the grid shows the
 * new state.
 */
namespace ePage.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class AddLink : System.Web.UI.Page
	{
		protected CConfing con=new CConfing();
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;		
		protected System.Web.UI.WebControls.LinkButton okButton;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText t1;
		protected System.Web.UI.HtmlControls.HtmlInputText Content;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)BindData();//绑定数据
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 绑定信息
		public void Bind()
		{
			// Needs ViewState["comID"] from the Edit command; int.Parse throws if it is unset.
			con.Select("select * from Confing where id="+int.Parse(ViewState["comID"].ToString())+"");
			t1.Value=con.Title;
			Content.Value=con.Content;
		}

		public void BindData()
		{
			// Single quotes in the title query value are doubled by SqlStr; a missing value
			// filters on an empty Type.
			DataGrid1.DataSource=con.GetDataSet("select * from Confing where Type='"+SqlStr(Request.QueryString["title"])+"' order by id desc","a");
			DataGrid1.DataBind();
		}

		private static string SqlStr(string s)
		{
			return s==null?"":s.Replace("'","''");
		}
		#endregion
		#region 绑定删除事件
		//Add confirm Dialog on Delete
		protected void myDataGrid_OnItemDataBound(object sender, DataGridItemEventArgs e)		
		{
			//如果是在删除?并且是在用户正在删除的列上按OK?
			if(e.Item.FindControl("LinkButton2")!=null)
				((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");
		}
		#endregion
		
		#region 提交内容
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// A null comID makes both tests false, so only a stored key leads to the UPDATE.
			if(ViewState["comID"]!=null|| Convert.ToString(ViewState["comID"])!=""){
				con.SqlFunction("UPDATE Confing SET Title='"+SqlStr(t1.Value)+"',Content='"+Tool.HtmlToText(Content.Value)+"' WHERE id="+int.Parse(ViewState["comID"].ToString())+"");
			}
			else
			{
				con.Add(t1.Value,Content.Value,Request.QueryString["title"]);
			}
			BindData();//重新绑定
			ViewState["comID"]=null;
			// Clearing comID and both inputs returns the form to add mode for the next submit.
			t1.Value="";Content.Value=null;
		}
		#endregion
		
		#region 控制最大页到最小页
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindData();
		}
		#endregion 
		#region 取得当前操作事件 对传过来的值进行判断
		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			switch(e.CommandName)
			{
				case("Delete"):
					// DataKeys is indexed by the item's position on the current page and gives the
					// row's id.
					con.Delete((int)DataGrid1.DataKeys[e.Item.ItemIndex]);
					BindData();
					break;
				case("Edit"):
					// Kept in ViewState so the key is still there on the later postback from
					// okButton.
					ViewState["comID"]=DataGrid1.DataKeys[e.Item.ItemIndex];
					Bind();
					break;
			}
		}
		#endregion
	}
}
