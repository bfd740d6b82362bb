/*
 * Admin page that lists, adds, edits and deletes uploaded file records for one tab, keeping the
 * File table in step with the files under UpLoad/File. The TabID query value filters the grid and
 * is written into new rows, and Page_Load reads it on every request before any event handler runs.
 * The grid's Edit command stores the row key in ViewState["comID"] and loads that record into the
 * form. okButton_Click later reads the key to choose between UPDATE and INSERT, then clears it.
 * Delete, and replacing a file on upload, both read the stored Url first so the old file on disk
 * can be removed before the row changes.
 */
namespace ePage.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class AddFile : System.Web.UI.Page
	{
		/// <summary>
		/// Shared data-access object for the File table; Bind and the Delete branch call Select on
		/// it and then read its Title, Content, Name and Url properties.
		/// </summary>
		protected CFile p=new CFile();
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.LinkButton okButton;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected System.Web.UI.HtmlControls.HtmlTextArea Content;
		protected System.Web.UI.HtmlControls.HtmlInputText Name;
		protected WebControlForCalderia.AspNetUploadFile AspNetUploadFile1;
		/// <summary>
		/// Tab id from the query string, 0 when absent; used as the grid filter and as the TabID of
		/// inserted rows.
		/// </summary>
		public int TabID=0;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request, including postbacks, so the upload control has its target
			// folder before okButton_Click calls UpFile.
			AspNetUploadFile1.FilePath = Request.ApplicationPath + "/UpLoad/File";
			if(Request.QueryString["TabID"]!=null)
				TabID=Convert.ToInt32(Request.QueryString["TabID"]);
			// On postbacks each handler calls BindData itself after changing data, so the grid is
			// rebuilt only once.
			if(!IsPostBack)BindData();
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
			// Requires ViewState["comID"] from the Edit command; int.Parse throws if it is missing
			// or not numeric.
			p.Select("select * from File where id="+int.Parse(ViewState["comID"].ToString())+"");
			Title.Value=p.Title;
			Content.Value=Server.HtmlDecode(p.Content);
			Name.Value=p.Name;
		}

		public void BindData()
		{
			DataGrid1.DataSource=p.GetDataSet("SELECT * FROM File WHERE TabID="+TabID+" order by AddTime desc ","a");
			DataGrid1.DataBind();
		}

		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			switch(e.CommandName)
			{
				case("Delete"):
					// The key comes from DataKeys at the clicked item's index on the current page;
					// the record is loaded first so its Url is known before the row is deleted.
					p.Select("select * from File where id="+(int)DataGrid1.DataKeys[e.Item.ItemIndex]+"");
					//检查并删除之前的文件资料			
					string strPath=this.Page.Request.PhysicalApplicationPath; //取得当前路径
					// Url is stored relative to UpLoad\File, so the physical path is the
					// application root, then that folder, then Url.
					string strDelForm=strPath+"UpLoad\\File\\"+p.Url; //要删除的绝对路径，文件
					Tool tool=new Tool();
					tool.DelUserFile(strDelForm); //删除文件
					//删除记录
					p.SqlFunction("delete from File where id="+(int)DataGrid1.DataKeys[e.Item.ItemIndex]+"");
					//重新绑定
					BindData();
					break;
				case("Edit"):
					// Remembers the row being edited; it survives postbacks until okButton_Click
					// clears it.
					ViewState["comID"]=DataGrid1.DataKeys[e.Item.ItemIndex];
					Bind();
					break;
			}
		}
		#endregion

		#region 绑定删除事件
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
			//获取文件路径
			string strChange="";
			AspNetUploadFile1.UpFile();
			// When the upload control reports failure, its FileName is shown in an alert and
			// nothing is written to the database.
			if(!AspNetUploadFile1.GetUploadFileBool)
			{
				Response.Write("<script>alert('"+AspNetUploadFile1.FileName+"')</script>");
				return;
			}
			string strFormPath_1=AspNetUploadFile1.FileName;
			int intFileSize1=0;
			// FileSize stays 0 unless the control reports a positive size.
			if( AspNetUploadFile1.FileSize>0)
				intFileSize1=AspNetUploadFile1.FileSize;
			// When comID is null, Convert.ToString returns an empty string, so both tests fail and
			// the INSERT branch runs; any stored key leads to an UPDATE.
			if(ViewState["comID"]!=null|| Convert.ToString(ViewState["comID"])!="")
			{
				// An empty FileName means no new file arrived, so Url and FileSize keep their
				// stored values.
				if(strFormPath_1==null ||strFormPath_1=="")
					strChange="UPDATE File SET Title='"+SqlStr(Title.Value)+"',Content='"+Tool.HtmlToText(Content.Value)+"',Name='"+SqlStr(Name.Value)+"' WHERE id="+int.Parse(ViewState["comID"].ToString())+"";
				else
				{
					// Before the row is pointed at the new upload, the old Url is read and that
					// file is deleted from disk.
					p.Select("select * from File where id="+int.Parse(ViewState["comID"].ToString())+"");
					new Tool().DelUserFile(this.Page.Request.PhysicalApplicationPath+"UpLoad\\File\\"+p.Url); //删除之前的文件
					strChange="UPDATE File SET Title='"+SqlStr(Title.Value)+"',Content='"+Tool.HtmlToText(Content.Value)+"',Name='"+SqlStr(Name.Value)+"',Url='"+SqlStr(strFormPath_1)+"',FileSize="+intFileSize1+" WHERE id="+int.Parse(ViewState["comID"].ToString())+"";
				}
			}
			else
			{
				strChange="INSERT INTO File (Title,Name,TabID,Content,Url,AddTime,ReadSum,FileSize) VALUES ('"+SqlStr(Title.Value)+"','"+SqlStr(Name.Value)+"',"+TabID+",'"+Tool.HtmlToText(Content.Value)+"','"+SqlStr(strFormPath_1)+"','"+DateTime.Now+"',0,"+intFileSize1+")";
			}
			p.SqlFunction(strChange);
			BindData();//重新绑定
			// Cleared so the next submit inserts instead of updating the same row again.
			ViewState["comID"]=null;
			// A refresh header of 0 makes the browser reload the page at once, which empties the
			// form.
			Response.AppendHeader("refresh","0");
		}

		private static string SqlStr(string s)
		{
			// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
			// becomes O''Neil; null becomes an empty string.
			return s==null?"":s.Replace("'","''");
		}
		#endregion

		#region 控制最大页到最小页
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Setting the index alone changes nothing on screen; the grid must be rebound to show
			// the new page.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindData();
		}
		#endregion 
	}
}
