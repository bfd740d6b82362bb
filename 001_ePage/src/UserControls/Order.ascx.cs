/*
 * Order form that writes one row to the Orders table. On submit, once the validators pass, each
 * value is escaped with SqlText and the content is first converted with Tool.HtmlToText. The
 * current time is stamped and IsTrue is stored as 否. If CInfo.SqlFunction reports success, the
 * inputs are cleared and a confirmation is shown in meg. Otherwise the entries stay in place and a
 * busy message is shown, so the user can submit again.
 */
namespace ePage.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Order 的摘要说明。
	/// </summary>
	public class Order : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.HtmlControls.HtmlInputText address;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputText tel;
		protected System.Web.UI.HtmlControls.HtmlInputText proname;
		protected System.Web.UI.HtmlControls.HtmlInputText price;
		protected System.Web.UI.HtmlControls.HtmlTextArea Content;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.Label meg;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.HtmlControls.HtmlInputButton Reset1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Doubles single quotes; for example, it's becomes it''s, and null stays null.
		/// </summary>
		private static string SqlText(string s)
		{
			if (s==null) return null;
			return s.Replace("'","''");
		}

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			if(!Page.IsValid) return;

			CInfo cinfo = new CInfo();
			// Column mapping: name goes to CompanyName, mail to email, proname to ProductName.
			// Price is stored as quoted text, not as a number.
			string sql="INSERT INTO Orders (ProductName,Price,Content,email,tel,address,CompanyName,AddTime,IsTrue) VALUES ('"+SqlText(proname.Value)+"','"+ SqlText(price.Value) +"','"+  SqlText(Tool.HtmlToText(Content.Value)) +"','"+ SqlText(mail.Value) +"','"+ SqlText(tel.Value) +"','"+ SqlText(address.Value) +"','"+ SqlText(name.Value) +"','"+ DateTime.Now +"','否')";
			if (cinfo.SqlFunction(sql))
			{
				meg.Text="订单已提交，我们会及时与您联系!";
				name.Value="";
				address.Value="";
				mail.Value="";
				tel.Value="";
				proname.Value="";
				price.Value="";
				Content.Value="";

			}
			else
				meg.Text="系统忙，请稍后再试！";

		}
	}
}
