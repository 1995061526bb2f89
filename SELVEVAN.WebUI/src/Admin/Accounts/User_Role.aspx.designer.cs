namespace SELVEVAN.WebUI.Admin.Accounts
{
    public partial class User_Role
    {
        protected System.Web.UI.WebControls.Label lbl_UserName;
        protected System.Web.UI.WebControls.ListBox ddl_Role;
        protected System.Web.UI.WebControls.Button btn_RoleAdd;
        protected System.Web.UI.WebControls.DataGrid dgd_UserRole;
    }
}
