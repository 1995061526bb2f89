/*
 * Builds paging output for web pages. It produces HTML navigation plus the current page's text,
 * cut either by character count (AutoPage) or on a <!--Nextpage--> marker (FingerPage). It also
 * builds a page-jump box with inline script, and SQL Server query text that fetches one page of
 * rows with nested TOP clauses. Paging relies on GetPageCount, GetMidPageIndex and GetSortType,
 * counting rows from the front for early pages and from the back for later ones. There are no
 * fields, so nothing is kept between calls.
 */
using System;
using System.Text.RegularExpressions;

namespace Evratia.Common
{
    public class PageHelper
    {
        /// <summary>
        /// 自动分页
        /// </summary>
        /// <param name="ct">当前页</param>
        /// <param name="pagesize">每页文章行数</param>
        /// <param name="pagename">网页名</param>
        /// <param name="str">文章内容</param>
        /// <returns>返回分页导航和当前页文章内容</returns>
        public static string[] AutoPage(int ct, int pagesize, string pagename, string str)
        {
            int m,   //总页数
            i,       //循环ID
            len;
            string tmp = "";
            // ret[0] receives the navigation HTML and ret[1] the text of the current page.
            string[] ret = new string[2];

            // 扣除首尾空格，求出实际大小
            str = str.Trim();
            len = str.Length;//获取文章的长度
            // m is the page count rounded up: 25 characters with pagesize 10 give m = 2, which the
            // check below raises to 3. A pagesize of zero throws DivideByZeroException here.
            m = len / pagesize;
            if (pagesize * m < len)
                m = m + 1;

            // ct is clamped into 1..m. For empty text m is 0 and ct stays 1, so the slice below
            // takes Substring(0, 0) and yields an empty string.
            if (ct <= 0)
                ct = 1;
            if (ct >= m && m > 0)
                ct = m;

            ret[0] = "";
            // Each page links to pagename.aspx-N.html, and the current page uses class
            // page_num_cur. The same links are gathered in tmp and appended again after the
            // total-count label.
            for (i = 1; i <= m; i++)
            {
                if (i == ct)
                {
                    ret[0] = ret[0] + "<span class=\"page_num_cur\"><a href=\"" + pagename + ".aspx-" + ct + ".html\">" + i + "</a></span> ";
                    tmp = tmp + "<span class=\"page_num_cur\"><a href=\"" + pagename + ".aspx-" + ct + ".html\">" + i + "</a></span> ";
                }
                else
                {
                    ret[0] = ret[0] + "<span class=\"page_num\"><a href=\"" + pagename + ".aspx-" + i + ".html\">" + i + "</a></span> ";
                    tmp = tmp + "<span class=\"page_num\"><a href=\"" + pagename + ".aspx-" + i + ".html\">" + i + "</a></span> ";
                }
            }
            // This closing tag ends the <span> opened by the total-count label added on the next
            // line.
            tmp = tmp + "</span>";
            ret[0] = ret[0] + "<span>共<span class=\"page_num\">" + m + "</span>页 " + tmp;

            //剪裁分页文章页数
            if (ct * pagesize > len)
                ret[1] = str.Substring((ct - 1) * pagesize, len - (ct - 1) * pagesize);
            else
                ret[1] = str.Substring((ct - 1) * pagesize, pagesize);

            // ret[1] was filled just above. The last page takes the remaining characters: len 25,
            // pagesize 10, ct 3 gives Substring(20, 5). Earlier pages take exactly pagesize
            // characters.
            return ret;
        }

