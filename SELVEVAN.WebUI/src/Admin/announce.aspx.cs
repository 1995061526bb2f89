/*
 * Admin page that lists announcements in a paged grid, filters them by a chosen field matching a
 * typed keyword, and deletes rows or applies a batch action to checked rows. The first visit, a
 * search, a page change and a single delete all call Init_Data, which builds a WHERE fragment and
 * rebinds the grid and pager from the BLL result. Handlers are attached in InitializeComponent
 * during OnInit, before base.OnInit, so they are in place when postback events fire.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Evratia.Common;
using SELVEVAN.BLL;
using SELVEVAN.Model;

namespace SELVEVAN.WebUI.Admin
{
    public class Announce : BaseAdmin
    {
        private readonly AnnounceBLL bll = new AnnounceBLL();

        protected RadioButtonList ddlSort;
        protected TextBox key;
        protected Button search1;
        protected DataGrid dgd_note;
        protected DropDownList rblAction;
        protected Button btnAction;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        private void Page_Load(object Sender, EventArgs E)
        {
            PageBegin("公告管理");

            // On postback the grid and pager keep their state, so rebinding here would recreate
            // the grid items before the click handlers read the checkboxes.
            if (this.Page.IsPostBack)
            {
                return;
            }

            CtrlHelper.Pager(10, 8, this.Pager);
            CtrlHelper.SetCtrl("", "审核,取消审核,批量删除", "已核准,未核准,批量删除", this.rblAction);
            this.Init_Data();
        }

        private void Init_Data()
        {
            string strWhere = "";
            string keyword = this.key.Text;
            string field = Evratia.Common.StrHelper.BadChar(this.ddlSort.SelectedValue);

            if (field != "" && keyword != "")
            {
                // Single quotes in the keyword are doubled so it stays inside the string literal,
                // e.g. field Title and keyword O'Neil give " Title='O''Neil'".
                strWhere = strWhere + " " + field + "='" + SqlEscape(keyword) + "'";
            }
            // Element 0 is the AnnounceModel array for the requested page and element 1 a number
            // parsed with ToNum and passed to BindCtrl with the pager.
            object[] objArr = this.bll.GetList(strWhere, this.Pager.CurrentPageIndex, this.Pager.PageSize);
            CtrlHelper.BindCtrl(Evratia.Common.StrHelper.ToNum(objArr[1].ToString()), (AnnounceModel[])objArr[0], this.dgd_note, this.Pager);
        }

        private static string SqlEscape(string value)
        {
            return value.Replace("'", "''");
        }

        private void search1_Click(object Sender, EventArgs E)
        {
            this.Init_Data();
        }

        private void Pager_PageChanged(object src, EventArgs e)
        {
            this.Init_Data();
        }

        private void dgd_note_ItemCommand(object sender, DataGridCommandEventArgs e)
        {
            // The cast requires the grid's key values to be ints.
            int ID = (int)this.dgd_note.DataKeys[e.Item.ItemIndex];
            if (e.CommandName == "del")
            {
                IsDel();
                bll.Del(ID);
                // Rebinding after the delete removes the deleted row from the grid.
                Init_Data();
            }
        }

        protected void btnAction_Click(object sender, EventArgs e)
        {
            IsDel();
            string action = this.rblAction.SelectedItem.Value;
            string ids = "";
            if (action == "")
            {
                // Response.Redirect ends the request here by default, so the loop below does not
                // run for an empty action.
                Response.Redirect("Error.aspx?t=2&m=" + Server.UrlEncode("announce.aspx"));
            }
            for (int i = 0; i < this.dgd_note.Items.Count; i++)
            {
                if (((CheckBox)this.dgd_note.Items[i].FindControl("check")).Checked)
                {
                    ids += this.dgd_note.DataKeys[i].ToString() + ",";
                }
            }
            if (ids != "")
            {
                // Drops the trailing comma, so checked keys 3 and 7 give "3,7".
                ids = ids.Substring(0, ids.Length - 1);
                bll.Action(action, ids);
                JsHelper.AlertUrl(action + "成功", "announce.aspx");
                return;
            }
            // Reached when no row is checked.
            Response.Redirect("Error.aspx?t=2&m=" + Server.UrlEncode("announce.aspx"));
        }

        private void dgd_note_ItemCreated(object Sender, DataGridItemEventArgs E)
        {
            if ((E.Item.ItemType != ListItemType.Item) && (E.Item.ItemType != ListItemType.AlternatingItem) && (E.Item.ItemType != ListItemType.EditItem))
                return;
            // The delete LinkButton must stay the first control of the seventh cell; a false
            // result from confirm cancels its postback.
            TableCell cell1 = E.Item.Cells[6];
            LinkButton lb = (LinkButton)cell1.Controls[0];
            lb.Attributes.Add("onclick", "return confirm('您确定删除吗?');");
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.dgd_note.ItemCommand += new DataGridCommandEventHandler(this.dgd_note_ItemCommand);
            this.btnAction.Click += new EventHandler(this.btnAction_Click);
            this.Pager.PageChanged += new EventHandler(this.Pager_PageChanged);
            this.search1.Click += new EventHandler(this.search1_Click);
            this.dgd_note.ItemCreated += new DataGridItemEventHandler(this.dgd_note_ItemCreated);
        }
    }
}
