/*
 * Helpers for a page-generation layer: TagVal pulls name=value attributes out of comma-separated
 * tag text, and the GetStr, GetInt and GetDateTime overloads wrap it with defaults and type
 * conversion. Other methods shorten text, build table-cell markup and SQL "order by" fragments,
 * pick values out of marked-up input, and form file names and icon tags. The class keeps no state
 * of its own; it reads xml_Folder_FileExt and xml_Folder_Install inherited from BaseConfig.
 * ReadTemplate and MakeFile resolve paths through HttpContext.Current, so they work only while an
 * HTTP request is being handled.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using Evratia.Common;

namespace SELVEVAN.BLL
{
   /// <summary>
   /// Every method except GetLastStr is an instance method, so callers need an instance of this
   /// class.
   /// </summary>
   public class Common : BaseConfig
    {
       /// <summary>
       /// 获取出属性值
       /// </summary>
       /// <param name="oldText">普通标签文本</param>
       /// <param name="TagName">属性(小写标签名)</param>
       /// <returns>属性值(小写)</returns>
       public string TagVal(string oldText, string TagName)
       {
           if (oldText != null && !oldText.Equals(DBNull.Value))
           {
               // Each comma-separated piece is matched on its own, so a value that contains a
               // comma is cut at the comma.
               string[] alistTag = oldText.Split(',');
               for (int i = 0; i < alistTag.Length; i++)
               {
                   Regex r;
                   Match m;
                   // Group 1 is the attribute name, group 2 the optional opening quote that must
                   // close the value, and group 3 the value. The lookahead ends the value before
                   // the next "name=", a '>' or a quote.
                   r = new Regex(@"(\w+)=([""']?)((?:.(?!\2?\s+(?:\S+)=|[>""']))+.)\2", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                   m = r.Match(alistTag[i]);
                   while (m.Success)
                   {
                       // The requested name only has to appear inside the attribute name, ignoring
                       // case, so "id" also matches "pid". The first hit wins; for
                       // "cols=3,width='100px'" and "width" the result is "100px".
                       if (m.Groups[1].ToString().ToLower().IndexOf(TagName.ToLower()) != -1)
                       {
                           // The value is lower-cased, so callers never see the original casing.
                           return m.Groups[3].ToString().ToLower();
                       }
                       else
                       {
                           m = m.NextMatch();
                       }
                   }
               }
               return "";
           }
           else
           {
               return "";
           }
       }

       #region 标签取值
       /// <summary>
       /// 取标签里的值
       /// </summary>
       /// <param name="oldText">普通标签文本</param>
       /// <param name="TagName">属性(小写标签名)</param>
       /// <param name="defaultValue">默认值</param>
       /// <returns></returns>
       public string GetStr(string oldText, string TagName, string defaultValue)
       {
           string tagValue = TagVal(oldText, TagName);
           // Empty text, no matching attribute and a null oldText all end here with defaultValue.
           if (ValidateHelper.IsBlank(tagValue))
           {
               return defaultValue;
           }
           return tagValue;
       }

       ///<summary>
       ///取标签里的值
       ///</summary>
       ///<param name="oldText">普通标签文本</param>
       ///<param name="TagName">属性(小写标签名)</param>
       ///<returns></returns>
       public string GetStr(string oldText, string TagName)
       {
           return GetStr(oldText, TagName, "");
       }

       /// <summary>
       /// 取Int32标签里的值
       /// </summary>
       /// <param name="oldText">普通标签文本</param>
       /// <param name="TagName">属性(小写标签名)</param>
       /// <param name="defaultValue">默认值</param>
       /// <returns></returns>
       public int GetInt(string oldText, string TagName, int defaultValue)
       {
           string TagValue = TagVal(oldText, TagName);
           // Only a number above zero counts as found; zero or a negative value falls back to
           // defaultValue.
           if (StrHelper.ToNum(TagValue) > 0)
           {
               return StrHelper.ToNum(TagValue);
           }
           else
           {
               return defaultValue;
           }
       }

       /// <summary>
       /// 取Int32标签里的值
       /// </summary>
       /// <param name="oldText">普通标签文本</param>
       /// <param name="TagName">属性(小写标签名)</param>
       /// <returns></returns>
       public int GetInt(string oldText, string TagName)
       {
           return GetInt(oldText, TagName, 0);
       }

       /// <summary>
       /// 取时间标签的值
       /// </summary>
       /// <param name="oldText">普通标签文本</param>
       /// <param name="TagName">属性(小写标签名)</param>
       /// <param name="defaultValue">默认值</param>
       /// <returns></returns>
       public DateTime GetDateTime(string oldText, string TagName, DateTime defaultValue)
       {
           string TagValue = TagVal(oldText, TagName);
           // A missing attribute gives defaultValue; text that is present but not a date makes
           // Convert.ToDateTime throw a FormatException.
           if (string.IsNullOrEmpty(TagValue) || TagValue.Equals(DBNull.Value))
           {
               return defaultValue;
           }
           else
           {
               return Convert.ToDateTime(TagValue);
           }
       }

       /// <summary>
       /// 取时间标签的值
       /// </summary>
       /// <param name="oldText">普通标签文本</param>
       /// <param name="TagName">属性(小写标签名)</param>
       /// <returns></returns>
       public DateTime GetDateTime(string oldText, string TagName)
       {
           // Here the fallback is the current time, taken at the moment of the call.
           return GetDateTime(oldText, TagName , DateTime.Now);
       }

       #endregion

       #region 字符串截取函数
       /// <summary>
       /// 字符串截取函数
       /// </summary>
       /// <param name="filterStr">需被截取的字符串</param>
       /// <param name="limitLen">限量截取长度</param>
       /// <param name="isActual">是否真正截取(普通文本,中午算两个字符)</param>
       /// <param name="addstr">被调用是指的后续自动添加的字符</param>
       /// <returns></returns>
       public string CutStr(string filterStr, int limitLen, bool isActual, string addstr)
       {
           string resultStr = "";
           // In byte mode each character whose encoding under Encoding.Default takes more than one
           // byte counts as two width units; other characters count as one.
           if (isActual)
           {
               if (Encoding.Default.GetByteCount(filterStr) <= limitLen)
               {
                   return filterStr;
               }
               else
               {
                   int nRealLength = 0;
                   int nReadedLength = 0;
                   string strTemp;
                   for (nReadedLength = 0; nReadedLength < filterStr.Length; nReadedLength++)
                   {
                       // Example with limitLen 5 and "ab中文c": a→1, b→2, 中→4 and is kept, 文 reaches
                       // 6, so the loop stops before adding it and returns "ab中" plus addstr.
                       ++nRealLength;
                       strTemp = filterStr.Substring(nReadedLength, 1);
                       if (Encoding.Default.GetByteCount(strTemp) > 1)
                       {
                           ++nRealLength;
                           // A wide character that would reach the limit is dropped rather than
                           // kept, so the result never exceeds limitLen units.
                           if (nRealLength >= limitLen)
                           {
                               break;
                           }
                       }
                       resultStr += strTemp;
                       if (nRealLength >= limitLen)
                       {
                           break;
                       }
                   }
                   // addstr is appended only in byte mode and only when text was cut; the plain
                   // character mode below never appends it.
                   filterStr = resultStr + addstr;
               }
           }
           else
           {
               if (filterStr.Length <= limitLen)
               {
                   return filterStr;
               }
               else
               {
                   // Character mode counts UTF-16 chars, so for "abcdef" and 4 it returns "abcd"
                   // with no suffix.
                   filterStr = filterStr.Substring(0, limitLen);
               }
           }
           return filterStr;
       }
       #endregion


       #region 置型控制
       /// <summary>
       /// 获得类型控制的文字如“只能输入英文字母”
       /// </summary>
       /// <param name="Type">类型参数</param>
       /// <param name="filter">过滤信息</param>
       /// <returns>返回附加了类型提示文字的过滤信息</returns> 
       public string GetType(string Type, string filter)
       {
           string ShowText = "";
           // The match is case-sensitive; an unknown or null Type leaves ShowText empty and filter
           // comes back unchanged.
           switch (Type)
           {
               case "AlphabetAndNumberOnly":
                   ShowText = "只能输入英文字母和数字";
                   break;
               case "AlphabetOnly":
                   ShowText = "只能输入英文字母";
                   break;
               case "Integer":
                   ShowText = "只能输入整数";
                   break;
               case "Decimal":
                   ShowText = "只能输入小数";
                   break;
               case "NumberOnly":
                   ShowText = "只能输入数字";
                   break;
               case "SwitchType":
                   ShowText = "只能输入1-7的数字";
                   break;
               default:
                   break;
           }

           if (ShowText.Equals(""))
           {
               return filter;
           }
           else
           {
               return filter + ShowText;
           }
       }

       #endregion
  
       #region 获得文件名
       /// <summary>
       /// 获得文件名称
       /// </summary>
       /// <param name="path"></param>
       /// <param name="i"></param>
       /// <returns></returns>
       public string GetFileName(string path, int i)
       {
           string FileName = path;
           // Page 1 and anything below gets no number: "list" with i=1 gives "list" plus the
           // extension, with i=3 "list_3" plus the extension.
           if (i <= 1)
           {
               FileName += xml_Folder_FileExt;
           }
           else
           {
               FileName = FileName + "_" + i + xml_Folder_FileExt;
           }
           return FileName;
       }
       #endregion

       #region 读模板
       /// <summary>
       /// 读取模板页
       /// </summary>
       /// <param name="FilePath">基于本程序根目录的相对路径</param>
       /// <returns></returns>
       public string ReadTemplate(string FilePath)
       {
           // MapPath turns the application-relative path into a physical one; the file is always
           // decoded as UTF-8.
           return File.ReadAllText(System.Web.HttpContext.Current.Server.MapPath(FilePath), System.Text.Encoding.GetEncoding("UTF-8"));
       }
       #endregion

       #region 自动格式化宽度
       /// <summary>
       /// 格式化表格宽度
       /// </summary>
       /// <param name="w">总宽度</param>
       /// <param name="cols">多少列</param>
       public string GetWidth(string w, int cols)
       {
           // "600px" over 4 columns gives "150px"; other input has "%" removed, so "100%" over 3
           // gives "33%". Division truncates, zero columns throws DivideByZeroException, and a
           // unit such as "em" throws FormatException.
           if (w.EndsWith("px"))
           {
               w = w.Replace("px", "");
               return Convert.ToString(Convert.ToInt32(w) / cols) + "px";
           }
           w = w.Replace("%", "");
           return Convert.ToString(Convert.ToInt32(w) / cols) + "%";
       }
       #endregion

       #region 设置根据SortType进行排序
       /// <summary>
       /// 获取排序类型
       /// </summary>
       /// <param name="SortType"></param>
       /// <returns></returns>
       public string GetOrder(string SortType)
       {
           string OrderName = "id";
           if (SortType == "" || SortType == null)
           {
               return OrderName;
           }
           // SortType only selects one of three fixed column names and is never put into the SQL
           // itself; matching is case-sensitive, so "Name" falls back to "id".
           switch (SortType)
           {
               case "name":
                   OrderName = "Title";
                   break;
               case "updatetime":
                   OrderName = "AddTime";
                   break;
               case "addtime":
                   OrderName = "AddTime";
                   break;
               default:
                   OrderName = "id";
                   break;
           }
           return OrderName;
       }
       /// <summary>
       /// 排序方向
       /// </summary>
       /// <param name="OrderType"></param>
       /// <returns></returns>
       public bool IsAscending(string OrderType)
       {
           // Only "DESC", in any casing, means descending; every other value, including an empty
           // one, is ascending, and null throws.
           return OrderType.ToUpper() == "DESC" ? false : true;
       }
       /// <summary>
       /// 排序方式
       /// </summary>
       /// <param name="SortType"></param>
       /// <param name="OrderType"></param>
       /// <returns></returns>
       public string GetOrderBy(string SortType, string OrderType)
       {
           if (IsAscending(OrderType))
           {
               // The leading space lets the fragment be appended directly after a WHERE clause or
               // table name.
               return " order by " + GetOrder(SortType);
           }
           else
           {
               return " order by " + GetOrder(SortType) + " desc";
           }
       }

       #endregion

       #region  自动中继
       /// <summary>
       /// 获得自动中继后的具体值
       /// </summary>
       /// <param name="input">input输入</param>
       /// <param name="Options">Options[列表的相关数目]</param>
       /// <param name="defaultValue">注：中继不能异位两层输出，即不能再加标签：&lt;NORBENEX&gt;中继标签起始地方&lt;/NORBENEX&gt;</param>
       /// <returns></returns>
       public string GetItemTemplate(string input, string Options, string defaultValue)
       {
           Regex regex;
           // Null Options throws; any option not listed falls through to the default pattern.
           switch (Options.ToLower())
           {
               case "escape"://<TEXTAREA>中的HTML转义
                   regex = new Regex(@"<TEXTAREA(?:(?!</TEXTAREA>)[\s\S])*?</TEXTAREA>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                   break;
               case "unescape"://<TEXTAREA>中的反HTML转义
                   // Group 1 here is the attribute text inside the opening TEXTAREA tag.
                   regex = new Regex(@"<TEXTAREA([^\f\n\r\t\v]*?)>((?:(?!</TEXTAREA>)[\s\S])*?)</TEXTAREA>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                   break;
               case "previousove"://移除后1/2个字符
                   regex = new Regex(@"<((/)?NORBENEX([^\f\n\r\t\v]*?)NORBENEX)>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                   break;
               default://原始输出
                   regex = new Regex(@"<((/)?NORBENEX(?:(?!</TEXTAREA>)[\s\S])*?NORBENEX)>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                   break;
           }
           Match m;
           string foundstr = "";
           m = regex.Match(input);
           // All matches are walked but only group 1 of the last one is kept, so earlier
           // occurrences are overwritten.
           while (m.Success)
           {
               foundstr = m.Groups[1].ToString();
               m = m.NextMatch();
           }
           // With no match, or an empty final capture, the caller's defaultValue is returned.
           if (ValidateHelper.IsBlank(foundstr))
           {
               foundstr = defaultValue;
           }
           return foundstr;
       }

       /// <summary>
       /// 前进隔一
       /// </summary>
       /// <param name="j"></param>
       /// <param name="str1"></param>
       /// <param name="str2"></param>
       /// <returns></returns>
       public string GetItem(int j, string str1, string str2)
       {
           // This alternates two values by index: j=0 gives str1, j=1 gives str2, j=2 gives str1
           // again.
           if ((j + 1) % 2 == 0)
               return str2;
           else
               return str1;
       }

       #endregion

       #region 字符串处理函数
       /// <summary> 
       /// 从最后一个字符串分割(Get最末尾str)
       /// </summary> 
       /// <param name="strOriginal">原始字符串</param> 
       /// <param name="strSymbol">字符串分割</param> 
       /// <returns></returns> 
       public static string GetLastStr(string strOriginal, string strSymbol)
       {
           // The text is lower-cased before the search, so the result is lower case:
           // "Docs/Report.PDF" with "." gives "pdf".
           strOriginal = strOriginal.ToLower();
           int start = strOriginal.LastIndexOf(strSymbol) + strSymbol.Length;
           strOriginal = strOriginal.Substring(start);
           return strOriginal;
       }
       #endregion

       #region 取留后缀图标
       /// <summary>
       /// 取留后缀图标
       /// </summary>
       /// <param name="FileExt"></param>
       /// <returns></returns>
       public string GetFileIcon(string FileExt)
       {
           // FileExt is placed into the image path as given, so the extension's casing must match
           // the icon file name.
           return "<img border='0' src='" + xml_Folder_Install + "/Images/ext/" + FileExt + ".gif'>";
       }
       #endregion

       #region 自动&lt;tr&gt;
       /// <summary>
       /// 在vs.net2005中,replace的变量必须双冒引起来,比如:前缀"&lt;td width=""99""&gt;",(99不是变量,不用双冒)
       /// </summary>
       /// <param name="j">循环参数</param>
       /// <param name="Cols">设置的列数</param>
       /// <param name="tdW">每列的宽度,在width="99"中传一个"99"进来,99是变量,需要双冒</param>
       /// <param name="input">传入的参数</param>
       /// <returns></returns>
       public string GetRows(int j, int Cols, string tdW, string input)
       {
           string str = "";
           // With Cols=3, j=0 opens a row, j=1 is a plain cell and j=2 closes the row. If the item
           // count is not a multiple of Cols, the caller must close the last row.
           if ((j % Cols) == 0)
           {
               // tdW is inserted without quotes, so any quoting must already be part of the value
               // passed in.
               str = "<tr><td width=" + tdW + ">" + input + "</td>";
           }
           else
           {
               if (((j + 1) % Cols) == 0)
               {
                   str = "<td width=" + tdW + ">" + input + "</td></tr>";

               }
               else
               {
                   str = "<td width=" + tdW + ">" + input + "</td>";
               }
           }
           return str;
       }
       #endregion

       #region 生成静态页面
       /// <summary>
       /// 生成静态页面
       /// </summary>
       /// <param name="FilePath">绝对路径/File/jsfile/</param>
       /// <param name="str"></param>
       public void MakeFile(string FilePath, string str)
       {
           string CName = HttpContext.Current.Server.MapPath(FilePath);
           // The false argument overwrites any existing file rather than appending to it; output
           // is always UTF-8.
           StreamWriter HFile = new StreamWriter(CName, false, Encoding.GetEncoding("UTF-8"));
           //1.文件名  2.是否追加到文件末 3.文件编码
           HFile.Write(str);
           HFile.Flush();
           HFile.Close();
           HFile = null;
       }
       #endregion

    }
}
