/*
 * Runs the admin login page. On the first load it sets the page title, and when the AdminAuthCode
 * setting is 1 it hooks the password box's key, focus and mouse events to the client-side keyLogin
 * script. When the login image is clicked, the typed passcode is checked against the decrypted
 * CheckCode cookie. The credentials then go to userBll.Login, and the returned array decides the
 * outcome. On success the user's details are DES-encrypted into the admin cookie, the site folders
 * are created and the browser is sent to frame_index.aspx. OnInit must attach the click handler
 * before the button's event can reach btnLogin_ServerClick.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Cryptography;


using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin
{
    public class Admin_Login : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm myform;
        protected System.Web.UI.WebControls.TextBox tbxUserName;
        protected System.Web.UI.WebControls.TextBox tbxPassword;
        protected System.Web.UI.WebControls.TextBox tbxPasscode;
        protected System.Web.UI.HtmlControls.HtmlInputImage btnLogin;

        /// <summary>
        /// Replaced by the model loaded after a successful login; its Flag feeds the IsManageGroup
        /// cookie value.
        /// </summary>
        private SELVEVAN.Model.Accounts.User userModel = new SELVEVAN.Model.Accounts.User();
        private SELVEVAN.BLL.Accounts.User userBll = new SELVEVAN.BLL.Accounts.User();
        SELVEVAN.BLL.ClassBLL classBll = new SELVEVAN.BLL.ClassBLL();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.Page.Header.Title =xml_WebSite_WebTitle+ " -后台管理登录";
                // These handlers are only added on the first request, so they depend on view state
                // to persist across postbacks.
                if (ConfigHelper.GetNum("AdminAuthCode") == 1)
                {
                    tbxPassword.Attributes.Add("onkeydown", "keyLogin()");
                    tbxPassword.Attributes.Add("onfocus", "keyLogin()");
                    tbxPassword.Attributes.Add("onMouseDown", "keyLogin()");
                    tbxPassword.Attributes.Add("onkeyup", "keyLogin()");
                }

            }
        }
        private void btnLogin_ServerClick(object sender, ImageClickEventArgs e)
        {
            string[] ret;
            // Both sides go through a comparison as plain strings, so the passcode must match the
            // decrypted cookie text exactly.
            if (StrHelper.BadChar(tbxPasscode.Text.ToString()) == EncryptHelper.Decrypt(Request.Cookies["CheckCode"].Value.ToString()))
            {
                // Expiring the CheckCode cookie once it has matched forces a new passcode for the
                // next attempt.
                Response.Cookies["CheckCode"].Expires = DateTime.Now.AddDays(-1);
                string UserName = StrHelper.BadChar(tbxUserName.Text.ToString());
                // The password is filtered by BadChar and then MD5-hashed, so userBll.Login
                // receives the hash and not the plain text.
                string Password = Evratia.Common.EncryptHelper.MD5(StrHelper.BadChar(tbxPassword.Text.ToString()));
                ret = userBll.Login(UserName, Password);
                // ret[0] "0" means success, with ret[1] used as the real name and ret[2] as the
                // numeric user id; any other code writes ret[2] into the script block.
                switch (ret[0])
                {
                    case "0":
                        userModel = userBll.GetModel(Convert.ToInt32(ret[2]));
                        Response.Cookies[xml_Admin_CookiesVar].Values["UserID"] = Encrypt(ret[2]);
                        Response.Cookies[xml_Admin_CookiesVar].Values["REALNAME"] = Encrypt(ret[1]);
                        Response.Cookies[xml_Admin_CookiesVar].Values["IsManageGroup"] = Encrypt(userModel.Flag.ToString());
                        // Stores the encrypted cookie name itself inside the cookie as a further
                        // value.
                        Response.Cookies[xml_Admin_CookiesVar].Values["ssss"] = Encrypt(xml_Admin_CookiesVar);
                        // xml_Admin_CookiesTime is read as minutes, so the whole admin cookie
                        // lapses that long after login.
                        Response.Cookies[xml_Admin_CookiesVar].Expires = DateTime.Now.AddMinutes(xml_Admin_CookiesTime);
                        init_Folder();
                        Evratia.Common.JsHelper.Url("frame_index.aspx");
                        break;
                    default:
                        Response.Write("<script language=\"javascript\">");
                        Response.Write("window.opener=null;");
                        // ret[2] is emitted raw between the opener reset and window.close(), so it
                        // is run as script before the window closes.
                        Response.Write(ret[2]);
                        Response.Write("window.close();");
                        Response.Write("</script>");
                        break;
                }

            }
            else
            {
                JsHelper.Alert("验证码错误！");
            }
        }
        private void init_Folder()
        {
            FsoHelper.CreateFolder(xml_Folder_www);
            FsoHelper.CreateFolder(xml_Folder_Template);
            FsoHelper.CreateFolder(xml_Folder_html);
            FsoHelper.CreateFolder(xml_Folder_Announce);
            FsoHelper.CreateFolder(xml_Upload_Folder);
        }
        public static string Encrypt(string strText)
        {
            // Only the first 8 characters of DESKey are used; a shorter value makes Substring
            // throw.
            string sKey = ConfigHelper.GetStr("DESKey");
            byte[] Key = new byte[0];
            byte[] IV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

            try
            {
                Key = System.Text.Encoding.UTF8.GetBytes(sKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(Key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                // On any failure the exception message is returned in place of Base64 ciphertext,
                // so callers cannot tell the two apart by type.
                return ex.Message;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            btnLogin.ServerClick += new ImageClickEventHandler(btnLogin_ServerClick);
        }
    }
}
