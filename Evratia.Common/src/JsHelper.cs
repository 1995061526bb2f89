/*
 * Writes script blocks straight into the current response, so the output lands wherever page
 * rendering has reached when the method is called. Each public method builds a statement, runs
 * user text through Encode so it fits inside single quotes, and hands the result to Write, which
 * wraps it in a script tag. PlasesWait is the exception when showing: it writes HTML and flushes
 * instead.
 */
using System;
using System.Web;

namespace Evratia.Common
{
    /// <summary>
    /// 向页面输出客户端脚本
    /// </summary>
    public class JsHelper
    {
        /// <summary>
        /// 弹出提示框，页面留在原处
        /// </summary>
        /// <param name="message">提示信息</param>
        public static void Alert(string message)
        {
            Write("alert('" + Encode(message) + "');");
        }

        /// <summary>
        /// 弹出提示框后转到指定地址
        /// </summary>
        /// <param name="message">提示信息</param>
        /// <param name="url">转向地址</param>
        public static void AlertUrl(string message, string url)
        {
            Write("alert('" + Encode(message) + "');location.href='" + Encode(url) + "';");
        }

        /// <summary>
        /// 弹出提示框后重新打开当前页
        /// </summary>
        /// <param name="message">提示信息</param>
        public static void AlertUrl(string message)
        {
            // RawUrl keeps the path and query string, so the same page with the same parameters
            // reloads after the alert.
            AlertUrl(message, HttpContext.Current.Request.RawUrl);
        }

        /// <summary>
        /// 转到指定地址
        /// </summary>
        /// <param name="url">转向地址</param>
        public static void Url(string url)
        {
            Write("location.href='" + Encode(url) + "';");
        }

        /// <summary>
        /// 显示或隐藏“请稍候”提示层
        /// </summary>
        /// <param name="show">true显示，false隐藏</param>
        /// <param name="message">提示信息</param>
        public static void PlasesWait(bool show, string message)
        {
            HttpResponse response = HttpContext.Current.Response;
            if (show)
            {
                response.Write("<div id=\"PlasesWait\" style=\"position:absolute;top:40%;left:35%;width:30%;padding:10px;border:1px solid #999;background:#fff;text-align:center;\">" + HttpUtility.HtmlEncode(message) + "</div>");
                // Flushing sends the notice to the browser before the rest of the page is
                // produced; its id must match the lookup in the hide branch.
                response.Flush();
            }
            else
            {
                // The if guard keeps the script from failing when no wait div was written earlier.
                Write("var w=document.getElementById('PlasesWait');if(w){w.style.display='none';}");
            }
        }

        private static void Write(string script)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">" + script + "</script>");
        }

        /// <summary>
        /// 转义引号和换行，使其可放在单引号JavaScript字符串中(调用者可写入\n等转义符)
        /// </summary>
        private static string Encode(string str)
        {
            if (str == null)
            {
                return "";
            }
            // Null gives an empty string. Example: it's becomes it\'s, and a line break becomes
            // the two characters \n.
            return str.Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
