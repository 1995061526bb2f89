/*
 * Converts loosely typed values, such as fields read from a database, to string, int and DateTime.
 * Each one-argument overload delegates to the two-argument overload and supplies a default.
 */
using System;
using System.Web;
namespace Evratia.Common
{
    /// <summary>
    /// 各种类型之间转换
    /// </summary>
    public class ConvertHelper
    {
        public static string ToString(object str)
        {
            return ToString(str, "");
        }
        public static string ToString(object str, string defaultValue)
        {
            // DBNull is treated like null, so an empty database field yields defaultValue.
            if (str == null || str.Equals(DBNull.Value))
            {
                return defaultValue;
            }
            else
            {
                return Convert.ToString(str);
            }
        }
        public static int ToInt(object str)
        {
            return ToInt(str, 0);
        }
        public static int ToInt(object str, int defaultValue)
        {
            // str must not be null, because ToString is called on it before the check.
            if (ValidateHelper.IsNumeric(str.ToString()))
            {
                return Convert.ToInt32(str);
            }
            else
            {
                return defaultValue;
            }
        }

        public static DateTime ToDateTime(object str)
        {
            // The default is the current time written out as text and parsed back, so its
            // fractions of a second are lost.
            return ToDateTime(str.ToString(), DateTime.Now.ToString());
        }
        public static DateTime ToDateTime(object str, string defaultValue)
        {
            if (ValidateHelper.IsDate(str.ToString()))
            {
                return Convert.ToDateTime(str.ToString());
            }
            else
            {
                return Convert.ToDateTime(defaultValue);
            }
        }
    }
}
