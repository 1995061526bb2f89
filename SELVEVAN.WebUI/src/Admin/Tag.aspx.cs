/*
 * Admin page whose load handler only calls the inherited CheckLogin: once on every request, and a
 * second time on the first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SELVEVAN.BLL;
namespace SELVEVAN.WebUI.Admin
{
    public class Tag : BaseAdmin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
            if (!Page.IsPostBack)
            {
                CheckLogin();
            }
        }
    }
}
