/*
 * Logs the admin out by expiring the admin cookie, then sends the browser's top-level window to
 * Admin_Login.aspx. The "action" request value only chooses how the script does the redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin
{
    public class Admin_Logout : BasePage
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Setting Expires to the current time makes the browser drop the admin cookie.
                Response.Cookies[xml_Admin_CookiesVar].Expires = System.DateTime.Now;
                string Action = StrHelper.GetStr(this, "action");
                // With action=login, top.location is replaced. Otherwise window.open targets _top.
                // Either way the response ends right after the script.
                if (Action == "login")
                {
                    Response.Write("<script>top.location.href='Admin_Login.aspx';</script>");
                    Response.End();
                    return;
                }
                else
                {
                    Response.Write("<script>window.open('Admin_Login.aspx','_top');</script>");
                    Response.End();
                    return;
                }
            }        
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    

        }
        #endregion
    }
}
