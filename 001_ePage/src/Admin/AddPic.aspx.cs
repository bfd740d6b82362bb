/*
 * Admin page that lists, adds, edits and deletes picture records for one tab, keeping the Pic
 * table in step with two image files per record: Images/img1 (column Bimg) and Images/img2 (column
 * Simg). Page_Load sets up the upload control and the image button on every request and reads
 * TabID from the query string. The Edit command stores the row key in ViewState["comID"], fills
 * the form and shows the stored Simg image. img_Click deletes both image files and blanks the two
 * columns, and okButton_Click saves an update or an insert depending on that key.
 */
namespace ePage.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class AddPic : System.Web.UI.Page
	{
		protected CPic p=new CPic();

		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.ImageButton img;
		protected WebControlForCalderia.AspUpImage AspUpImage1;
		protected System.Web.UI.WebControls.LinkButton okButton;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected System.Web.UI.HtmlControls.HtmlTextArea Content;
		protected System.Web.UI.HtmlControls.HtmlInputText Name;
		protected System.Web.UI.HtmlControls.HtmlInputText copyRight;
		public int TabID=0;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Reset on every request; only Bind makes it visible, so the image and its delete
			// action show only for a row being edited.
			img.Visible=false;
			// The confirm dialog lets the user cancel before img_Click deletes the files.
			img.Attributes.Add("onclick","return confirm('是否要删除图片？');");
			img.ToolTip="点击删除图片";
			AspUpImage1.ZipRate=120;
			// Upload paths are relative to this Admin page, while delete paths are built from the
			// physical application root; both must resolve to the same Images folders.
			AspUpImage1.OldSavePath="../Images/img1";
			AspUpImage1.NewSavePath="../Images/img2";
			if(Request.QueryString["TabID"]!=null)
				TabID=Convert.ToInt32(Request.QueryString["TabID"]);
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
			this.img.Click += new System.Web.UI.ImageClickEventHandler(this.img_Click);
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 绑定图片信息
		public void Bind()
		{
			// Requires ViewState["comID"] from the Edit command; int.Parse throws if it is unset.
			p.Select("select * from Pic where id="+int.Parse(ViewState["comID"].ToString())+"");
			Title.Value=p.Title;
			Content.Value=Server.HtmlDecode(p.Content);
			Name.Value=p.Name;
			string strimg=p.Simg;
			img.ImageUrl="../Images/img2/"+strimg;
			// When no Simg is stored, a fixed placeholder image is shown instead.
			if(strimg==null||strimg=="")
				img.ImageUrl="/ePage/Images/system/null.gif";
			img.Visible=true;
		}

		public void BindData()
		{
			DataGrid1.DataSource=p.GetDataSet("SELECT * FROM Pic WHERE TabID="+TabID+" order by AddTime desc ","a");
			DataGrid1.DataBind();
		}

		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			switch(e.CommandName)
			{
				case("Delete"):
					// The record is loaded first so Bimg and Simg are known before the row is
					// removed.
					p.Select("select * from Pic where id="+(int)DataGrid1.DataKeys[e.Item.ItemIndex]+"");
					//检查并删除之前的图片资料			
					string strPath=this.Page.Request.PhysicalApplicationPath; //取得当前路径
					string strDelbigPhoto=strPath+"Images\\img1\\"+p.Bimg; //要删除的绝对路径，大图片
					string strDelPhoto=strPath+"Images\\img2\\"+p.Simg; //要删除的绝对路径，图片
					Tool tool=new Tool();
					tool.DelUserFile(strDelbigPhoto); //删除大图片
					tool.DelUserFile(strDelPhoto); //删除图片
					//删除记录
					p.SqlFunction("delete from Pic where id="+(int)DataGrid1.DataKeys[e.Item.ItemIndex]+"");
					//重新绑定
					BindData();
					break;
				case("Edit"):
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
			//获取要操作的图片路径
			string strChange="";
			AspUpImage1.CopyRight=copyRight.Value.Trim();//版权
			AspUpImage1.UpImages();
			string strFormPath_1=AspUpImage1.OldName;
			string strNewPath_1=AspUpImage1.NewName;
			// Without an upload both names become empty, so an UPDATE keeps the stored images and
			// an INSERT writes empty image columns.
			if(strFormPath_1==null ||strFormPath_1=="")
			{
				strFormPath_1="";
				strNewPath_1="";
			}
			// A null comID makes both tests false, so only a stored key leads to an UPDATE.
			if(ViewState["comID"]!=null|| Convert.ToString(ViewState["comID"])!="")
			{
				if(strFormPath_1==null ||strFormPath_1=="")
					strChange="UPDATE Pic SET Title='"+SqlStr(Title.Value)+"',Content='"+Tool.HtmlToText(Content.Value)+"',Name='"+SqlStr(Name.Value)+"' WHERE id="+int.Parse(ViewState["comID"].ToString())+"";
				else
					strChange="UPDATE Pic SET Title='"+SqlStr(Title.Value)+"',Content='"+Tool.HtmlToText(Content.Value)+"',Name='"+SqlStr(Name.Value)+"',Bimg='"+SqlStr(strFormPath_1)+"',Simg='"+SqlStr(strNewPath_1)+"' WHERE id="+int.Parse(ViewState["comID"].ToString())+"";
			}
			else
			{
				strChange="INSERT INTO Pic (Title,Name,TabID,Content,Bimg,Simg,AddTime,Type) VALUES ('"+SqlStr(Title.Value)+"','"+SqlStr(Name.Value)+"',"+TabID+",'"+Tool.HtmlToText(Content.Value)+"','"+SqlStr(strFormPath_1)+"','"+SqlStr(strNewPath_1)+"','"+DateTime.Now+"','图片')";
			}
			p.SqlFunction(strChange);
			BindData();//重新绑定
			// The form fields are not cleared here, so after saving they keep their posted values.
			ViewState["comID"]=null;
		}

		private static string SqlStr(string s)
		{
			return s==null?"":s.Replace("'","''");
		}
		#endregion

		#region 删除图片
		private void img_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Acts on the row being edited, so ViewState["comID"] must be set; otherwise int.Parse
			// throws.
			p.Select("select * from Pic where id="+int.Parse(ViewState["comID"].ToString())+"");
			//检查并删除之前的图片			
			string strPath=this.Page.Request.PhysicalApplicationPath; //取得当前路径
			string strDelbigPhoto=strPath+"Images\\img1\\"+p.Bimg; //要删除的绝对路径，大图片
			string strDelPhoto=strPath+"Images\\img2\\"+p.Simg; //要删除的绝对路径，图片
			Tool tool=new Tool();
			tool.DelUserFile(strDelbigPhoto); //删除大图片
			tool.DelUserFile(strDelPhoto); //删除图片
			//数据库
			string strDel="update Pic SET Bimg='',Simg='' WHERE id="+int.Parse(ViewState["comID"].ToString())+"";//更新该条记录大小图片的地址
			// The row itself is kept; only its image columns are blanked, so a later Bind shows
			// the placeholder.
			p.SqlFunction(strDel);
			BindData();//重新绑定
			// Set directly because Bind is not run again after the delete.
			img.ImageUrl="/ePage/Images/system/null.gif";
		}
		#endregion

		#region 控制最大页到最小页
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The grid must be rebound for the new page index to take effect.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindData();
		}
		#endregion 
	}
}
