/*
 * An admin page that lists the installed templates and lets an administrator make one current or
 * delete it. On first load, the OpType query value picks setSkin or delSkin. setSkin copies each
 * top-level .htm file of a template folder into a matching www folder, rewriting attribute
 * addresses on the way. It then wraps every page except head.htm and foot.htm with those two files
 * and scripts, and records the template in FolderSetting.xml. delSkin removes both folders unless
 * the template is the current one. InitData then reads each template folder's webinfo.info into
 * the repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;
using SELVEVAN.BLL;

using Evratia.Common;
namespace SELVEVAN.WebUI.Admin
{
    public class Template : BaseAdmin
    {
        protected HtmlForm myForm;
        /// <summary>
        /// Repeater that InitData binds to the table of template folders.
        /// </summary>
        protected Repeater rp1;

        /// <summary>
        /// One MakeHtml instance writes every generated file and builds the header, footer and
        /// script wrapping in setSkin.
        /// </summary>
        private MakeHtml html = new MakeHtml();

        public Template() { }

        private void Page_Load(object Sender, EventArgs E)
        {
            PageBegin();
            // Operations run only on the initial GET, not on postbacks. InitData runs after either
            // one, so the listing reads the folders as that operation left them.
            if (!this.Page.IsPostBack)
            {
                //添加
                if (StrHelper.GetStr(this, "OpType") == "添加")
                {
                    //使用
                    setSkin(StrHelper.GetStr(this, "SkinSpaceName"), StrHelper.GetStr(this, "SkinName"));
                }
                //删除如果文件名为网站当前模板则不能删除
                if (StrHelper.GetStr(this, "OpType") == "删除")
                {
                    delSkin(StrHelper.GetStr(this, "SkinSpaceName"));
                }
                //查询部分
                InitData();
            }
        }

        #region 使用和删除部分


        //使用指定模板它包括信息修改www目录下的生成页面
        private void setSkin(string SkinSpaceName, string SkinName)
        {
            try
            {
                // Rejects empty, "." and "..", and any name with characters invalid in a file
                // name, such as path separators, so the value names a single child of the template
                // folder.
                if (!IsFolderName(SkinSpaceName))
                {
                    throw new ArgumentException("模板目录名无效");
                }
                string memberFileNamePath = Server.MapPath(xml_Folder_Template + SkinSpaceName);
                //写入文件
                string wwwFilesPath = Server.MapPath(xml_Folder_www + SkinSpaceName);
                // The destination folder is created first, so the copies have somewhere to be
                // written.
                if (!Directory.Exists(wwwFilesPath))
                {
                    Directory.CreateDirectory(wwwFilesPath);
                }
                // TopDirectoryOnly means subfolders and non-.htm files of the template are not
                // copied by this loop.
                string[] files = Directory.GetFiles(memberFileNamePath, "*.htm", SearchOption.TopDirectoryOnly);
                string memberFileName;
                string fileText;
                string[] files1;
                string fileNames;
                string wwwFilesStream;

                for (int i = 0; i < files.Length; i++)
                {
                    memberFileName = Path.GetFileName(files[i]);	
                    // Each page is read as UTF-8, and its attribute addresses are rewritten by
                    // Relative2Absolute before the copy is written.
                    fileText = Relative2Absolute(File.ReadAllText(files[i], Encoding.GetEncoding("utf-8")));
                    html.MakeFile(xml_Folder_www + SkinSpaceName + "/" + memberFileName, fileText);
                }
                // This second pass reads the www folder itself, so it sees the rewritten copies
                // and also any .htm files already there.
                files1 = Directory.GetFiles(wwwFilesPath, "*.htm", SearchOption.TopDirectoryOnly);
                //取出生成的页面加入相关脚本
                for (int i = 0; i < files1.Length; i++)
                {
                    fileNames = Path.GetFileName(files1[i]);
                    wwwFilesStream = File.ReadAllText(files1[i], Encoding.GetEncoding("utf-8"));
                    // head.htm and foot.htm are not wrapped into themselves; ToLower makes the
                    // check case-insensitive, so Head.HTM is skipped too.
                    if (fileNames.ToLower() != "head.htm" && fileNames.ToLower() != "foot.htm")
                    {
                        // The order is header, then footer, then script insertion on the combined
                        // text.
                        wwwFilesStream = html.MakeHeader(wwwFilesStream, xml_Folder_www + SkinSpaceName + "/" + "head.htm");
                        wwwFilesStream = html.MakeFooter(wwwFilesStream, xml_Folder_www + SkinSpaceName + "/" + "foot.htm");
                        wwwFilesStream = html.InsertScript(wwwFilesStream);
                    }
                    html.MakeFile(xml_Folder_www + SkinSpaceName + "/" + fileNames, wwwFilesStream);
                }
                //修改
                //修改网站模板名
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(HttpContext.Current.Server.MapPath("/glb/FolderSetting.xml"));
                // The value is stored with a trailing slash, for example "blue/", which matches
                // how delSkin and CheckName append "/" before comparing with xml_Folder_SkinName.
                // If no SkinName element exists, indexing gives null and the resulting exception
                // is reported by the catch below.
                xmlDoc.GetElementsByTagName("SkinName")[0].InnerText = SkinSpaceName + "/";

                xmlDoc.Save(HttpContext.Current.Server.MapPath("/glb/FolderSetting.xml"));

                BaseGlobal.LoadSiteMessage(); //网站配置文件

                JsHelper.AlertUrl("【" + SkinName + "】已成为当前网站模板", "Template.aspx");
            }
            catch (Exception ex)
            {
                // Any failure, including an invalid name or a missing template folder, is shown
                // with its message before redirecting back to the list.
                JsHelper.AlertUrl("【" + SkinName + "】成为当前网站模板失败：" + ex.Message, "Template.aspx");
            }
        }

        //删除指定模板
        private void delSkin(string skinName)
        {
            try
            {
                if (!IsFolderName(skinName))
                {
                    throw new ArgumentException("模板目录名无效");
                }
                // Ordinal comparison: "blue" becomes "blue/", and if that equals the current skin
                // setting, deletion is refused.
                if ((skinName + "/") != xml_Folder_SkinName)
                {
                    // Both the template source and its generated www copy are removed.
                    FsoHelper.DeleteChildFolder(xml_Folder_Template + skinName);
                    FsoHelper.DeleteChildFolder(xml_Folder_www + skinName);
                    JsHelper.AlertUrl("模板【" + skinName + "】已经成功删除", "Template.aspx");
                }
                else
                {
                    JsHelper.Alert("模板【" + skinName + "】正在使用此模板不能删除");
                }
            }
            catch (Exception ex)
            {
                JsHelper.AlertUrl("模板【" + skinName + "】删除失败：" + ex.Message, "Template.aspx");
            }

        }

        //模板目录名必须是模板文件夹下的单个目录名
        private static bool IsFolderName(string name)
        {
            // For example, "..\\x" fails because of the backslash, and "blue" passes.
            return !string.IsNullOrEmpty(name)
                && name != "."
                && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
        #endregion

        /// <summary>
        /// Returns "extends" when the folder is the current template and "notExtends" otherwise, so
        /// each listed row can be marked.
        /// </summary>
        public string CheckName(string SkinSpaceName)
        {
            //为当前文件夹
            if (ValidateHelper.IsConsistant(SkinSpaceName + "/", xml_Folder_SkinName))
            {
                return "extends";
            }
            else
            {
                return "notExtends";
            }
        }
        #region 初始化数据

        private void InitData()
        {
            // Files holds the bare folder name, and FilesName holds the path of that folder's
            // demo.gif preview.
            DataTable dt = new DataTable();

            dt.Columns.Add("FilesName", typeof(string));
            dt.Columns.Add("TemplateName", typeof(string));
            dt.Columns.Add("Version", typeof(string));
            dt.Columns.Add("Publisher", typeof(string));
            dt.Columns.Add("Author", typeof(string));
            dt.Columns.Add("WebAddress", typeof(string));
            dt.Columns.Add("Files", typeof(string));

            string[] memberFilesPath = Directory.GetDirectories(Server.MapPath(xml_Folder_Template));

            for (int i = 0; i < memberFilesPath.Length; i++)
            {

                // Every subfolder must contain webinfo.info with all five elements. A missing file
                // or element throws here, and InitData does not catch it.
                XPathDocument xpathDoc = new XPathDocument(memberFilesPath[i] + "/webinfo.info");

                XPathNavigator nav = xpathDoc.CreateNavigator();

                DataRow dr = dt.NewRow();

                dr["TemplateName"] = nav.SelectSingleNode("//TemplateName").Value;
                dr["Version"] = nav.SelectSingleNode("//Version").Value;
                dr["Publisher"] = nav.SelectSingleNode("//Publisher").Value;
                dr["Author"] = nav.SelectSingleNode("//Author").Value;
                dr["WebAddress"] = nav.SelectSingleNode("//WebAddress").Value;
                dr["Files"] = Path.GetFileName(memberFilesPath[i]);

                dr["FilesName"] = xml_Folder_Template + Path.GetFileName(memberFilesPath[i]) + "/" + "demo.gif";
                dt.Rows.Add(dr);
            }
            CtrlHelper.BindCtrl(dt.DefaultView, rp1);
        }
        #endregion

        #region 相对地址转绝对地址
        private string Relative2Absolute(string text)
        {
            try
            {
                // Matches whitespace, then optionally src or http:, then =, then a quoted value
                // without angle brackets, such as src="img/a.gif". A plain href= is not matched,
                // because a name other than src or http: cannot sit between the whitespace and =.
                text = Regex.Replace(text, @"([\s]+(?:http\:|src)?[\s]*=[\s]*(?:'[^<>']*'|""[^<>""]*""))", RegexMatch, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            }
            catch (Exception ex)
            {
                // Only the inner message is kept in the rethrown exception.
                throw new Exception("相对地址转为绝对地址正则转换时错误" + ex.Message);
            }
            return text;
        }

        private string Relative2Absolute2(string text)
        {
            try
            {
                // Same scheme as Relative2Absolute, but for content= and href= values, using
                // RegexMatch2.
                text = Regex.Replace(text, @"((?:content|href)[\s]*=[\s]*(?:'[^<>']*'|""[^<>""]*""))", RegexMatch2, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            }
            catch (Exception ex)
            {
                throw new Exception("相对地址转为绝对地址正则转换时错误" + ex.Message);
            }
            return text;
        }

        /// <summary>
        /// Match evaluator for Relative2Absolute. A quoted value that does not start with // or a
        /// scheme such as http: gets the template folder and SkinSpaceName prefixed. With
        /// SkinSpaceName "blue", src="img/a.gif" becomes src="" followed by xml_Folder_Template +
        /// "blue/img/a.gif".
        /// </summary>
        private string RegexMatch(Match match)
        {
            // If the match failed, ret stays empty and the prefix step has nothing to change.
            string ret = "";
            try
            {
                if (match.Success)
                {
                    ret = match.Value;
                    // Unless the match is a bare = with no attribute name, any literal text
                    // http:\/\/ inside it is stripped.
                    if (!Regex.IsMatch(match.Value, @"^[\s]+(?!http\:)[\s]*=", RegexOptions.Compiled | RegexOptions.IgnoreCase))
                    {
                        ret = Regex.Replace(match.Value, @"(http:\\/\\/)(?!http\:)", "", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                    }
                }
                //相对地址(不以//或http:等开头)在引号之后、地址之前加上模板目录
                ret = Regex.Replace(ret, @"=[\s]*['""](?!//|[a-zA-Z]+:)", m => m.Value + xml_Folder_Template + StrHelper.GetStr(this, "SkinSpaceName") + "/");
            }
            catch (Exception ex)
            {
                // The message carries the offending match text; Relative2Absolute then wraps it
                // again with its own prefix.
                throw new Exception("RegexMatch函数转换失败" + match.Value + "：" + ex.Message);
            }
            return ret;
        }

        private string RegexMatch2(Match match)
        {
            string ret = "";
            try
            {
                if (match.Success)
                {
                    ret = match.Value;
                    // Values whose content begins with 'js or 'css keep their text, and the others
                    // have literal http:\/\/ stripped.
                    if (!Regex.IsMatch(match.Value, @"content[\s]*=[\s]*('js|'css)", RegexOptions.IgnoreCase | RegexOptions.Compiled))
                    {
                        ret = Regex.Replace(match.Value, @"(http:\\/\\/)(?!http\:)", "", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    }
                }
                // Removes any occurrence of the install folder plus the www folder plus a double
                // quote from the matched text.
                string wwwPattern = xml_Folder_Install + xml_Folder_www + "\"";
                ret = Regex.Replace(ret, wwwPattern, "", RegexOptions.IgnoreCase);
            }
            catch (Exception ex)
            {
                throw new Exception("RegexMatch函数转换失败" + match.Value + "：" + ex.Message);
            }
            return ret;
        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit and registers nothing.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
