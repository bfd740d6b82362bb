/*
 * Lets an admin choose one of ten display styles and a background value, both stored in the single
 * Info row whose type is 'Skin'. On first load the dropdown gets the ten display names, and
 * BindData shows the stored style and Title. Saving turns the chosen display name into its Skin
 * code with GetSkin, updates the row if one exists or inserts one if not, then rebinds. GetName
 * and GetSkin are inverse mappings over the same ten pairs.
 */
using System;
using System.Data;
using System.Collections;
using System.Web.UI;   
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace ePage.UserControls
{
	public class Add_Skin : UserControl
	{
		protected CInfo info = new CInfo(); 
		protected LinkButton LinkButton1;
		protected HtmlSelect Select1;
		protected Label MySkin;
		protected TextBox BG;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Skipping on postback keeps the user's dropdown choice and edited BG text from being
			// reset before the click handler reads them.
			if(IsPostBack) return;
			ArrayList arr = new ArrayList();
			// These strings must match GetSkin's case labels exactly, or the saved Content becomes
			// an empty string.
			arr.Add("风格1");
			arr.Add("风格2");
			arr.Add("风格3");
			arr.Add("风格4");
			arr.Add("风格5");
			arr.Add("风格6");
			arr.Add("风格7");
			arr.Add("风格8");
			arr.Add("风格9");
			arr.Add("风格10");
			Select1.DataSource = arr;
			Select1.DataBind();
			
			BindData();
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
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void BindData()
		{
			info.dbSelect = "select * from Info where type='Skin'";
			info.Select();
			// For example, Content "Skin3" shows "当前风格：风格3", and an unknown code shows only the
			// prefix.
			MySkin.Text = "当前风格："+GetName(info.Content);
		    BG.Text = info.Title;
		}
		/// <summary>
		/// Maps "Skin1" to "Skin10" to their display names; any other input, including null,
		/// returns an empty string.
		/// </summary>
		public string GetName(string str)
		{
			switch (str)
			{
				case "Skin1":
					return "风格1";
				case "Skin2":
					return "风格2";
				case "Skin3":
					return "风格3";
				case "Skin4":
					return "风格4";
				case "Skin5":
					return "风格5";
				case "Skin6":
					return "风格6";
				case "Skin7":
					return "风格7";
				case "Skin8":
					return "风格8";
				case "Skin9":
					return "风格9";
				case "Skin10":
					return "风格10";
				default:
					return "";   
					
			}

		}
		/// <summary>
		/// Inverse of GetName; an unknown name returns an empty string, which is then written as
		/// Content.
		/// </summary>
		public string GetSkin(string str)
		{
			switch (str)
			{
				case "风格1":
					return "Skin1";
				case "风格2":
					return "Skin2";
				case "风格3":
					return "Skin3";
				case "风格4":
					return "Skin4";
				case "风格5":
					return "Skin5";
				case "风格6":
					return "Skin6";
				case "风格7":
					return "Skin7";
				case "风格8":
					return "Skin8";
				case "风格9":
					return "Skin9";
				case "风格10":
					return "Skin10";
				default:
					return "";   
					
			}
		}

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			string sql="";
			string sqlAbout = "SELECT Count(id) As Total from Info where type='Skin'";
			int k = info.RecordCount(sqlAbout);
			// The count decides between update and insert, so a first save creates the row and
			// later saves change it.
			if(k > 0)    //数据存在则执行以下SQL语句
			{    
				// Single quotes in the BG text are doubled so the value stays inside its SQL
				// string literal.
				sql = "UPDATE Info SET Title='"+BG.Text.Trim().Replace("'", "''")+"',Content='"+GetSkin(Select1.Value)+"',AddTime='"+System.DateTime.Now+"' where type='Skin'";	
			}
			else        //不存在则执行插入SQL语句
			{
				// The first save stores a fixed background path as Title instead of the BG box's
				// text.
				sql = "INSERT INTO Info (Title,Content,AddTime,Type) VALUES ('images/background.gif','"+GetSkin(Select1.Value)+"','"+System.DateTime.Now+"','Skin')";	
			}
			info.SqlFunction(sql);
			// Rebinding reads the row back so the label shows the value just written.
			BindData();
		}
	}
}
