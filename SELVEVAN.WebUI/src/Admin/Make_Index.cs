/*
 * Regenerates static HTML from the admin area according to the Act query value. PageBegin runs on
 * every load, and generation only happens on the first, non-postback request. Article and Size
 * pass the ID query number to MakeArticleFile or MakeArticleClass. Index and IndexIframe both
 * rebuild the home page. The Article, IndexIframe and Size cases assume a popup: they reload the
 * opener, close the window and end the response. An unrecognised or missing Act does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin
{
    public class Make_Index : BaseAdmin
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        SELVEVAN.BLL.MakeHtml makeHtml = new SELVEVAN.BLL.MakeHtml();
        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin();
            if (IsPostBack == false)
            {
                Make();
            }
        }

        private void Make()
        {
            switch (StrHelper.GetStr(this, "Act"))
            {
                case "Article":

                    makeHtml.MakeArticleFile(StrHelper.GetNum(this, "ID"));

                    JsHelper.Alert("生成成功");
                    // Response.End stops the page at this point, so nothing after the closing
                    // script is rendered.
                    Response.Write("<script language=\"javascript\">window.opener.location.reload();window.opener=true;window.close();</script>");
                    Response.End();
                    break;
                case "Index":
                    // The wait message is shown before MakeIndex and cleared after it, bracketing
                    // the rebuild; this case leaves the page open.
                    JsHelper.PlasesWait(true, "index.htm正在生成中，请稍候......");
                    makeHtml.MakeIndex();
                    JsHelper.PlasesWait(false, "");
                    JsHelper.Alert("生成成功");
                    break;
                case "IndexIframe":
                    makeHtml.MakeIndex();
                    JsHelper.Alert("生成成功");
                    Response.Write("<script language=\"javascript\">window.opener.location.reload();window.opener=true;window.close();</script>");
                    Response.End();
                    break;
                case "Size":
                    makeHtml.MakeArticleClass(StrHelper.GetNum(this, "ID"));
                    JsHelper.Alert("生成成功");
                    Response.Write("<script language=\"javascript\">window.opener.location.reload();window.opener=true;window.close();</script>");
                    Response.End();
                    break;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
