/*
 * Lists orders newest first in a paged grid and lets an admin open one, see its details in Panel1,
 * and mark it handled ('是') or not handled ('否'). The selected order's id is carried between
 * postbacks in ViewState["comID"]. Edit sets the id and Bind loads that order into the form
 * fields. OK and No update IsTrue for that id and then reset it to "". Delete removes a row by its
 * DataKeys value and rebinds the grid.
 */
using System;
using System.Data;
using System.Web.UI;   
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace ePage.UserControls
{
	public class Add_order : UserControl
	{  
		protected COrder order = new COrder();
		protected LinkButton okButton;
		protected HtmlInputText name;
		protected HtmlInputText address;
		protected HtmlInputText mail;
		protected HtmlInputText tel;
		protected HtmlInputText proname;
		protected HtmlInputText price;
		protected HtmlTextArea Content;
		protected DataGrid DataGrid1;
		protected LinkButton noButton;
		protected Panel Panel1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Hiding the panel on every request means it stays visible only on a request where
			// Bind shows it again.
			Panel1.Visible = false;
			if(!IsPostBack)BindData();
			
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.noButton.Click += new System.EventHandler(this.noButton_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		public void Bind()
		{
			if(this.ViewState["comID"]!=null && Convert.ToString(this.ViewState["comID"]) !="")
				Panel1.Visible = true;
			// The stored id string, for example "42", is parsed so that order can be selected and
			// its fields copied into the inputs.
			order.OrderID = int.Parse(this.ViewState["comID"].ToString());
			order.Select();
			name.Value = order.CompanyName;
			address.Value = order.address;
			mail.Value = order.email;
			tel.Value = order.tel;
			proname.Value = order.ProductName;
			price.Value = order.Price;
			// Content is HTML-decoded before it goes back into the textarea.
			Content.Value = Server.HtmlDecode(order.Content);
		}
		/// <summary>
		/// Turns the IsTrue value into colored markup: "是" gives red 已处理, and any other value,
		/// including null, gives blue 未处理.
		/// </summary>
		public string GetIsTrue(string IsTrue)
		{
			string str = "";
			if(IsTrue == "是")
				str = "<font color=red>已处理</font>";
			else
				str = "<font color=blue>未处理</font>";
			return str;
		}
		public void BindData()
		{    
			// Each bind reruns the full query, and the grid shows the page set in
			// CurrentPageIndex.
			DataGrid1.DataSource = order.GetDataSet("SELECT * FROM Orders order by AddTime desc","a");
			DataGrid1.DataBind();
		}
		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{      this.ViewState["comID"] = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			this.Bind();
		}
		/// <summary>
		/// Adds a browser confirm to each row's LinkButton2, so cancelling the dialog stops the
		/// delete postback.
		/// </summary>
		protected void myDataGrid_OnItemDataBound(Object sender, DataGridItemEventArgs e) {    
			if (e.Item.FindControl("LinkButton2") != null )
				((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');"); 
		}
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{      order.OrderID = (int)DataGrid1.DataKeys[e.Item.ItemIndex];
			order.Delete();
			this.BindData();
		}     

		private void okButton_Click(object sender, System.EventArgs e)
		{
			if(this.ViewState["comID"]!=null && Convert.ToString(this.ViewState["comID"]) !="")
			{
				// The id is parsed to int before it is joined into the SQL text, so only a number
				// reaches the query.
				string sql = "UPDATE  Orders SET IsTrue='是' WHERE OrderID="+int.Parse(this.ViewState["comID"].ToString())+"";
				order.SqlFunction(sql);
				this.BindData();
				// Clearing comID makes a second click do nothing until another order is opened.
				this.ViewState["comID"] = "";
			}
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index must be set before BindData for that page to be rendered.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			this.BindData();
		}

		private void noButton_Click(object sender, System.EventArgs e)
		{
			if(this.ViewState["comID"]!=null && Convert.ToString(this.ViewState["comID"]) !="")
			{
				// Works like okButton_Click but marks the order as not handled.
				string sql = "UPDATE  Orders SET IsTrue='否' WHERE OrderID="+int.Parse(this.ViewState["comID"].ToString())+"";
				order.SqlFunction(sql);
				this.BindData();
				this.ViewState["comID"] = "";
			}
		}
	}
}
