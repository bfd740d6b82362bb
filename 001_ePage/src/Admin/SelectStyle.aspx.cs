/*
 * Replaces Index.aspx in the application root with the contents of a chosen style file. Select1
 * holds a path relative to the root. okButton_Click resolves that path and accepts it only if it
 * lies inside the root. It then reads the whole file, writes it over Index.aspx in GB2312 encoding
 * and reports success with an alert.
 */
using System;
using System.Data.OleDb;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using ePage;
namespace ePage.Admin
{
	public class SelectStyle : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.LinkButton okButton;
		protected System.Web.UI.HtmlControls.HtmlSelect Select1;
		protected CConfing con=new CConfing();
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
		
			}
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
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void okButton_Click(object sender, System.EventArgs e)
		{
			string sPhysicalRoot=this.Page.Request.PhysicalApplicationPath;
			string sStyleName=Select1.Value;
			string sRoot=Path.GetFullPath(sPhysicalRoot);
			// The trailing separator makes the prefix test match whole directory names, so a root
			// ending in \site\ does not match a path under \site2\.
			if(!sRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
				sRoot+=Path.DirectorySeparatorChar;
			string sStylePath=Path.GetFullPath(sPhysicalRoot+sStyleName);
			// The method returns silently unless the resolved path is longer than the root and
			// starts with it, compared without regard to case. A path outside the root, or the
			// root itself, does nothing.
			if(sStylePath.Length<=sRoot.Length||String.Compare(sStylePath,0,sRoot,0,sRoot.Length,true)!=0)
				return;
			StreamReader sr= File.OpenText(sStylePath);
			string sContent=sr.ReadToEnd();
			sr.Close();
			string sFilePath=sPhysicalRoot+"Index.aspx";
			// FileMode.Create truncates an existing Index.aspx, so the old contents are fully
			// replaced rather than overwritten in part.
			FileStream fs=new FileStream(sFilePath,FileMode.Create,FileAccess.ReadWrite);
			StreamWriter sw=new StreamWriter(fs,System.Text.Encoding.GetEncoding("GB2312"));
			sw.Write(sContent);
			sw.Close();
			fs.Close();
			Response.Write("<script>alert('操作成功')</script>");
		}
	}
}
