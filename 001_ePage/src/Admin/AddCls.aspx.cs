/*
 * Declares an admin Web Forms page whose Load handler is empty; OnInit attaches that handler
 * before calling base.OnInit, so the page adds nothing beyond its markup.
 */
using System;
using System.Data.SqlClient;
namespace ePage.Admin
{
    public class AddCls : System.Web.UI.Page
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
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

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
