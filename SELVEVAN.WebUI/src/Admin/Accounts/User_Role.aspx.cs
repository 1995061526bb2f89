/*
 * Lets an admin view and change the roles of the user whose ID comes from the "uid" query value.
 * Page_Load reads that ID on every request, and BindData fills the name label, the list of all
 * roles and the grid of the user's current roles. Adding and deleting both go through
 * bll_user.AddUserRole: the add button passes 1 for each selected role and the grid's delete
 * command passes 0. After either change the page rebinds so it shows the new state.
 */
using System;
using Evratia.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace SELVEVAN.WebUI.Admin.Accounts
{
    public partial class User_Role : BaseAdmin
    {
       

        SELVEVAN.BLL.Accounts.Role bll_role = new SELVEVAN.BLL.Accounts.Role();
        SELVEVAN.BLL.Accounts.Func bll_func = new SELVEVAN.BLL.Accounts.Func();
        SELVEVAN.BLL.Accounts.User bll_user = new SELVEVAN.BLL.Accounts.User();
        SELVEVAN.Model.Accounts.User model_user = new SELVEVAN.Model.Accounts.User();

        #region 绑定
        /// <summary>
        /// Fields do not survive between requests, so this is filled again on every request and
        /// stays 0 until Page_Load runs.
        /// </summary>
        public int UserID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin();
            // This is read before the postback check because ASP.NET runs Page_Load before control
            // events, so the add and delete handlers see the ID.
            UserID = StrHelper.GetNum(this, "uid");
            if (!Page.IsPostBack)
            {
                BindData();
            }
        }
        private void BindData()
        {
            model_user = bll_user.GetModel(UserID);
            if (model_user != null)
            {
                // Encoding makes the stored name show as text instead of being parsed as markup.
                lbl_UserName.Text = HttpUtility.HtmlEncode(model_user.UserName);
            }
            CtrlHelper.BindCtrl("RoleID", "RoleName", bll_role.GetList(), ddl_Role);
            CtrlHelper.BindCtrl(bll_role.Accounts_Get(UserID, "1"), dgd_UserRole);
        } 
        #endregion

        /// <summary>
        ///行按钮功能
        /// </summary>
        private void dgd_UserRole_ItemCommand(object sender, DataGridCommandEventArgs e)
        {
            #region 删除按钮
            // The grid's DataKeys hold each row's role ID, looked up by the clicked row's index.
            if (e.CommandName == "Delete")
            {
                //把该行权限取出
                int Role_ID = (int)dgd_UserRole.DataKeys[e.Item.ItemIndex];
                //执行SQL
                bll_user.AddUserRole(UserID, Role_ID, 0);
                JsHelper.Alert("删除成功");
                // Rebinding makes the grid drop the removed role.
                BindData();
            } 
            #endregion
            #region 修改按钮
            if (e.CommandName == "Edit")
            {
                //把该行权限取出
                int Role_ID = (int)dgd_UserRole.DataKeys[e.Item.ItemIndex];
                Response.Redirect("User_Role.aspx?uid=" + UserID,true);
            }
            #endregion
        }
        /// <summary>
        /// 行绑定,函数
        /// </summary>
        private void dgd_UserRole_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only item and alternating rows get the confirm script, so header and footer rows are
            // never searched for btnDel.
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
            {
                return;
            }

            ((ImageButton)e.Item.FindControl("btnDel")).Attributes.Add("onclick", "return confirm('删除确认?');");
            
        }


        /// <summary>
        /// SelectedIndex is below 0 only when nothing is chosen; when several roles are selected,
        /// the loop adds each one in list order.
        /// </summary>
        protected void btn_RoleAdd_Click(object sender, EventArgs e)
        {
            //必须选择
            if (ddl_Role.SelectedIndex < 0)
            {
                JsHelper.Alert("请选择权限");
                return;
            }
            for (int i = 0; i < ddl_Role.Items.Count ; i++)
            {   
                if (!ddl_Role.Items[i].Selected) continue;
                //根据单项值执行
                bll_user.AddUserRole(UserID, int.Parse(ddl_Role.Items[i].Value), 1);
            }
            BindData();
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dgd_UserRole.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgd_UserRole_ItemCommand);
            this.dgd_UserRole.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgd_UserRole_ItemDataBound);

        }
       
        #endregion
    }
}
