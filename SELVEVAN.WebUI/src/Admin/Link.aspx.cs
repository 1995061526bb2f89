/*
 * Admin page that lists friendly links in a paged DataGrid. It filters them by name and applies
 * delete, hide or show to the ticked rows. Bindgrid builds a LIKE filter from the search box and
 * asks LinkBLL.GetList for one page. It then binds the returned rows and total count to the grid
 * and the AspNetPager, and search, paging and deletion all call it. Bindgrid reads key.Text itself
 * rather than its parameters, and the sql field passed to it stays empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;
using Wuqi.Webdiyer;

namespace SELVEVAN.WebUI.Admin
{
    /// <summary>
    /// 后台友情链接类
    /// </summary>
    public class Link : BaseAdmin
    {
        protected System.Web.UI.WebControls.Literal ltlTitle;
        protected System.Web.UI.WebControls.TextBox key;
        protected System.Web.UI.WebControls.Button search1;
        protected System.Web.UI.WebControls.DataGrid Dgd_friendlink;
        protected System.Web.UI.WebControls.RadioButtonList rblAction;
        protected System.Web.UI.WebControls.Button btnAction;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        /// <summary>
        /// One BLL instance per page object, so a new one is created for each request.
        /// </summary>
        LinkBLL linkBll = new LinkBLL();
        string sql = "";
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.PageBegin("其他列表");

            // The pager setup, the action list and the first binding happen only on the first
            // load.
            if (!Page.IsPostBack)
            {
                CtrlHelper.Pager(10, 8, Pager);
                string sText = "删除,隐藏,不隐藏";
                // The value list and the text list each have three entries, in the same order.
                string sValue = "Del,Unpass,pass";
                CtrlHelper.BindCtrl(sValue, sText, rblAction);
                Bindgrid("", key.Text);
            }
        }
        #region 事件处理
        protected void DataGrid_delete(object sender, DataGridCommandEventArgs e)
        {
            this.IsDel();
            // The row's data key is read as a number and passed to LinkBLL.Del, and the grid is
            // then rebound at the current page.
            linkBll.Del(StrHelper.ToNum(Dgd_friendlink.DataKeys[e.Item.ItemIndex].ToString()));
            Bindgrid(sql, key.Text);
        }
        private void Dgd_friendlink_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "delete")
            {
                // Here a delete command only rebinds the grid.
                Bindgrid(sql, key.Text);
            }
        }
        #endregion
        #region 数据库访问
        private void Bindgrid(string strAction, string SiteName)
        {
            string str = "";
            if (key.Text != "")
            {
                // Single quotes are doubled so the text stays inside the SQL literal; for example,
                // it's becomes name like '%it''s%'.
                str += "name like '%" + key.Text.Replace("'", "''") + "%'";
            }

            // GetList takes the filter, the pager's current index and the page size, and returns
            // an array whose item 0 is the LinkModel[] and item 1 the total count.
            object[] objArr = linkBll.GetList(str, Pager.CurrentPageIndex, Pager.PageSize);
            
            // The rows fill the grid, and the total count goes with them to the pager.
            CtrlHelper.BindCtrl(StrHelper.ToNum(objArr[1].ToString()), (LinkModel[])objArr[0], Dgd_friendlink, Pager);
        }
        protected void btnAction_Click(object sender, EventArgs e)
        {
        	this.IsDel();
            // With no action chosen, the loop is skipped and Link.aspx is reloaded.
            string o_ActionType = CtrlHelper.GetCtrlSelValue(rblAction);
            string str = "";
            if (!ValidateHelper.IsBlank(o_ActionType))
            {
                for (int i = 0; i < Dgd_friendlink.Items.Count; i++)
                {
                    CheckBox o_CheckBox = ((CheckBox)Dgd_friendlink.Items[i].FindControl("check"));
                    if (o_CheckBox.Checked == true)
                    {
                        // str collects the ticked keys only to tell whether anything was ticked.
                        str += Dgd_friendlink.DataKeys[i].ToString() + ",";
                        // The action runs row by row as each ticked box is found, with one
                        // LinkBLL.Action call per row.
                        linkBll.Action(o_ActionType, Dgd_friendlink.DataKeys[i].ToString());
                    }
                }
                if (str != "")
                {
                    // The message is chosen by whether any row was ticked.
                    JsHelper.AlertUrl("操作成功！");
                }
                else
                    JsHelper.AlertUrl("请选中要操作的项！");
            }
            else
            {
                Response.Redirect("Link.aspx");
            }
        }
        private void Dgd_friendlink_ItemDataBound(Object Sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
        }
        #endregion
        private void Pager_PageChanged(object src, EventArgs e)
        {
            // A page change rebinds using the pager's current index and the search box text.
            Bindgrid(sql, key.Text);
        }
        protected void search1_Click(object sender, EventArgs e)
        {
            // A search rebinds at the pager's current index; the page index is not reset here.
            Bindgrid(sql, key.Text);
        }
        private void Dgd_friendlink_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            { }
        }

        public string GetLinkType(int TypeID)
        {
            // Only a TypeID of 1 is a text link; every other value, 0 included, shows as a logo
            // link.
            if (TypeID == 1)
            {
                return "文字链接";
            }
            else
            {
                return "LOGO链接";
            }
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // The handlers are attached before base.OnInit runs.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            this.Dgd_friendlink.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.Dgd_friendlink_ItemDataBound);
            this.Pager.PageChanged += new System.EventHandler(this.Pager_PageChanged);
            this.Dgd_friendlink.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Dgd_friendlink_ItemCommand);
            this.Dgd_friendlink.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.Dgd_friendlink_ItemCreated);
        }
        #endregion
    }
}
