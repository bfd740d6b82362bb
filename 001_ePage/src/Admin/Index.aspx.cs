/*
 * Admin login page. On the first request it shows a random four-digit check code in the Card
 * label. On submit the typed code must equal the label text, and then the user name and password
 * must equal the User and Pass application settings. A match sets Session["admin"] and redirects
 * to Main.aspx; otherwise an alert is written into the response.
 */
using System;
using System.Data.OleDb;
using System.Configuration;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ePage;
namespace ePage.Admin
{
	public class Index : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox t2;
		protected System.Web.UI.WebControls.Label Card;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.TextBox compcn;
		protected System.Web.UI.WebControls.TextBox t1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{			
				Random validateNum=new Random();
				// The upper bound of Next is exclusive, so codes run from 1000 to 9998. The label
				// keeps its text across the postback through view state, so the submit compares
				// against the code that was shown.
				Card.Text=validateNum.Next(1000,9999).ToString();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			string name=System.Configuration.ConfigurationSettings.AppSettings["User"];
			string password=System.Configuration.ConfigurationSettings.AppSettings["Pass"];

			// The code is checked before the credentials, so a wrong code shows only the code
			// message.
			if (compcn.Text.Trim()!=Card.Text)
				Response.Write("<script>alert('你所填的认证码不正确！')</script>");
			else
				if(t1.Text.Trim()==name&&password==t2.Text.Trim())
			{
				Session["admin"]="admin";
				Response.Redirect("Main.aspx");
			}
			else 
				Response.Write("<script>alert('用户名或密码不正确！')</script>");

		}
	}
}
