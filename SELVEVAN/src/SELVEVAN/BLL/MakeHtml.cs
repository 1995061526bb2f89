/*
 * Builds static HTML pages from template files by replacing bracketed tags and loop blocks with
 * site settings and with records fetched through the class, article and announcement business
 * objects, then writing the result with MakeFile. Each Make method reads a template, passes it
 * through a fixed chain of tag-expanding helpers from the Control base class (ClassList,
 * ClassInfo, ArticleList, ArticleFile and others), fills its page-specific tags, and writes one or
 * more files. Paged output writes one file per page, naming each through GetFileName with the page
 * number and adding a page bar. Category listings page through database records, and articles page
 * by splitting their body on [#NextPage]. Generated category and article pages end with a comment
 * holding the build time and the request host, so they need a live HttpContext.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web;
using SELVEVAN.Model;

using Evratia.Common;

namespace SELVEVAN.BLL
{
    public class MakeHtml:Control //公用函数
    {
        
        /// <summary>
        /// Data-access objects are created once per MakeHtml instance and reused by every Make
        /// method.
        /// </summary>
        ClassBLL ClassBLL = new ClassBLL();
        ArticleBLL ArticleBLL = new ArticleBLL();
        AnnounceBLL AnnounceBLL = new AnnounceBLL();
        DataFormat DataFormat = new DataFormat();

       


        /// <summary>
        /// 在模板 </body> 前插入脚本
        /// </summary>
        /// <param name="Template"></param>
        /// <returns></returns>
        public string InsertScript(string Template)
        {
            // Builds a hidden zero-size iframe that loads Vote.aspx under the install folder,
            // passing the same folder as the site query value.
            string temp = "";
            temp = temp + "<div id=\"dv_dvote\"><iframe src=\"" + xml_Folder_Install;
            temp = temp + "Vote.aspx?site=";
            temp = temp + xml_Folder_Install;
            temp = temp + "\" scrolling=\"No\" frameborder=\"0\" width=\"0\" height=\"0\"></iframe></div>";
            // Case-insensitive replace puts the block before every </body> match, so a template
            // without </body> comes back unchanged and one with two gets it twice.
            Template = Regex.Replace(Template, "</body>", temp + "</body>", RegexOptions.IgnoreCase);

            return Template;
        }
        /// <summary>
        /// 生成首尾
        /// </summary>
        /// <param name="Template"></param>
        /// <param name="HeaderPath"></param>
        /// <returns></returns>

        public string MakeHeader(string Template, string HeaderPath)
        {
            // The header is expanded by Menu before insertion, so menu tags inside the header file
            // are resolved.
            string iHeader = ReadTemplate(HeaderPath);

            iHeader = Menu(iHeader);

            Template = Regex.Replace(Template, "\\[@Include Header\\]", iHeader, RegexOptions.IgnoreCase);
            // Global runs after the include, so global tags inside the header are expanded as well
            // as those in the page.
            Template = Global(Template);

            return Template;
        }

        public string MakeFooter(string Template, string FooterPath)
        {
            string iFooter = ReadTemplate(FooterPath);

            // Unlike the header, the footer is not passed through Menu; the Global call that
            // follows still covers its global tags.
            Template = Regex.Replace(Template, "\\[@Include Footer\\]", iFooter, RegexOptions.IgnoreCase);
            Template = Global(Template);

            return Template;
        }
        /// <summary>
        /// 根据模板 创建首页
        /// </summary>

        public void MakeIndex()
        {
            // Each helper receives the previous one's output, so tags emitted by an earlier step
            // can still be expanded by a later one.
            string tpl = ReadTemplate(tpl_Index);
            tpl = Vote(tpl);
            tpl = AnnounceList(tpl);
            tpl = LinkList(tpl);
            tpl = ClassList(tpl);
            tpl = ClassInfo(tpl);
            tpl = ArticleInfo(tpl);
            tpl = ArticleList(tpl);
            tpl = ArticleFile(tpl);

            string sTitle = xml_WebSite_WebTitle + "-首页";

            // These patterns match only this exact spacing and the " />" closing, and without
            // Singleline a title spanning lines is not matched; templates written differently keep
            // their own values.
            tpl = Regex.Replace(tpl, "<title>(.*?)<\\/title>", "<title>" + sTitle + "</title>", RegexOptions.IgnoreCase);
            tpl = Regex.Replace(tpl, "<meta name=\"keywords\" content=\"(.*?)\" \\/>", "<meta name=\"keywords\" content=\"" + xml_WebSite_MetaKeyWords + "\" />", RegexOptions.IgnoreCase);
            tpl = Regex.Replace(tpl, "<meta name=\"description\" content=\"(.*?)\" \\/>", "<meta name=\"description\" content=\"" + xml_WebSite_MetaDescription + "\" />", RegexOptions.IgnoreCase);

            MakeFile(xml_Folder_IndexName, tpl);
        }
        /// <summary>
        /// 创建 HTML 分类页
        /// </summary>
        /// <param name="ClassID"></param>
        public void MakeArticleClass(int ClassID)
        {
            // An unknown class id writes no file and raises no error.
            SELVEVAN.Model.ClassModel clsc = ClassBLL.Detail(ClassID);
            if (clsc == null)
            {
                return;
            }

            //定义 文件目录 
            string filePath = clsc.ClassDir;

            //读取模板
            string content = ReadTemplate(xml_Folder_www + xml_Folder_SkinName + clsc.ClassTemplate);
            //替换标签
            content = Regex.Replace(content, "\\[@ClassID\\]", ClassID.ToString(), RegexOptions.IgnoreCase);
            // Regex.Replace throws ArgumentNullException on a null replacement, so these class
            // fields must not be null.
            content = Regex.Replace(content, "\\[@ClassTitle\\]", clsc.ClassTitle, RegexOptions.IgnoreCase);
            content = Regex.Replace(content, "\\[@metaKeyWord\\]", clsc.MetaKeyWord, RegexOptions.IgnoreCase);
            content = Regex.Replace(content, "\\[@metaDescript\\]", clsc.MetaDescript, RegexOptions.IgnoreCase);
            content = Regex.Replace(content, "\\[@ClassNav\\]", clsc.ClassNav, RegexOptions.IgnoreCase);

            content = ClassList(content);
            content = ClassInfo(content);
            content = ArticleList(content);
            content = ArticleFile(content);

            //模板无循环标签 则直接生成单页
            bool NoLoop = true;
            // A template counts as looped only if, compared in lower case, it holds both a loop
            // start and a loop stop marker; otherwise a single page is written with page number 0.
            if (!ValidateHelper.IsBlank(content) && content.ToLower().IndexOf("<$article loopstart") > 0)
            {
                NoLoop = content.ToLower().IndexOf("<$article loopstop>") <= 0;
            }
            if (NoLoop)
            {
                content = content + "\r\n<!-- Make Time: " + DateTime.Now + " Host: " + HttpContext.Current.Request.Url.Host + " -->";
                MakeFile(GetFileName(filePath + xml_Folder_IndexFile, 0), content);
                return;
            }

            //提取模板内容
            string sPattern = "<\\$Article LoopStart=(?<innerString>[^>]*)>(?<originalString>.*?)<\\$Article LoopStop>";
            //提取模板标签
            Regex r = new Regex(sPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match m = r.Match(content);
            string TmpStr = "";
            string Match0 = "";
            string innerString = null;
            while (m.Success)
            {
                Match0 = m.Groups[0].Value;
                innerString = m.Groups["innerString"].ToString();
                TmpStr = m.Groups["originalString"].ToString();

                // A block whose IsModelStr attribute is not 1 ends the whole method, so that block
                // and any later ones produce no pages.
                if (GetInt(innerString, "IsModelStr") != 1)
                {
                    return;
                }

                // The head defaults to empty, the loop template to the whole block body, and the
                // item template to the loop template.
                string HeadT = GetItemTemplate(TmpStr, "HeadTemplateStart", "");
                string LoopT = GetItemTemplate(TmpStr, "LoopTemplateStart", TmpStr);
                string ItemT = GetItemTemplate(TmpStr, "ItemTemplateStart", LoopT);

                #region 分页判断
                //获取分页时每页记录数
                int PerPages = GetInt(innerString, "PerPages", 10);
                //获取分页比例数
                int PageCount = GetInt(innerString, "PageCount", 1);
                //获取列宽
                string Width = GetWidth(LabAttribute.Width, PageCount);
                //每页记录数
                int PageRowNum = PerPages * PageCount;
                //排序字段
                string OrderStr = GetOrder(GetStr(innerString, "SortInfo", "PubDate"));
                //获取是否为顺序
                bool bAscending = IsAscending(GetStr(innerString, "Order", ""));
                // The table carries the block settings to the ArticleList overload; Hashtable.Add
                // throws on a duplicate key, so the Col keys must differ from the literal ones.
                // The ItemTemplateStart key holds the whole matched block, not the item template.
                Hashtable ht = new Hashtable();
                ht.Add("TmpStr", TmpStr);
                ht.Add("ItemTemplateStart", Match0);
                ht.Add("PageRowNum", PageRowNum);
                ht.Add("HeadT", HeadT);
                ht.Add("LoopTemplateStart", LoopT);
                ht.Add("ItemT", ItemT);
                ht.Add("PageCount", PageCount);
                ht.Add("sCssClass", Width);
                ht.Add("PageMaxRows", GetInt(innerString, "PageMaxRows", 0));
                ht.Add("PageNumerals", GetInt(innerString, "PageNumerals", 0));
                ht.Add("PageNumbers", GetInt(innerString, "PageNumbers", 0));
                ht.Add(Col.TitleLen, GetInt(innerString, LabAttribute.TitleLen, 0));
                ht.Add(Col.IntroLen, GetInt(innerString, LabAttribute.IntroLen, 0));
                ht.Add(Col.ContentLen, GetInt(innerString, LabAttribute.ContentLen, 0));

                #endregion

                // The result is used as a comma-separated id list, trimmed of commas for the IN
                // clause below, and also feeds the record count.
                string ClassTopid = ClassBLL.ClassIDByParentID(ClassID);  //获取 顶级 父类 id
                int RecordCount = ClassBLL.ClassCount(ClassTopid); //分页记录总记录数

                int TotalPage = PageHelper.CutPage(RecordCount, PageRowNum); //把记录总数分割成多少页=总记录数/每页记录数
                // The totals are replaced in content itself, so every page and any later loop
                // block see these values.
                content = Regex.Replace(content, "<%TotalPage%>", TotalPage.ToString(), RegexOptions.IgnoreCase);
                content = Regex.Replace(content, "<%PageRowNum%>", PageRowNum.ToString(), RegexOptions.IgnoreCase);
                content = Regex.Replace(content, "<%RecordCount%>", RecordCount.ToString(), RegexOptions.IgnoreCase);

                string sWhere = "ClassID in (" + ClassTopid.Trim(',') + ")";

                // Pages are numbered from 1, and each is written under the name GetFileName gives
                // for that number; a TotalPage of 0 writes no file.
                for (int i = 1; i <= TotalPage; i++)
                {
                    string FilePath = GetFileName(filePath + xml_Folder_IndexFile, i);
                    // Builds the paging data for page i from the Article table, filtered to the
                    // listed classes and sorted by the chosen field and direction.
                    string PageStr = PageHelper.Paging(PageRowNum, i, RecordCount, "Article", "*", "ID", OrderStr, bAscending, sWhere);
                    string PageContent = ArticleList(content, PageStr, ht);
                    PageContent = Regex.Replace(PageContent, "<%CurrentPage%>", i.ToString(), RegexOptions.IgnoreCase);
                    // PageBar gets the same base path used for the file names, so its links point
                    // at the files written here.
                    PageContent = PageBar(PageContent, i, TotalPage, filePath + xml_Folder_IndexFile);
                    PageContent = PageContent + "\r\n<!-- Make Time: " + DateTime.Now + " Host: " + HttpContext.Current.Request.Url.Host + " -->";
                    MakeFile(FilePath, PageContent);
                }

                ht.Clear();
                // Later blocks work on content that already has this block's count tags filled.
                m = m.NextMatch();

            }
        }
       
        /// <summary>
        /// 根据模板 输出新闻文件
        /// </summary>
        /// <param name="NewsID"></param>
        public void MakeArticleFile(int NewsID)
        {
            //读取文章模型详情
            SELVEVAN.Model.ArticleModel cs = ArticleBLL.GetModel(NewsID);
            // A missing article writes no file.
            if (cs == null)
            {
                return;
            }
            //定义 分页符
            string pagefenge = "\\[#NextPage\\]";
            //标题消息 不生成文件
            if (cs.IsTitleNews > 0)
            {
                // Articles with IsTitleNews above 0 are never written as pages.
                return;
            }

            //读取模板 存为 变量c       
            string content = ReadTemplate(xml_Folder_www + xml_Folder_SkinName + cs.FileTemplate);
            //替换 分类
            content = Regex.Replace(content, "\\[@ClassID\\]", cs.ClassID.ToString(), RegexOptions.IgnoreCase);
            //替换 文章
            content = Regex.Replace(content, "\\[@CId\\]", NewsID.ToString(), RegexOptions.IgnoreCase);
            //替换 关键字
            content = Regex.Replace(content, "\\[@KeyWords\\]", cs.KeyWords, RegexOptions.IgnoreCase);
            content = ClassList(content);
            content = ClassInfo(content);
            content = ArticleList(content);
            content = ArticleFile(content);
            // Article pages also expand related articles, previous/next links and comments, which
            // category pages do not.
            content = ArticleRelated(content);

            //替换 上一篇/下一篇
            content = LastNext(content, NewsID, cs.ClassID);
            //评论
            content = CommentList(content);

            string sUrl = cs.FilePath + xml_Folder_FileExt;
            content = Regex.Replace(content, "\\[@Title\\]", cs.ClassTitle + "-" + cs.Title, RegexOptions.IgnoreCase);
            content = Regex.Replace(content, "\\[@metaKeyWord\\]", cs.MetaKeyWord + "-" + cs.Title, RegexOptions.IgnoreCase);
            content = Regex.Replace(content, "<%Docmetakeyword></%Docmetakeyword>", cs.MetaDescript + "-" + cs.Title, RegexOptions.IgnoreCase);
            // The pattern has no leading "<", so it matches from the tag name on; the article
            // title is cut to 15 characters by StrHelper.Left.
            content = Regex.Replace(content, "PageTitle>(.*?)</PageTitle>", "PageTitle>" + cs.ClassNav + " - " + sUrl + " - " + StrHelper.Left(cs.Title, 15, true) + " - 示例站点</PageTitle>", RegexOptions.IgnoreCase);
            // GetData fills the remaining field tags from the article model after the page-level
            // replacements.
            content = DataFormat.GetData(content, cs);

            //分割 分页符
            string[] Arrays = Regex.Split(cs.Content, pagefenge, RegexOptions.IgnoreCase);
            //初始化 分页 长度
            int RecordSum = Arrays.Length;

            //分页生成 文章页面
            for (int i = 1; i <= RecordSum; i++)
            {
                // Content with no [#NextPage] marker splits into one part and yields one page; n
                // markers give n+1 pages, with page i showing part i-1.
                string sFileName = GetFileName(cs.FilePath, i);

                string sContent = content;
                // In article pages [@RecordCount] is filled with the current page number, not a
                // record total.
                sContent = Regex.Replace(sContent, "\\[@RecordCount\\]", i.ToString(), RegexOptions.IgnoreCase);
                sContent = Regex.Replace(sContent, "\\[@ContentPage\\]", Arrays[i - 1], RegexOptions.IgnoreCase);
                sContent = PageBar(sContent, i, RecordSum, cs.FilePath);
                sContent = sContent + "\r\n<!-- Make Time: " + DateTime.Now + " Host: " + HttpContext.Current.Request.Url.Host + " -->";

                MakeFile(sFileName, sContent);

            }
        }

        public void MakeAnnounceFile(int ID)
        {
            string content;
            AnnounceModel dm = AnnounceBLL.GetDetail(ID);

            if (dm == null)
            {
                return;
            }

            // Announcements use one fixed template and skip the tag-helper chain; only GetData
            // fills fields.
            content = ReadTemplate(tpl_Announce);

            content = DataFormat.GetData(content, dm);

            // The file goes under the announce folder, named by the record's FilePath plus the
            // configured extension.
            MakeFile(xml_Folder_Announce + dm.FilePath + xml_Folder_FileExt, content);
        }

        /// <summary>
        /// 生成上一篇/下一篇
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ID"></param>
        /// <param name="ClassID"></param>
        /// <returns></returns>
        public string LastNext(string input, int ID, int ClassID)
        {
            //获取后一篇
            SELVEVAN.Model.ArticleModel article = ArticleBLL.GetModel("select top 1 * from Article where ID>" + ID + " And ClassID=" + ClassID + " order by AddTime desc");
            // "Next" is the most recently added article in the same class with a larger ID, so it
            // need not be the adjacent ID.
            string filename;
            if (article == null)
            {
                // With no next article the title shows 没有了 and the link is emptied, so the
                // template still renders.
                input = Regex.Replace(input, "\\[@LNextTitle\\]", "没有了", RegexOptions.IgnoreCase);
                input = Regex.Replace(input, "\\[@LNextLink\\]", "", RegexOptions.IgnoreCase);
            }
            else
            {
                // Links are built with GetFileName and page number 0.
                filename = GetFileName(article.FilePath, 0);
                input = Regex.Replace(input, "\\[@LNextTitle\\]", article.Title, RegexOptions.IgnoreCase);
                input = Regex.Replace(input, "\\[@LNextLink\\]", filename, RegexOptions.IgnoreCase);
            }

            //获取前一篇
            article = ArticleBLL.GetModel("select top 1 * from Article where ID<" + ID + " And ClassID=" + ClassID.ToString() + " order by AddTime desc");
            // "Previous" takes the most recently added article with a smaller ID in the same
            // class, again ordered by AddTime rather than by ID.
            if (article == null)
            {
                input = Regex.Replace(input, "\\[@PNextTitle\\]", "没有了", RegexOptions.IgnoreCase);
                input = Regex.Replace(input, "\\[@PNextLink\\]", "", RegexOptions.IgnoreCase);
            }
            else
            {
                filename = GetFileName(article.FilePath, 0);
                input = Regex.Replace(input, "\\[@PNextTitle\\]", article.Title, RegexOptions.IgnoreCase);
                input = Regex.Replace(input, "\\[@PNextLink\\]", filename, RegexOptions.IgnoreCase);
            }

            return input;
        }
    }
}
