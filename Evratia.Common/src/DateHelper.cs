/*
 * Thin wrappers over DateTime formatting and DaysInMonth that build directory and file-name parts;
 * YearMonth followed by DDHHSS for one instant gives a 14-digit stamp.
 */
using System;

namespace Evratia.Common
{
    /// <summary>
    /// 日期处理
    /// </summary>
    public class DateHelper
    {
        /// <summary>
        /// 年月，如200612，用作按月存放的目录名
        /// </summary>
        public static string YearMonth(DateTime d)
        {
            return d.ToString("yyyyMM");
        }

        /// <summary>
        /// 日时分秒，如15093012，接在YearMonth后面作文件名
        /// </summary>
        public static string DDHHSS(DateTime d)
        {
            return d.ToString("ddHHmmss");
        }

        /// <summary>
        /// 某年某月的天数
        /// </summary>
        public static int GetDaysOfMonth(int year, int month)
        {
            // Throws ArgumentOutOfRangeException for a month outside 1 to 12; year 2000, month 2
            // gives 29.
            return DateTime.DaysInMonth(year, month);
        }
    }
}
