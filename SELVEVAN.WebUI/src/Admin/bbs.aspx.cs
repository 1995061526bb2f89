/*
 * Admin guestbook page that lists messages a page at a time, filters them by exact IP, nickname or
 * title, and applies a chosen bulk action to checked rows. It runs inside an UpdatePanel, so
 * feedback goes through ScriptManager.RegisterClientScriptBlock. After an action the grid is
 * re-queried in place instead of being reloaded by a redirect.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Evratia.Common;
using SELVEVAN.BLL;
using SELVEVAN.Model;

namespace SELVEVAN.WebUI.Admin
{
    public class BBS : BaseAdmin
    {
        /// <summary>
        /// These fields are bound by the page framework to the markup controls that carry the same
        /// ids.
        /// </summary>
        protected HtmlHead Head1;
        protected HtmlForm Form1;
        protected ScriptManager ScriptManager1;
        protected Literal ltlTitle;
        protected RadioButtonList ddlSort;
        protected TextBox tbxKeyword;
        protected Button search1;
        protected UpdatePanel UpdatePanel1;
        protected DataGrid article_list;
        protected DropDownList ddlAction;
        protected Button btnAction;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        private readonly BBSBLL bll = new BBSBLL();

        private void Page_Load(object Sender, EventArgs E)
        {
            PageBegin("留言本管理");
            if (!this.Page.IsPostBack)
            {
                CtrlHelper.BindCtrl("类别查询", "BBS_TYPE", this.ddlAction);
                CtrlHelper.Pager(xml_BBS_PageSize, 8, this.Pager);
                Init_Data();
            }
        }

        private void Init_Data()
        {
            string strWhere = "";
            string keyword = Evratia.Common.StrHelper.BadChar(this.tbxKeyword.Text);
            int sortType = Evratia.Common.StrHelper.ToNum(this.ddlSort.SelectedValue);

            // Exact-match filters; an empty keyword or no search type lists every message.
            if (sortType != 0 && keyword != "")
            {
                switch (sortType)
                {
                    case 1:
                        // SqlEscape doubles quotes so the keyword stays inside the literal: a'b
                        // gives IP='a''b'.
                        strWhere = "IP='" + SqlEscape(keyword) + "'";
                        break;
                    case 2:
                        strWhere = "NickName='" + SqlEscape(keyword) + "'";
                        break;
                    case 3:
                        strWhere = "title='" + SqlEscape(keyword) + "'";
                        break;
                }
            }

            object[] objArr = bll.GetList(strWhere, this.Pager.CurrentPageIndex, this.Pager.PageSize);
            CtrlHelper.BindCtrl(Evratia.Common.StrHelper.ToNum(objArr[1].ToString()), (BBSModel[])objArr[0], this.article_list, this.Pager);
        }

        private static string SqlEscape(string value)
        {
            return value.Replace("'", "''");
        }

        private void search1_Click(object Sender, EventArgs E)
        {
            Init_Data();
        }

        private void Pager_PageChanged(object src, EventArgs e)
        {
            Init_Data();
        }

        protected void btnAction_Click(object sender, EventArgs e)
        {
            string action;

            IsDel();
            // Assigns and tests in one step; an empty value means no action was picked.
            if ((action = this.ddlAction.SelectedItem.Value) == "")
            {
                ScriptManager.RegisterClientScriptBlock(this.UpdatePanel1, typeof(UpdatePanel), "message", "alert('请选择操作类型！');", true);
                return;
            }

            string ids = "";
            for (int i = 0; i < this.article_list.Items.Count; i++)
            {
                // Checkbox id here is "check"; Items[i] and DataKeys[i] refer to the same row, and
                // each action runs before the next row is checked.
                if (((CheckBox)this.article_list.Items[i].FindControl("check")).Checked)
                {
                    ids += this.article_list.DataKeys[i].ToString() + ",";
                    bll.Action(action, this.article_list.DataKeys[i].ToString());
                }
            }

            if (ids != "")
            {
                ids = ids.Substring(0, ids.Length - 1);
                // Re-query so the grid inside the UpdatePanel shows the result before the alert
                // appears.
                Init_Data();
                // The message is built from the selected item's Text, so an action shown as X
                // alerts "X成功！". Every branch uses the key "message", and only one branch runs per
                // click.
                ScriptManager.RegisterClientScriptBlock(this.UpdatePanel1, typeof(UpdatePanel), "message", "alert('" + this.ddlAction.SelectedItem.Text + "成功！');", true);
            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(this.UpdatePanel1, typeof(UpdatePanel), "message", "alert('还没选择记录！')", true);
            }
        }

        /// <summary>
        /// Handlers are attached before base.OnInit raises Init, ready for the postback events
        /// raised later.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.search1.Click += new EventHandler(this.search1_Click);
            this.btnAction.Click += new EventHandler(this.btnAction_Click);
            this.Pager.PageChanged += new EventHandler(this.Pager_PageChanged);
        }
    }
}
