/*
 * Guestbook for the tab given by TabID in the query string. On first load it puts the tab's entry
 * count into AspNetPager1. BindData then passes the pager's PageSize and CurrentPageIndex to
 * CInfo.GetPageDataSet to fill the grid, newest first. Submitting the form inserts an entry. Grid
 * commands delete an entry, or turn an Edit link into Reply, which saves an answer. After a change
 * that alters the number of entries, the count is refreshed before rebinding. The Get helpers
 * build the HTML fragments that the grid template binds, and chLevel checks the admin session.
 */
namespace ePage.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForCalderia;

	/// <summary>
	///		GBook 的摘要说明。
	/// </summary>
	public class GBook : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Reset1;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.TextBox tel;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;

		protected CInfo info=new CInfo();

		protected WebControlForCalderia.AspNetPager AspNetPager1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// On postbacks the count is not recomputed here; the insert and delete handlers set it
			// again themselves.
			if(!IsPostBack)
			{
				//第一次绑定数据
				this.AspNetPager1.RecordCount=this.info.RecordCount("select count(id) as Total from GBook  WHERE TabID="+Convert.ToInt32(Request.QueryString["TabID"])+"");

				this.BindData();
			}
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
			this.DataGrid1.ItemCommand += new DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.AspNetPager1.PageChanged += new WebControlForCalderia.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void BindData()
		{
			//GetPageDataSet 是分布控件所需的代码，其中的"a"是个虚拟表的名字，真正过程中请自己建立表，不可以用这个。
			string sql="select * from GBook Where TabID="+Convert.ToInt32(Request.QueryString["TabID"])+" order by AddTime desc";
			this.DataGrid1.DataSource=this.info.GetPageDataSet(sql,this.AspNetPager1.PageSize,this.AspNetPager1.CurrentPageIndex,"a");
			this.DataGrid1.DataBind();
		}

        /// <summary>
        /// True only when Session["admin"] holds a value whose text is not empty.
        /// </summary>
        protected bool chLevel()
		{
			if (Session["admin"]!=null && Convert.ToString(Session["admin"])!="") return true;
			else return false;
		}

		public string GetText(string context)
		{
			context=Tool.TextToHtml(context);
			return context;
		}

		/// <summary>
		/// A missing address yields null rather than markup, so the template shows no mail icon. A
		/// present address is HTML-encoded inside the mailto link.
		/// </summary>
		public string GetMail(string email)
		{
			string al="";
			if (email!=null && email!="")  al="<a href='mailto:"+HttpUtility.HtmlEncode(email)+"' title=邮箱><IMG src=/ePage/images/GBook/mail.gif border=0  align=absmiddle></a>&nbsp;&nbsp;"; 
			else al=null;
			return al;
		}

		/// <summary>
		/// The number is HTML-encoded into the icon's title attribute, so it appears as a tooltip
		/// rather than as page text. An empty number yields null.
		/// </summary>
		public string GetTel(string tel)
		{
			string al="";
			if (tel!=null && tel!="") al="<IMG src=/ePage/images/GBook/tel.gif  border=0 title=\""+HttpUtility.HtmlEncode(tel)+"\"  align=absmiddle>&nbsp;&nbsp;&nbsp;";
			else  al=null;
			return al;
		}

		/// <summary>
		/// The reply block is built only when the reply converts to non-empty HTML. ReTime is
		/// formatted through Tool.GetDate with argument 5.
		/// </summary>
		public string GetReText(string context ,string ReTime)
		{
			string al="";
			al=Tool.TextToHtml(context);
			if (al!=null && al!="") al="&nbsp;&nbsp;&nbsp;<img src=/ePage/images/GBook/Hf.gif align=absmiddle>&nbsp;<font color=#FD8D79>回复</font>&nbsp;&nbsp;&nbsp;&nbsp;<font color=#666666><img src=/ePage/images/GBook/time.gif align=absmiddle alt=回复时间>&nbsp;"+Tool.GetDate(ReTime,5)+"<br>&nbsp;&nbsp;&nbsp;<font color=#0073AA>"+al+"</font>";
			else al=null;
			return al;
		}

		/// <summary>
		/// Doubles single quotes so the text can sit inside a quoted SQL literal; for example,
		/// O'Neil becomes O''Neil. Null passes through as null.
		/// </summary>
		private static string SqlText(string s)
		{
			if (s==null) return null;
			return s.Replace("'","''");
		}

		public void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			switch(e.CommandName)
			{ 
				case "del"://删除数据
					// The row id is read from the grid's DataKeys at the clicked item's index, so
					// the grid must carry one key per row.
					this.info.SqlFunction("delete from GBook where id="+Convert.ToInt32(this.DataGrid1.DataKeys[e.Item.ItemIndex].ToString())+"");
					this.AspNetPager1.RecordCount=this.info.RecordCount("select count(id) as Total from GBook  WHERE TabID="+Convert.ToInt32(Request.QueryString["TabID"])+"");
					this.BindData();
					break; 
				// Edit saves nothing. It shows the row's myedit box and renames the row's edit
				// button's command to Reply, so the next click on that button runs the Reply case.
				case "Edit"://编辑数据
					TextBox eedit=(TextBox)e.Item.FindControl("myedit");
					eedit.Visible=true;
					LinkButton btnq=(LinkButton)e.Item.FindControl("edit");
					btnq.CommandName="Reply";
					break; 
				case "Reply"://编辑数据
					//将用户输入的编辑后的数据存储起来
					TextBox ed=(TextBox)e.Item.FindControl("myedit");
					// The reply goes through Tool.HtmlToText and then quote escaping. ReTime is
					// written as DateTime.Now in the server culture's text form. The entry count
					// is unchanged, so only a rebind follows.
					string sql="UPDATE GBook SET RePly='"+SqlText(Tool.HtmlToText(ed.Text))+"',ReTime='"+DateTime.Now+"' WHERE id="+Convert.ToInt32(this.DataGrid1.DataKeys[e.Item.ItemIndex].ToString())+"";
					this.info.SqlFunction(sql);
					this.BindData();
					break; 
				
			}
		}




		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// Stops if any validator failed. The insert stores TabID, the trimmed name and e-mail,
			// phone, converted content, the current time and the client address.
			if(!Page.IsValid) return;
			string sql="INSERT INTO GBook (TabID,UserName,tel,Content,AddTime,email,ip) VALUES ("+Convert.ToInt32(Request.QueryString["TabID"])+",'"+SqlText(this.name.Text.Trim())+"','"+SqlText(tel.Text)+"','"+SqlText(Tool.HtmlToText(content.Text))+"','"+DateTime.Now+"','"+SqlText(this.email.Text.Trim())+"','"+SqlText(Page.Request.UserHostAddress)+"')";
			this.info.SqlFunction(sql);
			this.AspNetPager1.RecordCount=this.info.RecordCount("select count(id) as Total from GBook  WHERE TabID="+Convert.ToInt32(Request.QueryString["TabID"])+"");
			this.BindData();
			// The inputs are cleared only after the insert and rebind, leaving a blank form for
			// the next entry.
			name.Text="";
			content.Text="";
			tel.Text="";
			email.Text="";
		}

		private void AspNetPager1_PageChanged(object src, WebControlForCalderia.PageChangedEventArgs e)
		{
			// The new index must be stored first, because BindData reads CurrentPageIndex to
			// choose the page.
			this.AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			this.BindData();
		}

	}
}
