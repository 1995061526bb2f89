/*
 * Shows an error message to a signed-in admin user. After the inherited CheckLogin call, the first
 * load reads a numeric type "t" and a message "m" from the request. It builds an HTML string
 * chosen by that type, appends fixed trailing text and puts the result in lbl_Error.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Evratia.Common;
using SELVEVAN.BLL;
using SELVEVAN.Model;

namespace SELVEVAN.WebUI.Admin
{
    public class Error : BaseAdmin
    {
        protected Label lbl_Error;

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
            if (!Page.IsPostBack)
            {
                // int.Parse throws if "t" is absent or not an integer, so every caller must supply
                // a numeric type.
                int type = int.Parse(StrHelper.GetStr(this, "t"));
                // The message is URL-decoded first and then HTML-encoded, so it can be placed
                // inside the markup built below.
                string message = Server.HtmlEncode(Server.UrlDecode(StrHelper.GetStr(this, "m")));
                string errmess = "";
                switch (type)
                {
                    case 4:
                        errmess = "非法操作！<bR>" + message + "";
                        break;
                    case 8:
                        errmess = Server.HtmlEncode(Server.UrlDecode(StrHelper.GetStr(this, "[message-key]")));
                        break;
                    case 2:
                        errmess = "参数错误！<bR>" + message + "";
                        break;
                    case 3:
                        errmess = "<strong>" + message + "</strong>";
                        break;
                    case -2:
                        errmess = "如有更新参考：<a href='http://www.vendor.example' target='_blank'>http://www.vendor.example</a><br>源代码，请到：<a href='http://source.example' target='_blank'>http://source.example</a>";
                        break;
                    case -1:
                        errmess = "无此信息<bR>" + message + "";
                        break;
                    // Any other type leaves errmess empty, so only the appended trailing text is
                    // shown.
                    default:
                        break;

                }
                if (type != 8)
                {
                    errmess += "[message-tail]";
                }
                errmess += "[message-end]";
                lbl_Error.Text = errmess;
            }
        }



    }
}
