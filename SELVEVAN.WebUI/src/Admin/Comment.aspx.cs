/*
 * Admin page that lists comments a page at a time and applies a chosen bulk action to the checked
 * rows. Search, paging and grid commands all re-run Init_Data, which rebuilds the filter from the
 * search box on every call. btnAction_Click passes each checked row's key to the business layer,
 * then alerts and redirects back to this page, which reloads the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Evratia.Common;
using SELVEVAN.Model;
using SELVEVAN.BLL;

namespace SELVEVAN.WebUI.Admin
{
    /// <summary>
    /// 留言管理页面程序
    /// @文件名：Comment.aspx.cs
    /// </summary>
    public partial class Comment : BaseAdmin
    {
        private CommentBLL bll = new CommentBLL();

        private void Page_Load(object Sender, System.EventArgs E)
        {

            PageBegin("CommentFist");
            if (!this.IsPostBack)
            {
                CtrlHelper.BindCtrl("CommentEvent", "act", ddlAction);
                CtrlHelper.Pager(xml_BBS_PageSize, 10, Pager);
                Init_Data();
            }

        }

        private void Init_Data()
        {
            string strWhere = "";
            string keyword = StrHelper.BadChar(tbxKeyword.Text);
            int sort = StrHelper.ToNum(ddlSort.SelectedValue);
            // A filter applies only when a search type is chosen and the keyword is non-empty;
            // otherwise strWhere stays empty and every comment is listed.
            if (sort != 0 && keyword != "")
            {
                switch (sort)
                {
                    case 1:
                        // Quotes are doubled so the keyword stays inside the SQL literal: a'b
                        // becomes Content like '%a''b%'.
                        strWhere = "Content like '%" + keyword.Replace("'", "''") + "%'";
                        break;
                    case 2:
                        // ToNum makes the clause hold only a number, so keyword 15 gives id=15.
                        strWhere = "id=" + StrHelper.ToNum(keyword);
                        break;
                    case 3:
                        strWhere = "InfoID=" + StrHelper.ToNum(keyword);
                        break;
                }
            }

            // obj[0] holds the page of CommentModel rows and obj[1] the record count, both passed
            // to BindCtrl with the pager.
            object[] obj = bll.GetList(strWhere, Pager.CurrentPageIndex, Pager.PageSize);

            CtrlHelper.BindCtrl(StrHelper.ToNum(obj[1].ToString()), (CommentModel[])obj[0], article_list, Pager);

        }

        private void search1_Click(object Sender, System.EventArgs E)
        {
            Init_Data();
        }

        private void Pager_PageChanged(object src, System.EventArgs e)
        {
            Init_Data();
        }

        private void article_list_ItemCommand(object Sender, DataGridCommandEventArgs E)
        {
            Init_Data();
        }

        protected void btnAction_Click(object sender, EventArgs e)
        {
            IsDel();
            string act = ddlAction.SelectedItem.Value;
            if (act == "")
            {
                JsHelper.AlertUrl("请选择要执行的操作!", "Comment.aspx");
                return;
            }
            string strid = "";
            for (int i = 0; i < article_list.Items.Count; i++)
            {
                // Items and DataKeys share indexes, so row i's checkbox matches key i; the
                // "idList" id must match the grid template.
                if (((CheckBox)article_list.Items[i].FindControl("idList")).Checked)
                {
                    strid = strid + article_list.DataKeys[i].ToString() + ",";
                    // Each action runs immediately, one call per checked row, so a failure
                    // part-way leaves earlier rows already changed.
                    bll.Action(act, article_list.DataKeys[i].ToString());
                }
            }
            if (strid == "")
            {
                JsHelper.AlertUrl("未选择文章项目，请选择后再提交!", "Comment.aspx");
                return;
            }
            strid = strid.Substring(0, strid.Length - 1);

            JsHelper.AlertUrl("操作成功!", "Comment.aspx");
        }

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// Handlers are attached before base.OnInit raises Init, so they are in place for the
        /// postback events raised later.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
            this.search1.Click += new System.EventHandler(this.search1_Click);
            this.Pager.PageChanged += new System.EventHandler(this.Pager_PageChanged);
            this.article_list.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.article_list_ItemCommand);
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
        }

        #endregion
    }
}