        public static string[] FingerPage(int currentpage, string pagename, string str)
        {
            string[] ret = new string[2];
            string tmpHtml = string.Empty;
            string tmp;

            int i;
            string[] StringArray = Regex.Split(str, "<!--Nextpage-->", RegexOptions.IgnoreCase);   //提取<!--Nextpage-->之间内容
            // Regex.Split yields at least one element, so count is at least 1, and text without
            // the marker is a single page.
            int count = StringArray.Length;
            // currentpage is clamped into 1..count before indexing, so an out-of-range request
            // shows the first or last segment.
            if (currentpage <= 0)
                currentpage = 1;
            if (currentpage > count)
                currentpage = count;
            ret[1] = StringArray[currentpage - 1];
            // With one segment no navigation is built and ret[0] stays empty. Otherwise tmpHtml
            // lists [Page N] labels with the current one unlinked, followed by the total count and
            // tmp's numeric links.
            if (count > 1)
            {
                tmpHtml = "<span> 页数：</span>";
                tmp = "";
                i = 1;
                while (i < count + 1)
                {
                    if (i == currentpage)
                    {
                        tmpHtml = tmpHtml + "<span class=\"page_num_cur\">[Page " + currentpage + "]</span> ";
                        tmp = tmp + "<span class=\"page_num_cur\"><a href=\"" + pagename + ".aspx-" + currentpage + ".html\">" + i + "</a></span> ";
                    }
                    else
                    {
                        tmpHtml = tmpHtml + "<span class=\"page_num\"><a href=\"" + pagename + ".aspx-" + i + ".html\">";
                        tmpHtml = tmpHtml + "[Page " + i + "]";
                        tmpHtml = tmpHtml + "</a> </span>";
                        tmp = tmp + "<span class=\"page_num\"><a href=\"" + pagename + ".aspx-" + i + ".html\">" + i + "</a></span> ";
                    }
                    i += 1;
                }
                tmp = tmp + "</span>";
                tmpHtml = tmpHtml + "<span>共<span class=\"page_num\">" + count + "</span>页 " + tmp;
            }

            ret[0] = tmpHtml;
            return ret;
        }

        /// <summary>
        /// Returns a text box and a GO button whose onclick script reads the box as a base-10
        /// integer. The script sets the value to 1 when it is not a number or below 1, and to
        /// MaxPageNo when above, then writes the corrected value back and navigates. ID goes into
        /// both element ids so several controls can sit on one page.
        /// </summary>
        public string GoTo(int MaxPageNo, int ID, string begin)
        {
            string strHtml = "";
            strHtml = strHtml + "<span class=\"page_goto\">转到 <input type=\"text\" id=\"page_goto_" + ID + "\" size=\"3\" /> 页 ";
            strHtml = strHtml + "<input type=\"button\" id=\"page_go_" + ID + "\" value=\"GO\"";
            strHtml += " onclick=\"";
            strHtml += "var n=parseInt(";
            strHtml += "document.getElementById(";
            strHtml = strHtml + "'page_goto_" + ID + "').value,10);";
            strHtml += "if(isNaN(n)||n<1)";
            strHtml += "n=1;";
            strHtml += "else";
            strHtml += " if";
            strHtml += "(n";
            // The bound is written into the script as a literal; with MaxPageNo 5 the script reads
            // else if(n>5)n=5;.
            strHtml = strHtml + ">" + MaxPageNo + ")";
            strHtml = strHtml + "n=" + MaxPageNo + ";";
            strHtml = strHtml + "document.getElementById('page_goto_" + ID + "').value=n;";
            // Without begin the target is ?page=n relative to the current address. Otherwise begin
            // is a prefix with n appended, so begin list_ and n 3 go to list_3.
            if (begin == null)
                strHtml += "location.href='?page='+n;";
            else
                strHtml = strHtml + "location.href='" + begin + "'+n;";
            strHtml += "\" />";
            strHtml += "</span>";

            return strHtml;
        }

