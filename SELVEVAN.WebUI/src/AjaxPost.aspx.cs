/*
 * Handles small asynchronous requests chosen by the "t" request value and writes back a single
 * count or an error message. The value is lowercased, so matching ignores case.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SELVEVAN.BLL;
using Evratia.Common;
using SELVEVAN.Model;

namespace SELVEVAN.WebUI
{
    public class AjaxPost : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack) { Make(); }
        }
        void Make()
        {
            string s = StrHelper.GetStr(this, "t").ToLower();
            switch (s)
            {
                #region 增加一次动态
                case "addhit": //文章
                    // Only channel 1 is handled. For any other channel the response stays empty.
                    if (StrHelper.GetNum(this, "ChannelID") == 1)
                    {
                        ArticleBLL bll = new ArticleBLL();
                        // The hit is recorded first and the record is then reloaded, so the
                        // written Hits already includes this visit.
                        bll.Article_Hit(StrHelper.GetNum(this, "id"));
                        ArticleModel model = bll.GetModel(StrHelper.GetNum(this, "id"));
                        Response.Write(model.Hits);
                    }
                    break;
                case "adddown": //下载/影视文件
                    UpfileBLL upfileBll = new UpfileBLL();
                    // The download record is only read here, and its DownNum is written back as
                    // loaded.
                    UpfileModel upfileModel = upfileBll.GetModel(StrHelper.GetNum(this, "id"));
                    Response.Write(upfileModel.DownNum);
                    break;
                #endregion
                #region 增加一次访问数 
                case "addaccess": //通告
                    AnnounceBLL announceBll = new AnnounceBLL();
                    // As with articles, the hit is recorded before the reload, so the returned
                    // count includes it.
                    announceBll.Hit(StrHelper.GetNum(this, "id"));
                    AnnounceModel announceModel = announceBll.GetDetail(StrHelper.GetNum(this, "id"));
                    Response.Write(announceModel.Hits);
                    break;
                #endregion
                default:
                    Response.Write("传递的参数不正确");
                    break;
            }
        }
    }
}
