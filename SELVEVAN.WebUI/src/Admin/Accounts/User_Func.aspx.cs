/*
 * Displays the function rights of the role assigned to the signed-in user, taking the user ID from
 * EmpID and a management-group flag from the admin cookie. On the first request it loads that
 * user, binds the role's functions into the grid, and sets each row's boxes. For members of the
 * management group (flag 1) every box is checked, while other users see boxes checked up to each
 * row's hiIndex. The file has no handler that writes changes back.
 */
using System;
using System.Web.UI.WebControls;
using Evratia.Common;
using SELVEVAN.BLL.Accounts;
using SELVEVAN.Model.Accounts;

namespace SELVEVAN.WebUI.Admin.Accounts
{
    public class User_Func : BaseAdmin
    {
        protected DataGrid dgd_RoleFunc;
        BLL.Accounts.User bll = new BLL.Accounts.User();
        public int UserID; 
        Model.Accounts.User model = new Model.Accounts.User();
        BLL.Accounts.Role bllRole = new BLL.Accounts.Role();
        
        #region 初始化控件
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
        #endregion
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
            // Convert.ToInt32 turns null into 0, so a missing value takes the non-manager path;
            // non-numeric text throws.
            EmpFlag = Convert.ToInt32(GetCookies(xml_Admin_CookiesVar, "IsManageGroup", true));
            // UserID comes from the login, not from the query string.
            UserID = Convert.ToInt32(this.EmpID);
            if (!Page.IsPostBack)
            {
                model = bll.GetModel(UserID);
                if (model != null)
                {
                    // Written before the page renders, so the script lands ahead of the page's
                    // HTML.
                    Response.Write("<script>alert('功能权限加载...');</script>");
                    BindFuncData(model.RoleID);
                }
            }
        }

        private void BindFuncData(int RoleID)
        {
            CtrlHelper.BindCtrl(bllRole.Accounts_Get(RoleID, "Role"), dgd_RoleFunc);//绑定不可操作项

            SetCheckListInfo();
        }
        #region checklist 90度调换
        public void SetCheckListInfo()
        {
            int i, j;
            // A non-manager's row with hiIndex 1 and four boxes shows boxes 0 and 1 checked.
            if (EmpFlag != 1)
            {
                for (i = 0; i < dgd_RoleFunc.Items.Count; i++)
                {
                    int rightFlag = int.Parse(((Label)dgd_RoleFunc.Items[i].FindControl("hiIndex")).Text);
                    for (j = 0; j < ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items.Count; j++)
                    {
                        if (j > rightFlag)
                        {
                            ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items[j].Selected = false;
                        }
                        else
                        {
                            ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items[j].Selected = true;
                        }
                    }
                }
            }
            else
            {
                // Managers get every box in every row checked, whatever hiIndex holds.
                for (i = 0; i < dgd_RoleFunc.Items.Count; i++)
                {
                    int rightFlag = int.Parse(((Label)dgd_RoleFunc.Items[i].FindControl("hiIndex")).Text);
                    for (j = 0; j < ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items.Count; j++)
                    {
                        ((CheckBoxList)dgd_RoleFunc.Items[i].FindControl("CheckGrp")).Items[j].Selected = true;
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
