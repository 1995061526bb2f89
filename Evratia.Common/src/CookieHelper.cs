/*
 * Writes, reads and expires cookies through the current HttpContext. SaveCookie and ClearCookie
 * add cookies to the response, while GetCookie reads the request.
 */
using System;
using System.Web;

namespace Evratia.Common
{
    public class CookieHelper
    {
        #region Cookie常用操作

        /// <summary>
        /// CookieTime is in days and may be fractional; for example, 0.5 sets expiry twelve hours
        /// from now. A value of 0 leaves Expires unset, which gives a session cookie.
        /// </summary>
        public static void SaveCookie(string CookieName, string CookieValue, double CookieTime)
        {
            HttpCookie objCookie = new HttpCookie(CookieName);
            objCookie.Value = CookieValue;

            if (CookieTime != 0)
            {
                DateTime dt = System.DateTime.Now;
                objCookie.Expires = dt.AddDays(CookieTime);
            }

            // Removes any cookie of the same name already added to this response, so only the new
            // one is sent.
            if (HttpContext.Current.Response.Cookies[CookieName] != null)
            {
                HttpContext.Current.Response.Cookies.Remove(CookieName);
            }

            HttpContext.Current.Response.Cookies.Add(objCookie);
        }

        /// <summary>
        /// 读取Cookie
        /// </summary>
        /// <param name="CookieName">Cookie名</param>
        /// <returns></returns>
        public static string GetCookie(string CookieName)
        {
            HttpCookie objCookie = new HttpCookie(CookieName);
            objCookie = HttpContext.Current.Request.Cookies[CookieName];
            if (objCookie != null)
                return objCookie.Value;
            //cookie不存在，返回null
            return null;

        }

        /// <summary>
        /// 清除cookie，清除时候将cookie 有效时间设置为两年前
        /// </summary>
        /// <param name="CookieName">cookie名称</param>

        public void ClearCookie(string CookieName)
        {
            // Unlike the other members this is an instance method, so callers need a CookieHelper
            // object. The empty replacement cookie's past expiry makes the browser discard the
            // stored one.
            HttpCookie objCookie = new HttpCookie(CookieName);
            DateTime dt = System.DateTime.Now;
            objCookie.Expires = dt.AddYears(-2);
            HttpContext.Current.Response.Cookies.Add(objCookie);
        }


        #endregion
    }

}
