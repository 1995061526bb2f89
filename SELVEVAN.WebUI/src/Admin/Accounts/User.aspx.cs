/*
 * Lists user accounts in a paged grid with a username search, and deletes a user from a grid row.
 * Page_Load sets up the pager and binds once; searching, paging and deleting all call Bindgrid
 * again. Bindgrid rebuilds the SQL filter from the search box and the pager's current page and
 * size on every call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SELVEVAN.BLL.Accounts;
using SELVEVAN.Model.Accounts;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin.Accounts
{
    public class User : BaseAdmin
    {
        protected HtmlForm frm_User;
        protected TextBox key;
        protected Button btn_Search;
        protected DataGrid dgd_User;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        SELVEVAN.BLL.Accounts.User bllUser = new SELVEVAN.BLL.Accounts.User();
        SELVEVAN.BLL.Accounts.Role bllRole = new SELVEVAN.BLL.Accounts.Role();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            PageBegin();
            if (!IsPostBack)
            {
                CtrlHelper.Pager(10, 10, Pager);
                Bindgrid();
            }
        }
        public void Bindgrid()
        {
            // The base filter joins each user to its role, and any later condition is appended
            // with " and ".
            string sql = "AC_User.RoleID=Acc_Role.RoleID";
            if (key.Text != "")
            {
                string str = key.Text;
                // Single quotes are doubled so the text stays inside the SQL string literal, e.g.
                // O'Neil becomes O''Neil in like '%O''Neil%'.
                sql += " and UserName like '%" + str.Replace("'", "''") + "%'";
            }
            object[] rss = bllUser.GetList(sql, Pager.CurrentPageIndex, Pager.PageSize);
            // rss[0] holds the page of User models and rss[1] holds the total row count, which the
            // pager needs.
            CtrlHelper.BindCtrl(StrHelper.ToNum(rss[1].ToString()), (SELVEVAN.Model.Accounts.User[])rss[0], dgd_User, Pager);
        }
        public void DataGrid_delete(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The row's ItemIndex selects its key from DataKeys, and the grid is rebound
            // afterwards so the deleted row disappears.
            bllUser.Del(System.Convert.ToInt32(dgd_User.DataKeys[e.Item.ItemIndex]));
            Bindgrid();
        }
        public void DataGrid_ItemCreated(object sender, DataGridItemEventArgs e) //删除“单元格”确认信息
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Cell 11 must hold the delete LinkButton as its first control, or this cast
                // throws for every data row.
                LinkButton obj = (LinkButton)e.Item.Cells[11].Controls[0];
                obj.Attributes["onclick"] = "return confirm(\"确定要删除本条记录吗?此操作不可恢复!!!\");"; //确认信息
            }
        }
        private void Pager_PageChanged(object src, System.EventArgs e)
        {
            Bindgrid();
        }
        protected void btn_Search_Click(object sender, EventArgs e)
        {
            Bindgrid();
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            Pager.PageChanged += new System.EventHandler(Pager_PageChanged);
        }
        #endregion
    }
}
