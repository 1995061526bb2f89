/*
 * Changes the logged-in admin's password. Page_Load calls the inherited CheckLogin, and the button
 * handler hashes the old and new password boxes with EncryptHelper.MD5 and passes both hashes to
 * ChangePwd with the current EmpID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Evratia.Common;
using SELVEVAN.BLL.Accounts ;
using SELVEVAN.Model ;
using SELVEVAN.BLL ;
namespace SELVEVAN.WebUI.Admin.Accounts
{
    public class User_Pwd : BaseAdmin
    {
        protected HtmlForm form1;
        protected TextBox tbx_Password;
        protected TextBox tbx_Password1;
        protected TextBox tbx_Password2;
        protected HtmlInputSubmit btn_Password;

        SELVEVAN.BLL.Accounts.User userbll = new SELVEVAN.BLL.Accounts.User();

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
        }

        public void btn_Password_ServerClick(object sender, EventArgs e)
        {
            string Password = EncryptHelper.MD5(tbx_Password.Text);
            string Password1 = EncryptHelper.MD5(tbx_Password1.Text);

            // EmpID is converted with Convert.ToInt32. On success, an alert script that closes the
            // window is written, and Response.End stops the rest of the page. On failure, the user
            // is told to check the old password.
            if (userbll.ChangePwd(Convert.ToInt32(EmpID),Password,Password1))
            {
                Response.Write("<script language=javascript>alert('请登录后再操作!');window.close();</script>");
                Response.End(); 
                return;
            }
            else
            {
                JsHelper.Alert("修改失败！请检查您输入的旧密码！");
                return;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            btn_Password.ServerClick += new EventHandler(btn_Password_ServerClick);
        }
    }
}
