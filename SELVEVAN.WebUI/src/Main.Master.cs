/*
 * Master page that, on first load only, sets the site logo and writes the editor, script and
 * stylesheet tags into the head literal. It builds every path from the configured install folder.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SELVEVAN.WebUI
{
    public class Main : System.Web.UI.MasterPage
    {
        protected Literal ltl_Title;
        protected Literal ltl_Head;
        protected System.Web.UI.HtmlControls.HtmlForm frm_Main;
        protected Image imgLogo;
        protected Literal ltl_Path;
        protected ContentPlaceHolder cphMain;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                imgLogo.ImageUrl = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_WebLogo;

                // Install is joined straight onto each path, so it needs a trailing slash, e.g.
                // "/" gives "/ckeditor/ckeditor.js".
                string Install = SELVEVAN.BLL.BaseGlobal.Setting().Folder_Install;
                string str = "";
                // ckeditor.js is emitted before config.js, and the browser loads these scripts in
                // that order.
                str += "<script src='" + Install + "ckeditor/ckeditor.js'></script>";
                str += "<script src='" + Install + "ckeditor/config.js'></script>";
                str += "<script src='" + Install + "Scripts/Public.js'></script>";
                str += "<script src='" + Install + "Scripts/CheckForm.js'></script>";
                str += "<link href='" + Install + "Style/Css.css' rel='stylesheet' type='text/css' />";
                str += "<link href='" + Install + "Style/Interface.css' rel='stylesheet' type='text/css' />";
                ltl_Head.Text = str;
            }
        }
    }
}
