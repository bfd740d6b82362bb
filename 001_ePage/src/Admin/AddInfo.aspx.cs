/*
 * Admin page that edits the single Info record for the tab given by the TabID query value, using a
 * FreeTextBox editor. On first load the record's Content is placed into the editor. On submit the
 * code counts the existing rows for that tab, updates them if there are any and otherwise inserts
 * one, then reloads the editor.
 */
namespace ePage.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class AddInfo : System.Web.UI.Page
	{
		protected CInfo info=new CInfo();
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected FreeTextBoxControls.FreeTextBox FreeTextBox1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				BindData();
			}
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
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region BindData

		public void BindData()
		{
			// A missing or non-numeric TabID becomes 0 through SqlInt, so the query finds no row
			// instead of throwing.
			info.dbSelect="select * from Info where TabID="+SqlInt(Request.QueryString["TabID"])+"";
			info.Select();
			FreeTextBox1.Text=Tool.TextToHtml(info.Content);
		}

		private static int SqlInt(string s)
		{
			// Convert.ToInt32 returns 0 for a null string, and format or overflow failures are
			// mapped to 0 as well.
			try{return Convert.ToInt32(s);}
			catch(FormatException){return 0;}
			catch(OverflowException){return 0;}
		}

		#endregion

		#region 添加修改网站相关信息
		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			string strAdd="";
			// This converts TabID directly with Convert.ToInt32, so here a non-numeric value
			// throws.
			string strSql="SELECT Count(id) As Total from Info where TabID="+Convert.ToInt32(Request.QueryString["TabID"])+"";//判断是否存在一条记录
			int Records=info.RecordCount(strSql);
			// The UPDATE touches every row with this TabID, so the tab is treated as holding one
			// record.
			if(Records>0)
				strAdd="UPDATE Info SET Content='"+Tool.HtmlToText(FreeTextBox1.Text)+"',AddTime='"+DateTime.Now+"' where  TabID="+Convert.ToInt32(Request.QueryString["TabID"])+"";
			else
				strAdd="INSERT INTO Info (Content,AddTime,TabID) VALUES ('"+Tool.HtmlToText(FreeTextBox1.Text)+"','"+DateTime.Now+"',"+Convert.ToInt32(Request.QueryString["TabID"])+")";
			info.SqlFunction(strAdd);
			BindData();
		}
		#endregion
	}
}
