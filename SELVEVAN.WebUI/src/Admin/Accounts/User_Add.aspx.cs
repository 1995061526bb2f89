/*
 * Adds a user or edits an existing one with the same form. On the first request it fills the role
 * list, and if a nonzero "ID" arrives it loads that user into the form and stores the ID in the
 * hidden edit_id field. On any postback, Page_Load reads edit_id to choose: edits updates that
 * user, and insert creates a new one after checking the user name is not taken. Both paths
 * redirect to User.aspx on success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Data.SqlClient;
using Wuqi.Webdiyer;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin.Accounts
{
    public partial class User_Add : BaseAdmin
    {
        SELVEVAN.BLL.Accounts.User userBll = new SELVEVAN.BLL.Accounts.User();
        SELVEVAN.Model.Accounts.User userModel = new SELVEVAN.Model.Accounts.User();
        SELVEVAN.BLL.Accounts.Role roleBll = new SELVEVAN.BLL.Accounts.Role();
        /// <summary>
        /// Set only on the first request; a postback gets a new page instance, so the edit target
        /// travels in edit_id instead.
        /// </summary>
        public int UserID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin();
            if (!this.Page.IsPostBack)
            {
                // Binding happens only on the first request; on postback the list and its
                // selection come back from view state.
                CtrlHelper.BindCtrl("RoleID", "RoleName", roleBll.GetList(), ddl_Role);

                // Zero means add mode.
                if (StrHelper.GetNum(this.Page, "ID") != 0)
                {
                    UserID = StrHelper.GetNum(this.Page, "ID");
                    edit(StrHelper.GetNum(this.Page, "ID"));
                    this.hbtn_add.Value = "修 改";
                    // The user name cannot change during an edit, and edits never sets UserName on
                    // the model it sends.
                    htbx_UserName.Disabled = true;
                    // Skips the required-field validators, so an edit can be submitted with a
                    // blank password.
                    hbtn_add.CausesValidation = false;
                }
            }
            else
            {
                if (StrHelper.ToNum(edit_id.Value) != 0)
                {
                    edits(StrHelper.ToNum(edit_id.Value));
                }
                else
                {
                    insert();
                }
            }
        }

        protected void insert()
        {
            // A duplicate name shows an alert and returns without redirecting, leaving the form as
            // posted.
            if (userBll.Exists(htbx_UserName.Value))
            {
                JsHelper.Alert("用户已存在！");
                return;
            }
            // This local model shadows the userModel field.
            SELVEVAN.Model.Accounts.User userModel = new SELVEVAN.Model.Accounts.User();
            userModel.UserName = htbx_UserName.Value;
            userModel.Password = EncryptHelper.MD5(htbx_Password.Value);
            userModel.Nickname = htbx_Nickname.Value;
            userModel.Locked = CtrlHelper.TF(Locked);
            userModel.OnlyLogin = 0;
            userModel.Flag = CtrlHelper.TF(Flag);
            // If the role list is empty, SelectedItem is null and reading Value throws.
            userModel.RoleID = StrHelper.ToNum(ddl_Role.SelectedItem.Value);
            userBll.Insert(userModel);

            Response.Redirect("User.aspx");
        }

        protected void edit(int ID)
        {
            userModel = userBll.GetModel(ID);
            // An unknown ID leaves the form empty and edit_id unset, so the next postback goes to
            // insert.
            if (userModel == null)
            {
                return;
            }
            // A role missing from the list makes FindByValue return null, and IndexOf then gives
            // -1.
            ddl_Role.SelectedIndex = ddl_Role.Items.IndexOf(ddl_Role.Items.FindByValue(userModel.RoleID.ToString()));
            htbx_UserName.Value = userModel.UserName.ToString();
            htbx_Nickname.Value = userModel.Nickname.ToString();
            Locked.Checked = CtrlHelper.TF(userModel.Locked.ToString());
            Flag.Checked = CtrlHelper.TF(userModel.Flag.ToString());
            // This hidden value routes the next postback to edits.
            edit_id.Value = ID.ToString();
        }

        protected void edits(int ID)
        {
            // Only the fields set below go to Update.
            SELVEVAN.Model.Accounts.User userModel = new SELVEVAN.Model.Accounts.User();
            if (htbx_Password.Value.Trim() != "")
            {
                userModel.Password = EncryptHelper.MD5(htbx_Password.Value);
            }
            else
            {
                // A blank password field is sent as an empty string, not hashed.
                userModel.Password = "";
            }

            userModel.Nickname = htbx_Nickname.Value;
            userModel.Locked = CtrlHelper.TF(Locked);
            userModel.OnlyLogin = 0;
            userModel.Flag = CtrlHelper.TF(Flag);
            userModel.RoleID = StrHelper.ToNum(ddl_Role.SelectedItem.Value);
            userModel.UserID = ID;
            userBll.Update(userModel);
            Response.Redirect("User.aspx");
        }


        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
