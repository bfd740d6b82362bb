/*
 * Admin page that lists the rows of the Tab table in a grid and lets the user add, edit or delete
 * them. On the first request BindData fills the grid and two choice lists from the Controls table.
 * A grid Edit command stores the row key in ViewState["comID"] and Bind copies that row into the
 * form, so the next Button1 click updates the row instead of inserting one. Delete removes the
 * tab's rows from Info, File, Pic and GBook and then the Tab row itself. After a save the key is
 * cleared and a refresh header reloads the page with an empty form.
 */
using System;
using System.Data; 
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ePage;
namespace ePage.Admin
{
	public class AddTab : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText t1;
		protected System.Web.UI.WebControls.HyperLink EditCsl;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		/// <summary>
		/// tab runs every query on this page, including the Controls lookups in BindData; ct is
		/// used only by GetCls.
		/// </summary>
		protected CTab tab=new CTab();
		protected CControls ct=new CControls();
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlInputText Sort;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CheckBoxList Left;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected FreeTextBoxControls.FreeTextBox top;
		protected FreeTextBoxControls.FreeTextBox foot;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding only on the first request keeps the user's edits and list selections on
			// postback; rebinding here would reset them before the click handlers read them.
			if(!IsPostBack) 
				BindData();
		}
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.DataGrid1.ItemCommand+=new DataGridCommandEventHandler(DataGrid1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void Bind()
		{	
			// Needs ViewState["comID"] set by the Edit command; int.Parse throws if the key is
			// missing. The loaded row's values are read back from tab's properties below.
			tab.Select("select * from Tab where TabID="+int.Parse(this.ViewState["comID"].ToString())+"");
			t1.Value=tab.TabName;
			Sort.Value=Convert.ToString(tab.Sort);
			top.Text=tab.TopText;
			foot.Text=tab.FootText;
		}
		public void BindData()
		{
			

			DataGrid1.DataSource=tab.GetDataSet("SELECT * FROM Tab ORDER by Sort","a");
			DataGrid1.DataBind();

			// The radio list offers Controls rows of Type 'Main' and the check list rows of Type
			// 'Left'; both show ClsName and carry Path as the value that Button1_Click saves.
			RadioButtonList1.DataSource=tab.GetDataSet("select * from Controls where Type='Main'order by Sort","b");
			RadioButtonList1.DataTextField="ClsName";
			RadioButtonList1.DataValueField="Path";
			RadioButtonList1.DataBind();

			Left.DataSource=tab.GetDataSet("select * from Controls where Type='Left'order by Sort","b");
			Left.DataTextField="ClsName";
			Left.DataValueField="Path";
			Left.DataBind();
	

		}


		public string GetCls(string Type)
		{
			// Single quotes are doubled so the value stays inside the SQL string literal, and +""
			// turns a null argument into an empty string. The display name is read from ct.ClsName
			// after the lookup.
			ct.GetCls("select * from Controls where Path='"+(Type+"").Replace("'","''")+"'");
			return ct.ClsName;
		}

		public string GetLink(string TabID,string Type)
		{
			string strT="";
			// Maps a tab type to the link of its entry page; for example TabID "5" with Type
			// "ListPic" gives a link to AddPic.aspx?TabID=5. Any other type returns an empty
			// string, so no link is shown.
			switch (Type)
			{
					case "Info":
					strT="<a href=AddInfo.aspx?TabID="+TabID+">录入</a>";
					break;
					case "ListNews":
					strT="<a href=AddNews.aspx?TabID="+TabID+">录入</a>";
					break;
					case "ListPic":
					strT="<a href=AddPic.aspx?TabID="+TabID+">录入</a>";
					break;
					case "ListFile":
					strT="<a href=AddFile.aspx?TabID="+TabID+">录入</a>";
					break;
			}
			return strT;

		}

		protected void myDataGrid_OnItemDataBound(object sender, DataGridItemEventArgs e) 
		{
			// Header and footer rows have no LinkButton2, so the null check skips them; on data
			// rows the browser asks for confirmation and posts back only if the user agrees.
			if(e.Item.FindControl("LinkButton2")!=null)
			{
				((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");	

			}

		}

		private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
		{	

			// The grid's data key for the clicked row is the TabID; the cast requires that key
			// column to hold an int.
			int comID=(int)DataGrid1.DataKeys[e.Item.ItemIndex];

			switch(e.CommandName)
			{
				case "Delete":
					// Child rows are removed before the Tab row, each in its own command, so a
					// failure partway through leaves the earlier deletions in place.
					tab.SqlFunction("delete from Info where TabID="+comID+"");
					tab.SqlFunction("delete from File where TabID="+comID+"");
					tab.SqlFunction("delete from Pic where TabID="+comID+"");
					tab.SqlFunction("delete from GBook where TabID="+comID+"");
					tab.SqlFunction("delete from Tab where TabID="+comID+"");
					BindData();
					break;
				case "Edit":
					// Keeping the key in ViewState is what makes the next Button1_Click take the
					// update branch.
					this.ViewState["comID"]=DataGrid1.DataKeys[e.Item.ItemIndex];
					Bind();
					break;
			}
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// This local shadows the Left field. Selected values are trimmed and joined with a
			// trailing comma; choosing "a" and "b" gives "a,b,".
			string Left="";
			for(int i=0;i<this.Left.Items.Count;i++)
				if(this.Left.Items[i].Selected) Left=Left+this.Left.Items[i].Value.Trim()+",";


			// With a key present the row is updated. Convert.ToInt32 throws on a non-numeric Sort
			// value.
			if(this.ViewState["comID"]!=null&&Convert.ToString(this.ViewState["comID"])!="")
			{
				tab.UpDate(t1.Value,Convert.ToInt32(Sort.Value),top.Text,foot.Text,Left,int.Parse(this.ViewState["comID"].ToString()));
				BindData();

				this.ViewState["comID"]=null;
				// A refresh of 0 seconds makes the browser reload the page at once, which shows an
				// empty form.
				Response.AppendHeader("refresh","0");
			}
			else if (RadioButtonList1.SelectedValue!=null&&RadioButtonList1.SelectedValue!="")
			{
				// With no key, a new tab is added whose type is the Path of the chosen radio item.
				string cls=RadioButtonList1.SelectedItem.Value;
				tab.Add(t1.Value,cls,Convert.ToInt32(Sort.Value.Trim()),top.Text,foot.Text,Left);
				BindData();
				this.ViewState["comID"]=null;
				Response.AppendHeader("refresh","0");
			}
			else Response.Write("<script>alert('内容不能为空！！')</script>");
		}
	}
}
