/*
 * Base class for admin pages that reads the admin identity from DES-encrypted cookie values,
 * checks per-function rights, shows and logs page errors, and applies the admin theme. A page
 * calls PageBegin or PageBegin(fName) first. These run CheckLogin, which fills EmpID, EmpName and
 * EmpLoginVar through GetCookies, and then read the manager-group flag into EmpFlag.
 * PageBegin(fName) also stores the function name in FunName and in view state; CheckAuth and the
 * IsAdd, IsEdit and IsDel checks then read it. Errors raised on the page reach PageBase_Error,
 * which writes an HTML notice and appends the details to a daily log file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using SELVEVAN.BLL.Accounts;
using Evratia.Common;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Security.Cryptography;

namespace SELVEVAN.WebUI
{
    /// <summary>
    /// 后台管理页面基类
    /// </summary>
    public class BaseAdmin : BasePage
    {
        /// <summary>
        /// 保存用户ID
        /// </summary>
        public string EmpID = "";
        /// <summary>
        /// 保存用户权限
        /// </summary>
        public int EmpFlag = 0;
        /// <summary>
        /// 保存用户名称
        /// </summary>
        public string EmpName = "";
        /// <summary>
        /// 保存登录验证信息
        /// </summary>
        public string EmpLoginVar = "";
        /// <summary>
        /// 当前操作功能名称:"MS_ZYGL_DZSBGL_ZYDZSBADD"
        /// </summary>
        public string FunName = "";
        public BaseAdmin()
        {
        }
        /// <summary>
        /// 当前操作功能名称:"MS_ZYGL_DZSBGL_ZYDZSBADD"
        /// </summary>
        public string FunctionName
        {
            // Stored in view state so the name survives postbacks; the FunName field, which the
            // permission checks read, is set only by PageBegin(fName).
            set { SetViewState("FunctionName", value); }
            // A missing key gives an empty string rather than null, through GetViewState.
            get { return GetViewState("FunctionName"); }

        }
        /// <summary>
        /// 返回用户是否有当前功能的操作权限
        /// </summary>
        public int EmpRightCode
        {
            get
            {
                try
                {
                    // For a manager-group user this is 4 with no lookup; otherwise it is the level
                    // GetRightFlag returns for EmpID and FunName.
                    return CheckAuth();
                }
                catch (NullReferenceException nre)
                {
                    // A null reference during the lookup is reported as -1, which is below every
                    // threshold used by IsAdd, IsEdit and IsDel, so those checks redirect.
                    return -1;
                }
            }
        }
        /// <summary>
        /// 判断用户是否有添加权限
        /// </summary>
        public void IsAdd()
        {
            // Levels are ordered: 2 or more allows adding, 3 allows editing and 4 allows deleting,
            // so the manager group's 4 passes all three. Redirect with true ends the request, so
            // code after a failed check does not run.
            if (EmpRightCode < 2)
            {
                Response.Redirect(xml_Folder_Install + "Admin/Error.aspx?t=4&m=" + Server.UrlEncode(FunName), true);
            }
        }
        /// <summary>
        /// 判断用户是否有修改权限
        /// </summary>
        public void IsEdit()
        {

            // A level of 2, which allows adding only, fails here and redirects to the error page
            // with type 4 and the function name.
            if (EmpRightCode < 3)
            {
                Response.Redirect(xml_Folder_Install + "Admin/Error.aspx?t=4&m=" + Server.UrlEncode(FunName), true);
            }
        }
        /// <summary>
        /// 判断用户是否有删除权限
        /// </summary>
        public void IsDel()
        {
            // Only level 4 passes, which is the value CheckAuth gives the manager group.
            if (EmpRightCode < 4)
            {
                Response.Redirect(xml_Folder_Install + "Admin/Error.aspx?t=4&m=" + Server.UrlEncode(FunName), true);
            }
        }
        /// <summary>
        /// 判断路径是否在模板目录之内,write为true时扩展名还须是模板目录的文件类型
        /// </summary>
        public bool IsTemplatePath(string path, bool write)
        {
            // GetFullPath makes both paths absolute and resolves any .. segments before the
            // comparison. The separator is trimmed and then added back, so the folder ends with
            // exactly one and a sibling such as Template2 cannot match a folder named Template.
            string folder = Path.GetFullPath(Server.MapPath(xml_Folder_Template)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string file = Path.GetFullPath(Server.MapPath(path));
            return file.StartsWith(folder, StringComparison.Ordinal) && (!write || Array.IndexOf(new string[] { ".htm", ".css", ".js", ".gif", ".jpg", ".png", ".rar", ".zip", ".info" }, Path.GetExtension(file).ToLower()) >= 0);
        }
        /// <summary>
        /// 判断用户权限
        /// </summary>
        /// <returns></returns>
        public int CheckAuth()
        {
            //是否为管理员 1:管理员组
            if (EmpFlag == 1)
            {
                // Manager-group users receive the highest level, 4.
                return 4;
            }
            else
            {
                User u = new User();
                // This relies on CheckLogin and PageBegin having filled EmpID and FunName earlier
                // in the request.
                return u.GetRightFlag(Convert.ToInt32(EmpID), FunName);
            }

        }

        /// <summary>
        /// 判断用户权限
        /// </summary>
        /// <returns></returns>
        public int CheckAuth(string funcname)
        {
            // Unlike the parameterless overload, this one reloads EmpFlag from the cookie, so it
            // does not depend on PageBegin having set the flag.
            EmpFlag = Convert.ToInt32(GetCookies(xml_Admin_CookiesVar, "IsManageGroup", true));


            if (EmpFlag == 1)
            {
                return 4;
            }
            else
            {
                User u = new User();
                // The rights lookup uses the supplied function name rather than FunName.
                return u.GetRightFlag(Convert.ToInt16( EmpID), funcname);
            }

        }
        /// <summary>
        /// 判断用户对功能的浏览权限(view/details),有则返回1,否则返回0
        /// </summary>
        public int CheckAuth(string funcname, string action)
        {
            // The action argument does not affect the result: any level above 0 counts as view
            // access, so 0 and -1 both give 0.
            return CheckAuth(funcname) > 0 ? 1 : 0;
        }
        /// <summary>
        /// 当前用户验证
        /// </summary>
        public void CheckLogin()
        {

            // Each value is read from the admin cookie and decrypted. A missing value gives an
            // empty string, and a value that fails to decrypt gives null.
            EmpID = GetCookies(xml_Admin_CookiesVar, "UserID", true);

            EmpName = GetCookies(xml_Admin_CookiesVar, "REALNAME", true);

            // The decrypted ssss entry must equal the cookie's own name for the login to count.
            EmpLoginVar = GetCookies(xml_Admin_CookiesVar, "ssss", true);

            // IsBlank is applied to the empty or null values that GetCookies can return.
            if (ValidateHelper.IsBlank(EmpID) || ValidateHelper.IsBlank(EmpName) || (EmpLoginVar != xml_Admin_CookiesVar))
            {
                // Setting top.location makes a page shown inside a frame reload the whole window
                // on the login page.
                Response.Write("<script>top.location='" + xml_Folder_Install + "Admin/Admin_Login.aspx'</script>");
                // Ending the response stops the page here, so it does not go on to run with blank
                // identity fields.
                Response.End();
                return;
            }
            return;
        }
        /// <summary>
        /// 每个后台需验证权限的开始
        /// </summary>
        public void PageBegin()
        {
            CheckLogin();
            // Only the value 1, the manager group, passes this overload; every other user is sent
            // to the error page with type 4.
            EmpFlag = Convert.ToInt32(GetCookies(xml_Admin_CookiesVar, "IsManageGroup", true));
            if (EmpFlag != 1)
            {
                Response.Redirect(xml_Folder_Install + "Admin/Error.aspx?t=4", true);
                return;
            }
        }

        /// <summary>
        /// 每个功能的开始验证功能
        /// </summary>
        /// <param name="fName">功能名称</param>
        public void PageBegin(string fName)
        {
            CheckLogin();

            // The name is kept in view state and in FunName. CheckAuth and the Is* checks read
            // FunName, so it must be set before they run.
            this.FunctionName = fName;
            FunName = fName;

            EmpFlag = Convert.ToInt32(GetCookies(xml_Admin_CookiesVar, "IsManageGroup", true));
            if (EmpFlag != 1)//如果不是管理员
            {
                // Non-managers are refused here only when the lookup returns -1. Any other level,
                // including 0, lets the page load and leaves the finer checks to IsAdd, IsEdit and
                // IsDel.
                if (this.CheckAuth() == -1)
                {
                    Response.Redirect(xml_Folder_Install + "Admin/Error.aspx?t=4&m=" + Server.UrlEncode(fName), true);
                }
            }

        }


        /// <summary>
        /// 页面初始化加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Wires the load and error handlers for every derived page, so errors on those pages
            // reach PageBase_Error.
            this.Load += new System.EventHandler(this.PageBase_Load);//加载
            this.Error += new System.EventHandler(this.PageBase_Error);//出错
        }




        /// <summary>
        /// Checks whether the application's event log source exists.
        /// </summary>
        protected void LogEvent(string message, EventLogEntryType entryType)
        {
            bool sourceExists;

            sourceExists = EventLog.SourceExists("GoldpigWeb");
            if (!sourceExists)
            {


                return;
            }
        }
        /// <summary>
        /// 系统出错
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PageBase_Error(object sender, System.EventArgs e)
        {
            // Get last error from the server
            Exception exc = Server.GetLastError();
            // The URL and message are HTML-encoded before they go into the notice. ClearError
            // stops ASP.NET from showing its own error page after this one.
            if (exc is System.ApplicationException)
            {
                Response.Write(this.WriteError(Server.HtmlEncode(Request.Url.ToString()), Server.HtmlEncode(exc.Message.ToString()), ""));
                this.WriteError(exc);
                Server.ClearError();
            }
            else
            {
                Response.Write(this.WriteError(Server.HtmlEncode(Request.Url.ToString()), Server.HtmlEncode(exc.Message.ToString()), ""));
                this.WriteError(exc);
                Server.ClearError();
            }
        }
        /// <summary>
        /// 输出错误信息
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public string WriteError(string Url, string title, string message)
        {
            string strtmp = "";

            // The notice is a fixed table: the left cell shows the page URL, the right cell shows
            // the reason in red followed by the message, and the bottom row links back one history
            // step and to the site root.
            strtmp += "<table width=60% border=1 align=center cellpadding=4 cellspacing=0 borderColorLight=#333333 borderColorDark=#FFFFFF>";
            strtmp += "<tr>";
            strtmp += "<th height=23 colspan=2 bgcolor=#E8E8E8> 系统提示</th>";
            strtmp += "</tr>";
            strtmp += "<tr>";
            strtmp += "<td width=45% height=40 rowspan=2 valign=top bgcolor=#FFFFFF>出错页信息：<BR><br>";
            strtmp += " " + Url + "</td>";
            strtmp += "<td width=55% height=40 bgcolor=#FFFFFF> 出错原因：<BR>   <font color=\"#FF0000\"> '" + title + "' </font>";
            strtmp += "<br>";
            // Windows line breaks in message become <br> tags. Values are inserted as given, so
            // callers pass text that is already encoded, as PageBase_Error does.
            strtmp += " " + message.Replace("\r\n", "<br>") + "</td>";
            strtmp += "</tr>";
            strtmp += "<tr>";
            strtmp += "<th width=\"55%\" height=\"20\" bgcolor=\"#f7f7f7\"><a href=# onclick=\"javascript:history.go(-1);\">返回上一步</a>&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"/\" target=\"_top\">首页</a></th>";
            strtmp += "</tr>";
            strtmp += "</table>";
            return strtmp;
        }



        /// <summary>
        /// Method to write a page error to a file.
        /// </summary>
        /// <param name="LastError">Exception error object</param>
        protected void WriteError(Exception LastError)
        {

            string strPath = "";
            bool PathExists;
            // Any failure while writing, such as missing permission on the folder, is swallowed,
            // so logging cannot raise a second error from inside the error handler.
            try
            {

                // Each entry starts with the time of day, followed by the message, source, failing
                // method and stack trace.
                StringBuilder sb = new StringBuilder("--" + System.DateTime.Now.ToLongTimeString() + "--\r\n");

                sb.Append("Message: ");
                sb.Append(LastError.Message + "\r\n");
                sb.Append("Error Source: ");
                sb.Append(LastError.Source + "\r\n");
                sb.Append("Method: ");
                sb.Append(LastError.TargetSite + "\r\n");
                sb.Append("Stack Trace: ");
                sb.Append(LastError.StackTrace + "\r\n");

                // Maps the site-root path /Data/log/log_error/ and creates the folder on first
                // use.
                strPath = Server.MapPath(@"/Data/log" + @"/" + "log_error" + @"/");
                PathExists = System.IO.Directory.Exists(strPath);
                if (!PathExists)
                {
                    System.IO.Directory.CreateDirectory(strPath);

                }

                string l_strFile;
                // There is one file per day, named yyyy-MM-dd_log.txt. Opening with append set to
                // true adds entries to the end of that day's file.
                l_strFile = strPath + "\\" + DateTime.Today.ToString("yyyy-MM-dd") + "_log.txt";
                StreamWriter l_stw;
                l_stw = new StreamWriter(l_strFile, true);
                l_stw.Write(sb.ToString());
                l_stw.Close();

            }
            catch
            {

            }

        }

        /// <summary>
        /// 页面主题
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreInit(EventArgs e)
        {
            //设置页面主题，首先得到网站配置信息，然后赋值给页面主题外观
            this.Page.Theme = xml_Admin_Theme.ToString();
        }




        /// <summary>
        /// 当页面加载的时候调用该方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageBase_Load(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 获取ViewState中的值
        /// </summary>
        /// <param name="PropertyName">ViewState的键</param>
        /// <returns>返回对应的键值</returns>
        public string GetViewState(string PropertyName)
        {
            try
            {
                // A missing key makes ViewState return null, and calling ToString on it throws the
                // exception caught below.
                return ViewState[PropertyName].ToString();
            }
            catch (NullReferenceException)
            {
                return "";
            }
        }
        /// <summary>
        /// 设置ViewState的值
        /// </summary>
        /// <param name="PropertyName">ViewState的键</param>
        /// <param name="PropertyValue">ViewState的键值</param>
        public void SetViewState(string PropertyName, string PropertyValue)
        {
            ViewState[PropertyName] = PropertyValue;
        }

        /// <summary>
        /// 得到cookie值
        /// </summary>
        /// <param name="Cookie"></param>
        /// <param name="paraName"></param>
        /// <param name="IsEncode"> </param>
        /// <returns></returns>
        public static string GetCookies(string Cookie, string paraName, bool IsEncode)
        {
            String strReturn = "";
            try
            {
                // An absent cookie leaves the result as an empty string.
                if (System.Web.HttpContext.Current.Request.Cookies[Cookie] != null)
                {
                    if (IsEncode == true)
                    {
                        // If the cookie lacks paraName, the indexer gives null, Decrypt throws a
                        // null reference on strText.Length, and the catch turns that into an empty
                        // string. A value that fails to decrypt returns null instead.
                        strReturn = Decrypt(System.Web.HttpContext.Current.Request.Cookies[Cookie][paraName]);

                    }
                    else
                        strReturn = System.Web.HttpContext.Current.Request.Cookies[Cookie][paraName];
                }

            }
            catch (NullReferenceException)
            {
                strReturn = "";
            }
            return strReturn;
        }

        public static string Decrypt(string strText)
        {
            // Decryption matches only values encrypted with this same key setting and the fixed IV
            // below.
            string sDecrKey = ConfigHelper.GetStr("DESKey");
            byte[] key = { }; byte[] IV = {
			                              0X12, 0X34, 0X56, 0X78, 0X90, 0XAB, 0XCD, 0XEF
			                              };
            // This buffer is replaced by the Base64 decode. Reading Length throws on a null input
            // before the try is reached, and GetCookies catches that.
            byte[] inputByteArray = new Byte[strText.Length];
            try
            {
                // DES needs an 8-byte key, so the first 8 characters of the setting are taken as
                // UTF-8. A shorter setting makes Substring throw, and the catch turns that into
                // null.
                key = System.Text.Encoding.UTF8.GetBytes(sDecrKey.Substring(0, 8)); //8位  

                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(strText);
                MemoryStream ms = new System.IO.MemoryStream();
                // Cipher bytes are written through a CryptoStream into a MemoryStream.
                // FlushFinalBlock processes the last block and strips the padding before the bytes
                // are read back as UTF-8.
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, IV), System.Security.Cryptography.CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (System.Exception error)
            {
                // Bad Base64, a wrong key or bad padding all end here, and callers receive null
                // rather than an exception.
                return null;


            }
        }
    }
}