        /// <summary>
        /// 剪裁分页数
        /// </summary>
        public static int CutPage(float recordCount, float pageSize)
        {
            // Rounds up for any ratio above 1. 27/10 has remainder fraction 0.7 and takes
            // Math.Ceiling to 3, while 20/10 divides exactly and gives 2. 23/10 reaches the third
            // branch, where Convert.ToInt32 rounds 3.3 to 3. A ratio of 1 or less, including zero
            // records, gives 1.
            if ((recordCount / pageSize) > 1 && (recordCount % pageSize) / pageSize >= 0.5)
            {
                return Convert.ToInt32(Math.Ceiling(recordCount / pageSize));
            }

            if ((recordCount / pageSize) > 1 && (recordCount % pageSize) == 0)
            {
                return Convert.ToInt32(recordCount / pageSize);
            }
            else if ((recordCount / pageSize) > 1)
            {
                return Convert.ToInt32(recordCount / pageSize + 1);
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns SQL Server query text for one page of rows using nested TOP clauses. Pages up to
        /// the middle index skip rows from the front, and later pages take rows from the end in
        /// reverse order, so the inner TOP count stays near half the records or less. Table, field,
        /// key and condition text are pasted in as given. Pass string.Empty as condition to leave
        /// out the WHERE clause, since only that value is checked.
        /// </summary>
        public static string Paging(int pageSize, int pageIndex, int recordCount, string tableName, string Fields, string primaryKey, string orderKey, bool ascending, string condition)
        {
            string strSQL = "";

            int PageCount, MidPageIndex, iPageFrom, iPageTo;

            // With 95 records at pageSize 10, PageCount is 10 and MidPageIndex 4. Page 1 takes the
            // first branch, pages 2–4 count from the front, pages 5–9 count from the back, and
            // page 10 is the last page.
            PageCount = GetPageCount(recordCount, pageSize);//总页数
            MidPageIndex = GetMidPageIndex(PageCount);//中间页Index(电脑从0计数,0,1,2,3,4...)
            iPageFrom = 1;
            iPageTo = PageCount;

            // Any pageIndex of 1 or below, including 0 or negative values, returns the first page.
            if (pageIndex <= iPageFrom)
            {
                #region 首页
                strSQL = "SELECT TOP " + pageSize + " " + Fields + " FROM " + tableName;
                if (condition != string.Empty)
                    strSQL = strSQL + " WHERE " + condition;
                strSQL = strSQL + " ORDER BY " + orderKey + GetSortType(ascending);
                #endregion
            }
            else if (pageIndex <= MidPageIndex)
            {
                // When sorting by the primary key, the page starts past the largest key among the
                // first pageSize*(pageIndex-1) rows, or the smallest when descending. Page 3
                // ascending keeps keys greater than the MAX of the first 20 keys.
                if (primaryKey == orderKey)
                {
                    strSQL = "SELECT TOP " + pageSize + " " + Fields
                        + " FROM " + tableName
                        + " WHERE (" + primaryKey;
                    if (ascending)
                        strSQL += " > (SELECT MAX(";
                    else
                        strSQL += " < (SELECT MIN(";
                    strSQL = strSQL + primaryKey + ") FROM (SELECT TOP " + (pageSize * (pageIndex - 1)) + " " + primaryKey
                        + " FROM " + tableName;
                    if (condition != string.Empty)
                        strSQL = strSQL + " WHERE " + condition;
                    strSQL = strSQL + " ORDER BY " + primaryKey + GetSortType(ascending) + " ) AS T))";
                    if (condition != string.Empty)
                        strSQL = strSQL + " AND " + condition;
                    strSQL = strSQL + " ORDER BY " + primaryKey + GetSortType(ascending);
                }
                else
                {
                    // Otherwise the first pageSize*pageIndex rows are taken, reversed so TOP keeps
                    // the last pageSize of them, then restored to the requested order.
                    strSQL = "SELECT " + Fields + " FROM (";
                    strSQL = strSQL + "SELECT TOP " + pageSize + " " + Fields + " FROM (";
                    strSQL = strSQL + "SELECT TOP " + (pageSize * pageIndex) + " " + Fields + " FROM " + tableName;
                    if (condition != string.Empty)
                        strSQL = strSQL + " WHERE " + condition;
                    strSQL = strSQL + " ORDER BY " + orderKey + GetSortType(ascending) + ") AS T";
                    strSQL = strSQL + " ORDER BY " + orderKey + GetSortType(!ascending) + ") AS T1";
                    strSQL = strSQL + " ORDER BY " + orderKey + GetSortType(ascending);
                }
            }
            else if (pageIndex < iPageTo)
            {
                // The inner query takes the last recordCount - pageSize*pageIndex keys in reverse
                // order, and rows beyond that boundary are taken TOP pageSize in reverse and
                // re-sorted. With keys 1..95 ascending and page 7, the last 25 keys start at 71,
                // so keys 70 down to 61 are taken and returned as 61..70.
                if (primaryKey == orderKey)
                {
                    strSQL = "SELECT * FROM (SELECT TOP " + pageSize + " " + Fields
                        + " FROM " + tableName
                        + " WHERE (" + primaryKey;
                    if (ascending)
                        strSQL += " < (SELECT MIN(";
                    else
                        strSQL += " > (SELECT MAX(";
                    strSQL = strSQL + primaryKey + ") FROM (SELECT TOP " + (recordCount - pageSize * pageIndex) + " " + primaryKey
                        + " FROM " + tableName;
                    if (condition != string.Empty)
                        strSQL = strSQL + " WHERE " + condition;
                    strSQL = strSQL + " ORDER BY " + primaryKey + GetSortType(!ascending) + " ) AS T))";
                    if (condition != string.Empty)
                        strSQL = strSQL + " AND " + condition;
                    strSQL = strSQL + " ORDER BY " + primaryKey + GetSortType(!ascending);
                    strSQL = strSQL + ") AS T1 ORDER BY " + primaryKey + GetSortType(ascending);
                }
                else
                {
                    // The last recordCount - (pageIndex-1)*pageSize rows are taken in reverse
                    // order, and the first pageSize of them in forward order form the page. Page 7
                    // of 95 keeps rows 61..95 and returns 61..70.
                    strSQL = "SELECT TOP " + pageSize + " " + Fields + " FROM (";
                    strSQL = strSQL + "SELECT TOP " + (recordCount - (pageIndex - 1) * pageSize) + " " + Fields + " FROM " + tableName;
                    if (condition != string.Empty)
                        strSQL = strSQL + " WHERE " + condition;
                    strSQL = strSQL + " ORDER BY " + orderKey + GetSortType(!ascending) + ") AS T";
                    strSQL = strSQL + " ORDER BY " + orderKey + GetSortType(ascending);
                }
            }
            else
            {
                // The last page holds recordCount - pageSize*(PageCount-1) rows, which is 5 for 95
                // records at size 10, taken from the end in reverse and re-sorted. A pageIndex
                // above PageCount also lands here.
                strSQL = "SELECT * FROM (";
                strSQL = strSQL + "SELECT TOP " + (recordCount - pageSize * (iPageTo - 1)) + " " + Fields + " FROM " + tableName;
                if (condition != string.Empty)
                    strSQL = strSQL + " WHERE " + condition;
                strSQL = strSQL + " ORDER BY " + orderKey + GetSortType(!ascending) + ") AS T";
                strSQL = strSQL + " ORDER BY " + orderKey + GetSortType(ascending);
            }

            return strSQL;
        }

        // 总页数
        public static int GetPageCount(int recordCount, int pageSize)
        {
            // Integer ceiling: 95 records at size 10 give 9 + 1 = 10, and 90 records give 9. A
            // pageSize of 0 throws DivideByZeroException.
            if ((recordCount % pageSize) > 0)
            {
                return (recordCount / pageSize) + 1;
            }
            else
            {
                return (recordCount / pageSize);
            }
        }

        // 中间页的索引ID
        public static int GetMidPageIndex(int pageCount)
        {
            // Computes ceil(pageCount/2) - 1: 10 pages give 4, 7 give 3, 1 gives 0 and 0 gives -1.
            // Paging treats pages 2 through this value as front pages.
            return (int)(Math.Ceiling(pageCount / 2d) - 1);
        }

        // 排序类型
        public static string GetSortType(bool ascending)
        {
            // The result starts with a space so it can follow a column name directly in ORDER BY.
            if (!ascending)
            {
                return " DESC";
            }

            return " ASC";
        }

        // 是否升序
        public static bool IsAscending(string orderType)
        {
            // Only text that upper-cases to exactly " DESC", with the leading space GetSortType
            // produces, counts as descending. "desc" without the space returns true, and a null
            // orderType throws.
            return orderType.ToUpper() != " DESC";
        }

    }
}
