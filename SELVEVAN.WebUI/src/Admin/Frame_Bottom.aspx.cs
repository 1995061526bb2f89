/*
 * The page's load handler only calls the inherited CheckLogin, with no further work.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace SELVEVAN.WebUI.Admin
{
    public class Frame_Bottom : BaseAdmin
    {
        protected HtmlHead HEAD1;

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
        }
    }
}
