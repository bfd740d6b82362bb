/*
 * Builds the portal page layout from the query string. Without a p value it asks CTab for the
 * first tab and redirects to Index.aspx with that tab's TabID and Type. Otherwise, when TabID is
 * present, it loads that tab's row to fill the header and footer labels and the left cell's
 * controls. It then loads the module named by p into the Center placeholder.
 */
namespace ePage.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		BasePage 的摘要说明。
	/// </summary>
	public class BasePage : System.Web.UI.UserControl
	{
	
		protected System.Web.UI.WebControls.PlaceHolder Center;
		protected System.Web.UI.WebControls.Label head;
		protected System.Web.UI.HtmlControls.HtmlTableCell Left;
		protected System.Web.UI.WebControls.Label foot;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.QueryString["p"]==null || Request.QueryString["p"]=="")
			{
				CTab ctab =new CTab(); 
				ctab.GetFirstPath();      
				// Response.Redirect ends the response, so the else branch never runs on this
				// request.
				Response.Redirect("Index.aspx?TabID="+ctab.TabID+"&p="+ctab.Type);
			}
			else
			{
				//标题
                    if (Request.QueryString["TabID"]!=null)    
					{
						CTab ctb =new CTab();
						ctb.Select("select * FROM Tab where TabID="+int.Parse(Request.QueryString["TabID"])+"");
						head.Text =Tool.TextToHtml(ctb.TopText);
						foot.Text =Tool.TextToHtml(ctb.FootText);

						//左边
						string sWebBox=ctb.WebBox;
						if (sWebBox!=null && sWebBox!="")
						{
							Left.Visible=true;
							// Example: a WebBox of "LastNews, ,LastPic" splits into three entries.
							// The middle one trims to empty and is skipped. The others load
							// LastNews.ascx and LastPic.ascx, each followed by an <hr> separator.
							for (int i=0;i<sWebBox.Split(',').Length;i++)
							{
								string str=sWebBox.Split(',')[i].Trim();
								if (str!=null && str!="")
								{
									str=str+".ascx";
									Control myUserControl = LoadControl(str);
									Left.Controls.Add(myUserControl);
									Left.Controls.Add(new LiteralControl("<hr>"));
								}
							}
						}
					}
				//正文
				if (Request.QueryString["p"]!=null)
				{
					string path= Request.QueryString["p"]+".ascx";
					// A name rejected by Index.IsModuleName fails with the same exception text as
					// a missing .ascx file, before LoadControl is reached.
					if (!Index.IsModuleName(Request.QueryString["p"]))
						throw new ApplicationException("Failed to load " +path+".");
					try
					{
						Control myUserControl = LoadControl(path);
						Center.Controls.Add(myUserControl);
					}
					catch(System.IO.FileNotFoundException)
					{
						
						throw new ApplicationException("Failed to load " +path+".");
					}
				}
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
