/*
 * Public error page. On first load only, it fills the master page's ltrTitle and ltrPosition
 * literals. The title and a breadcrumb link to the install folder are built from inherited xml_
 * settings.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Evratia.Common;
using SELVEVAN.Model;
using System.Data.SqlClient;
using SELVEVAN.BLL;

namespace SELVEVAN.WebUI
{
    public class Error : BasePage
    {
        protected void Page_Load(object Sender, EventArgs E)
        {
            if (!Page.IsPostBack)
            {
                (Master.FindControl("ltrTitle") as Literal).Text = "出错页面" + xml_WebSite_WebTitle + "";
                (Master.FindControl("ltrPosition") as Literal).Text = "<a href=\"" + xml_Folder_Install + "\">" + xml_WebSite_WebTitle + "</a> -> 出错页面";
            }
        }

    }
}
