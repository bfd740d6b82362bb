/*
 * A page that fills public display strings from the application settings and from skin data, then
 * loads user controls into PlaceHolder1 according to the mid query value. OnInit wires Page_Load,
 * which reads the settings and calls info.GetSkin. It then copies the Title and Content of info
 * into BG and Skin and finally calls BindData.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Collections;
namespace ePage
{
	/// <summary>
	/// MyPage 的摘要说明。
	/// </summary>
	public class MyPage : System.Web.UI.Page
	{
	     protected CInfo  info=new CInfo();
		 //系统名称
         public string SiteName="";
         //版权
         public string CopyRight="";
         //英文名称
         public string EnglishName="";
         //皮肤
         public string Skin="";
         //公司地址
         public string Address="";
         //电话
         public string Telephone="";
         //E_mail
         public string EMail="";  
         //背景_
         public string BG="";
         protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
  

         private void Page_Load(object sender, System.EventArgs e)
			{
				
				// 显示公司名字
				SiteName=ConfigurationSettings.AppSettings["SiteName"];
			// 获取公司英文名字
				EnglishName=ConfigurationSettings.AppSettings["EnglishName"];
			// 取得版权信息
				CopyRight=ConfigurationSettings.AppSettings["CopyRight"];
			//取得公司地址
				if(ConfigurationSettings.AppSettings["Address"]!=null)
				Address="公司地址:"+ConfigurationSettings.AppSettings["Address"];
			//取得电话
				if(ConfigurationSettings.AppSettings["Telephone"]!=null)
				Telephone="电话:"+ConfigurationSettings.AppSettings["Telephone"];
			//取得Email地址
				if(ConfigurationSettings.AppSettings["EMail"]!=null)
				EMail="邮件:"+ConfigurationSettings.AppSettings["EMail"];
			// 皮肤获取
				info.GetSkin();  
				BG=info.Title;
			//获取样式
				Skin=info.Content;
			//绑定数据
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
			public void BindData()
			{
				ArrayList Array=new ArrayList();
				int mid=0;
				
				// A value that is not a whole number makes Convert.ToInt32 throw. A missing mid
				// gives 0 and so loads the Info control.
				if(Request.QueryString["mid"]!=null)
				mid=Convert.ToInt32(Request.QueryString["mid"]);
				
					switch(mid)

				{
				case 0: Array.Add("~/UserControls/Info.ascx"); 
					
					Path=Array; 
					break;
				case 1: Array.Add("~/UserControls/ListShop.ascx"); 
					Path=Array; 
					break;
				case 2:
					Array.Add("~/UserControls/GBook.ascx");
					Path=Array; 
					break;
				case 3:
					Array.Add("~/UserControls/Order.ascx"); 
					Path=Array;
					
					break;
				case 31: Array.Add("~/UserControls/ShowShop.ascx"); 
					Path=Array; 
					break;
				case 5:
					Array.Add("~/UserControls/ListLink.ascx"); 
					Path=Array; 
					break;
				// Case 4 and any unlisted value leave Path untouched. It then returns whatever
				// list ViewState still holds from an earlier request, or null on a first request,
				// in which case nothing is loaded.
				case 4:
					break;

		}
		if(Path!=null)
		{
			for(int i=0;i<Path.Count;i++)
				{
					System.Web.UI.Control wController=base.LoadControl(Path[i].ToString());
					PlaceHolder1.Controls.Add(wController);
					// Each loaded control is followed by a literal line-break element, so mid 1
					// yields ListShop.ascx and then one break.
					PlaceHolder1.Controls.Add(new System.Web.UI.LiteralControl("<br>"));
				}
			
		}
	
		}
		public ArrayList Path
		{
			get 
			{
				// The list is kept in ViewState so it survives postbacks, which means it must stay
				// serializable; an ArrayList of strings is.
				return (ArrayList)ViewState["Path"];
			} 
			set{ViewState["Path"]=value;}
		}

		
	}
}
