namespace SELVEVAN.WebUI.Admin.Accounts
{
    public partial class User_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden edit_id;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit hbtn_add;
        protected global::System.Web.UI.HtmlControls.HtmlInputText htbx_UserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword htbx_Password;
        protected global::System.Web.UI.HtmlControls.HtmlInputText htbx_Nickname;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox Locked;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox Flag;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Role;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_UserName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_Password;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_Nickname;
        protected global::System.Web.UI.WebControls.ValidationSummary vs_AddFunc;
    }
}
