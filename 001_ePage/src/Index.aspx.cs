/*
 * Renders a tab page from query-string values. With no module name in p, Page_Load asks CTab for
 * the first tab and redirects back with TabID and p filled in. Otherwise BindData fills the header
 * and footer from the tab row and stacks the tab's side-box controls in the left cell. It then
 * loads the module control that p names into the center placeholder, after IsModuleName checks the
 * name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace ePage
{
    public class Index : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label head;
        protected System.Web.UI.WebControls.PlaceHolder Center;
        protected System.Web.UI.WebControls.Label foot;
        protected System.Web.UI.HtmlControls.HtmlTableCell Left;
        
        private void Page_Load(object sender, System.EventArgs e)
        {
            // An empty p counts as absent, so the redirect also runs for Index.aspx?p=.
            if(Request.QueryString["p"]!=null && Request.QueryString["p"]!="")   //if have a selected module
                  BindData();
            else
            {
                CTab ctab = new CTab();
                ctab.GetFirstPath();
                // Response.Redirect without a second argument ends the response here, so nothing
                // after it runs for this request.
                Response.Redirect("Index.aspx?TabID=" + ctab.TabID + "&p=" + ctab.Type);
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
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
        //conver Page
        public void BindData()
        {
            if (Request.QueryString["TabID"] != null)
            {
                CTab ctab = new CTab();
                // int.Parse throws FormatException on a non-numeric TabID, so only an integer is
                // placed in the SQL text.
                ctab.Select("select * FROM Tab where TabID=" + int.Parse(Request.QueryString["TabID"]) + "");
                head.Text = Tool.TextToHtml(ctab.TopText);
                foot.Text = Tool.TextToHtml(ctab.FootText);
                string strWebCls = ctab.WebBox;
                
                if (strWebCls != null && strWebCls != "")
                {
                    Left.Visible = true;
                    // WebBox is a comma-separated list of control names; for "Menu, ,News" the
                    // loop loads Menu.ascx and News.ascx, each followed by a line break, and skips
                    // the blank middle entry after Trim.
                    for (int i = 0; i < strWebCls.Split(',').Length; i++)
                    {
                        string temp = strWebCls.Split(',')[i].Trim();
                        if (temp != null && temp != "")
                        {
                            temp = "~/UserControls/" + temp + ".ascx";
                            Control ctl = LoadControl(temp);
                            Left.Controls.Add(ctl);
                            Left.Controls.Add(new LiteralControl("<br>"));
                        }
                    }
                }
            }
            if(Request.QueryString["p"]!=null)
            {
                string ctrlName = "~/UserControls/" + Request.QueryString["p"] + ".ascx";
                // The name is checked before it becomes a control path, and a rejected name raises
                // the same error as a missing file.
                if (!IsModuleName(Request.QueryString["p"]))
                    throw new ApplicationException("Failed to load " + ctrlName + ".");
                try
                {
                    Control ctrl = LoadControl(ctrlName);
                    Center.Controls.Add(ctrl);
                }
                catch(System.IO.FileNotFoundException)
                {
                    throw new ApplicationException("Failed to load " + ctrlName + ".");
                }
            }
        }

        internal static bool IsModuleName(string name)
        {
            // For example, news/list passes, while ../x fails on its .. segment, a//b on its empty
            // segment and C:x on the colon.
            if (name == null || name == "" || name.IndexOf('\\') >= 0 || name.IndexOf(':') >= 0 || name.IndexOf('~') >= 0)
                return false;
            foreach (string segment in name.Split('/'))
            {
                if (segment == "" || segment == "." || segment == "..")
                    return false;
            }
            return true;
        }
    }
}
