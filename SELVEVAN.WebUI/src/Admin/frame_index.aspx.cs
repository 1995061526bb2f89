namespace SELVEVAN.WebUI.Admin
{
    #region Using Directives
    using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SELVEVAN.WebUI;
	#endregion
	public class Frame_Index : BaseAdmin
    {
        protected System.Web.UI.HtmlControls.HtmlHead HEAD1;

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
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
            this.Page.Header.Title = xml_WebSite_WebTitle + "  管理后台";
        }
    }
}
