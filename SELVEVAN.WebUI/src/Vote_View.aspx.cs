/*
 * Shows a single vote on the first request. It reads the numeric ID from the request and loads the
 * vote through VoteBLL; if nothing is found, it alerts and sends the user to the index. Otherwise
 * it sets the master page's navigation literal and puts the vote stylesheet link in front of the
 * PageBody content.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;

namespace SELVEVAN.WebUI
{
    public partial class VoteView : BasePage
    {
        VoteBLL bll = new VoteBLL();
        VoteModel model = new VoteModel();
        #region Page_Load
        private void Page_Load(object obj, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //基本属性
                string pagetitle = "";
                int voteID = StrHelper.GetNum(this, "ID");//获取ID
                 // Replaces the model created with the field, so a null result is possible and is
                 // checked next.
                 model = bll.GetDetail(voteID); //读取表单
                 if (model == null)
                {
                    // The return skips the navigation and stylesheet setup when no vote matches
                    // the ID.
                    JsHelper.AlertUrl("链接错误！", xml_Folder_IndexName); return;
                }
                else
                {
                    pagetitle = model.VoteTitle;
                }
                ((Literal)Master.FindControl("Literal_Nav")).Text = "当前位置：<a href=\"" + xml_Folder_Install +"\">首页</a> &gt; " + xml_WebSite_WebTitle + "";
                // The casts assume the master page has Literal controls with these ids.
                Literal LT = (Literal)Master.FindControl("PageBody");
                // Putting the link first keeps the stylesheet ahead of any content already in
                // PageBody; the path is the template folder, then the skin name, then
                // css/vote.css.
                LT.Text = "	<link href=\""+xml_Folder_Template+xml_Folder_SkinName+"css/vote.css\" rel=\"stylesheet\" type=\"text/css\" />" + LT.Text;
            }
        }
        #endregion

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Attaches Page_Load before base.OnInit runs, so it is registered before the Load event.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
