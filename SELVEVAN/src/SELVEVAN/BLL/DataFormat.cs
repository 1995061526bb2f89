/*
 * Fills HTML template text for articles, uploaded files, classes, announcements, comments and
 * links by replacing literal "{$Name}" tokens with values from model objects. Each GetData
 * overload runs a fixed sequence of case-insensitive Regex.Replace calls over the string and
 * returns the result. The list overloads take a zero-based index j and the whole array, so a
 * caller renders one row per call and the method can write that row's position and the array
 * length as counters. The article, announcement, comment and link overloads also call GetDateTime,
 * which expands the shared date and time tokens from the item's AddTime. GetKeyWordSql is
 * separate: it turns a '|'-separated keyword list into an OR of LIKE conditions appended to a
 * filter string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SELVEVAN.Model;

namespace SELVEVAN.BLL
{
    /// <summary>
    /// Holds no state of its own beyond the readonly patterns set at construction; each method
    /// reads only its arguments and the inherited folder and extension values, so one instance can
    /// render any number of rows in turn.
    /// </summary>
    public class DataFormat : SELVEVAN.BLL.Common
    {
        #region 标签
        //Hashtable keys of the title, intro and content cut lengths (filled by Control under Col.*)
        protected const string NameSpecialMaxNum_lbl = Col.TitleLen;
        protected const string NameIntroMaxNum_lbl = Col.IntroLen;
        protected const string NameContentMaxNum_lbl = Col.ContentLen;

        //Article
        protected readonly string lbl_article_id = @"\{\$ArticleID\}";
        /// <summary>
        /// Each pattern escapes '{', '$' and '}' so it matches the literal token text, e.g.
        /// "{$Title}". Because the closing brace is part of the pattern, "{$Title}" never matches
        /// inside "{$Title2}" or "{$TitleCut}". Tokens such as {$Hits}, {$Num}, {$Total} and
        /// {$KeyWordsJs} are shared by several overloads, and each overload fills them with its own
        /// values.
        /// </summary>
        protected readonly string lbl_article_title = @"\{\$Title\}";
        protected readonly string lbl_article_title2 = @"\{\$Title2\}";
        protected readonly string lbl_batch_article_title = @"\{\$TitleCut\}";
        protected readonly string lbl_article_sub_title = @"\{\$SubTitle\}";
        protected readonly string lbl_article_filepath = @"\{\$FilePath\}";
        protected readonly string lbl_article_author = @"\{\$Author\}";
        protected readonly string lbl_article_source = @"\{\$Source\}";
        protected readonly string lbl_article_editor = @"\{\$Editor\}";
        protected readonly string lbl_article_intro = @"\{\$Intro\}";
        protected readonly string lbl_batch_article_intro = @"\{\$IntroCut\}";
        protected readonly string lbl_batch_article_content = @"\{\$ContentCut\}";
        protected readonly string lbl_article_pic_url = @"\{\$PicUrl\}";
        protected readonly string lbl_article_class_id = @"\{\$ArticleClassID\}";
        protected readonly string lbl_article_class_name = @"\{\$ArticleClassName\}";
        protected readonly string lbl_article_class_dir = @"\{\$ArticleClassDir\}";
        protected readonly string lbl_article_keywords = @"\{\$KeyWords\}";
        protected readonly string lbl_keywords = @"\{\$KeyWordsJs\}";
        protected readonly string lbl_comment_count = @"\{\$CommentCountUrl\}";
        protected readonly string lbl_picture_target = @"\{\$Picture\}";
        protected readonly string lbl_hits = @"\{\$Hits\}";
        protected readonly string lbl_num = @"\{\$Num\}";
        protected readonly string lbl_total = @"\{\$Total\}";

        //Upfile
        protected readonly string lbl_upfile_title = @"\{\$FileTitle\}";
        /// <summary>
        /// {$FileUrl} and {$FilePosition} are both built from the file's FID rather than from its
        /// file name.
        /// </summary>
        protected readonly string lbl_upfile_pic_listview = @"\{\$SmallPic\}";
        protected readonly string lbl_upfile_filename = @"\{\$FileName\}";
        protected readonly string lbl_upfile_complete_address = @"\{\$FileUrl\}";
        protected readonly string lbl_upfile_filetype = @"\{\$FileType\}";
        protected readonly string lbl_filesize = @"\{\$FileSize\}";
        protected readonly string lbl_position = @"\{\$FilePosition\}";
        protected readonly string lbl_upfile_num_jishu = @"\{\$FileNum\}";
        protected readonly string lbl_upfile_num_total = @"\{\$FileTotal\}";

        //Class
        protected readonly string lbl_class_id = @"\{\$ClassID\}";
        /// <summary>
        /// {$ClassListLink} and {$ClassLink} are both replaced with the bare ClassID, not a full
        /// address, so the template must supply the rest of the link around the token.
        /// </summary>
        protected readonly string lbl_class_name = @"\{\$ClassName\}";
        protected readonly string lbl_class_dir = @"\{\$ClassDir\}";
        protected readonly string lbl_class_child = @"\{\$ClassChild\}";
        protected readonly string lbl_class_num = @"\{\$ClassNum\}";
        protected readonly string lbl_class_total = @"\{\$ClassTotal\}";
        protected readonly string lbl_class_list_link = @"\{\$ClassListLink\}";
        protected readonly string lbl_class_link = @"\{\$ClassLink\}";

        //Announce
        protected readonly string lbl_announce_title = @"\{\$AnnTitle\}";
        /// <summary>
        /// {$AnnUrl} is filled with the announcement folder, then FilePath, then the file
        /// extension, joined directly.
        /// </summary>
        protected readonly string lbl_content = @"\{\$AnnContent\}";
        protected readonly string lbl_author = @"\{\$AnnAuthor\}";
        protected readonly string lbl_announce_url = @"\{\$AnnUrl\}";

        //Comment
        protected readonly string lbl_comment_id = @"\{\$CommentID\}";
        /// <summary>
        /// {$CommentName} and {$CommentContent} are written HTML-encoded, while {$CommentIP}
        /// receives a masked address rather than the stored one.
        /// </summary>
        protected readonly string lbl_comment_info_id = @"\{\$CommentInfoID\}";
        protected readonly string lbl_comment_name = @"\{\$CommentName\}";
        protected readonly string lbl_comment_face = @"\{\$CommentFace\}";
        protected readonly string lbl_comment_content = @"\{\$CommentContent\}";
        protected readonly string lbl_comment_ip = @"\{\$CommentIP\}";

        //Link
        protected readonly string lbl_link_name = @"\{\$LinkName\}";
        /// <summary>
        /// {$Seq} carries the one-based position of a link, while the link overload fills {$Num}
        /// with the zero-based index.
        /// </summary>
        protected readonly string lbl_link_logo = @"\{\$LinkLogo\}";
        protected readonly string lbl_link_url = @"\{\$LinkUrl\}";
        protected readonly string lbl_jisu = @"\{\$Seq\}";

        //Date and time
        protected readonly string lbl_post_datetime = @"\{\$DateTime\}";
        /// <summary>
        /// Only GetDateTime expands these tokens; every part except {$Year} and {$DateTime} is
        /// padded to two digits.
        /// </summary>
        protected readonly string lbl_post_year = @"\{\$Year\}";
        protected readonly string lbl_post_month = @"\{\$Month\}";
        protected readonly string lbl_post_day = @"\{\$Day\}";
        protected readonly string lbl_post_hour = @"\{\$Hour\}";
        protected readonly string lbl_post_minute = @"\{\$Minute\}";
        protected readonly string lbl_post_second = @"\{\$Second\}";
        #endregion

        /// <summary>
        /// 替换单篇文章的数据
        /// </summary>
        /// <param name="input">html内容字符串</param>
        /// <param name="ArticleM">文章模型</param>
        /// <returns>返回替换字符后的字符串</returns>
        public string GetData(string input, ArticleModel ArticleM)
        {
            //文章ID
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_id, ArticleM.ID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //文章标题
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_title, ArticleM.Title, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // {$Title2} receives the same unmodified Title as {$Title}; this overload neither cuts
            // nor colours titles. Regex.Replace throws ArgumentNullException on a null
            // replacement, so every string field used here must be non-null, with an empty string
            // standing for a missing value.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_title2, ArticleM.Title, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            //文章更多信息
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_sub_title, ArticleM.SubTitle, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章副标题
            // The link is FilePath followed directly by the inherited extension value.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_filepath, ArticleM.FilePath + xml_Folder_FileExt, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章路径
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_author, ArticleM.Author, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章作者
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_source, ArticleM.Source, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章来源

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_editor, ArticleM.Editor, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章编辑
            // {$Intro} gets the full Intro; only the batch overload cuts it.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_intro, ArticleM.Intro, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章摘要

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_pic_url, ArticleM.PicUrl, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//图片名称

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_class_id, ArticleM.ClassID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目ID
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_class_name, ArticleM.ClassName, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目名称
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_class_dir, ArticleM.ClassDir, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目目录 

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_keywords, ArticleM.KeyWords, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_hits, ArticleM.Hits.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            //文章关键词
            string KeyValue = "";
            // {$KeyWordsJs} is not filled with keywords. It becomes a script tag whose src calls
            // AjaxPost.aspx with t=addhit, ChannelID=1 and the article ID. For example, ID 42
            // gives a src ending in "AjaxPost.aspx?t=addhit&ChannelID=1&id=42".
            KeyValue += "<script type=\"text/javascript\" src=\"";
            KeyValue += xml_Folder_Install + "AjaxPost.aspx?t=addhit&ChannelID=1&id=" + ArticleM.ID + "\"";
            KeyValue += "></script>";
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_keywords, KeyValue, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // {$CommentCountUrl} receives the Comment.aspx address with InfoID set to the article
            // ID, not a count.
            string ArticleCommentCount = xml_Folder_Install + "Comment.aspx?InfoID=" + ArticleM.ID;//获取评论数量
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_comment_count, ArticleCommentCount, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Date tokens are expanded last, after every field value has been inserted.
            input = GetDateTime(input, ArticleM.AddTime);//文章时间
            return input;
        }

        #region 批量获取文章 支持文字截取
        /// <summary>
        /// 替换文章的数据 支持批量替换文章
        /// </summary>
        /// <param name="j">第几条信息</param>
        /// <param name="input">html内容字符串</param>
        /// <param name="ArticleMM">文章列表模型,可支持多个文章</param>
        /// <param name="ht">截取长度设置</param>
        /// <returns>返回替换字符后的字符串</returns>
        public string GetData(int j, string input, ArticleModel[] ArticleMM, System.Collections.Hashtable ht)
        {
            // The Hashtable indexer returns null for a missing key, and ToString on that null
            // throws NullReferenceException. The caller must therefore supply all three length
            // keys, even when no cutting is wanted.
            int NameSpecialMaxNum = Evratia.Common.StrHelper.ToNum(ht[NameSpecialMaxNum_lbl].ToString());
            int NameIntroMaxNum = Evratia.Common.StrHelper.ToNum(ht[NameIntroMaxNum_lbl].ToString());
            int NameContentMaxNum = Evratia.Common.StrHelper.ToNum(ht[NameContentMaxNum_lbl].ToString());

            // ArticleMM[j] must exist, so j must lie between 0 and Length-1; otherwise indexing
            // throws IndexOutOfRangeException.
            string SetAricleTitle = ArticleMM[j].Title;
            string SetAricleIntro = ArticleMM[j].Intro;
            string SetArticleContent = ArticleMM[j].Content;

            if (NameSpecialMaxNum > 0)
            {
                // The configured length is doubled before CutStr receives it, so a TitleLen of 10
                // passes 20, along with the true flag and the "..." suffix.
                SetAricleTitle = CutStr(SetAricleTitle, NameSpecialMaxNum * 2, true, "...");
            }

            // Only the cut title used for {$TitleCut} is wrapped in a font tag. {$Title} below
            // still gets the plain, uncut Title. For example, TitleColor "red" and title "News"
            // give <font color="red">News</font>.
            if (ArticleMM[j].TitleColor != "")
            {
                SetAricleTitle = "<font color=\"" + ArticleMM[j].TitleColor + "\">" + SetAricleTitle + "</font>";
            }

            // Intro and Content are cut the same way, each length doubled from its own key. Their
            // cut values feed only {$IntroCut} and {$ContentCut}; this overload fills neither
            // {$Intro} nor {$Title2}.
            if (NameIntroMaxNum > 0)
            {
                SetAricleIntro = CutStr(SetAricleIntro, NameIntroMaxNum * 2, true, "...");
            }

            if (NameContentMaxNum > 0)
            {
                SetArticleContent = CutStr(SetArticleContent, NameContentMaxNum * 2, true, "...");
            }

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_id, ArticleMM[j].ID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章ID
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_batch_article_title, SetAricleTitle, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//标题过滤
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_title, ArticleMM[j].Title, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//标题
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_sub_title, ArticleMM[j].SubTitle, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//副标题
            // The path token is built exactly as in the single-article overload, so a template
            // link works the same in lists and detail pages.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_filepath, ArticleMM[j].FilePath + xml_Folder_FileExt, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章路径
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_author, ArticleMM[j].Author, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章作者
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_source, ArticleMM[j].Source, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章来源
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_editor, ArticleMM[j].Editor, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文章编辑
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_batch_article_intro, SetAricleIntro, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//摘要过滤
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_batch_article_content, SetArticleContent, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//内容过滤

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_pic_url, ArticleMM[j].PicUrl, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//图片名称
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_class_id, ArticleMM[j].ClassID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目ID
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_class_name, ArticleMM[j].ClassName, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目Name
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_class_dir, ArticleMM[j].ClassDir, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目目录
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_article_keywords, ArticleMM[j].KeyWords, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//关键词
            // Hits is printed as its plain integer text.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_hits, ArticleMM[j].Hits.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//浏览次数

            #region 每循环一次就统一处理
            //注意：标签代码不要换！如果连接地址换了就会出错！
            string PictureTarget = "<span id=\"Picture" + j + "\">";
            PictureTarget += "</span>";
            PictureTarget += "<script language=\"javascript\" src=\"" + xml_Folder_Install + "/js/Article_AJAX.ashx?ID=" + ArticleMM[j].ID + "&Num=" + j + "\" charset=\"utf-8\">";
            PictureTarget += "</script>";
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_picture_target, PictureTarget, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//图文类-读取对应图片函数

            // As in the single overload, {$CommentCountUrl} is the Comment.aspx address for this
            // row's article ID.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_comment_count, xml_Folder_Install + "Comment.aspx?InfoID=" + ArticleMM[j].ID, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//评论数量
            #endregion

            // In this overload, dates are expanded before the counters rather than last.
            input = GetDateTime(input, ArticleMM[j].AddTime);//文章日期

            // For example, j=2 in an array of 5 gives {$Num} 3 and {$Total} 5.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_num, (j + 1).ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//序号
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_total, ArticleMM.Length.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//总数

            return input;
        }
        #endregion

        #region 批量获取上传文件
        /// <summary>
        /// Renders row j of the uploaded-file array; j must lie between 0 and Length-1. This
        /// overload does not call GetDateTime, so any date tokens in the template stay as written.
        /// </summary>
        public string GetData(int j, string input, UpfileModel[] UpfileMM)
        {
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_upfile_title, UpfileMM[j].Title, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//图片的标题
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_upfile_pic_listview, UpfileMM[j].SmallPic, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//小图
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_upfile_filename, UpfileMM[j].Filename, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文件名

            // Both {$FileUrl} and the image inside {$FilePosition} point at DownFile.aspx with the
            // file's FID. For example, FID 7 gives "DownFile.aspx?ID=7" after the install folder
            // value.
            string fileUrl = xml_Folder_Install + "DownFile.aspx?ID=" + UpfileMM[j].FID;
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_upfile_complete_address, fileUrl, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//图片的真实路径，动态路径
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_upfile_filetype, UpfileMM[j].FileType, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文件类型
            // FileSize is printed as its raw number with no unit conversion.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_filesize, UpfileMM[j].FileSize.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//文件大小

            // The anchor named "Position" plus the zero-based j lets a page link to "#Position0"
            // for the first file, while {$FileNum} below shows 1 for that same file.
            string position = "<a name=\"Position" + j + "\">";
            position += "</a>";
            position += "<img src=\"" + xml_Folder_Install + "DownFile.aspx?ID=" + UpfileMM[j].FID + "\"";
            position += " />";
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_position, position, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//图片定位

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_upfile_num_jishu, (j+1).ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//第几张图片
            // {$FileTotal} is the array length, so it counts every entry passed in, not just the
            // rendered ones.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_upfile_num_total, UpfileMM.Length.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//图片总数
            return input;
        }
        #endregion

        #region 批量获取栏目信息
        /// <summary>
        /// Renders row j of a class array without expanding dates. {$ClassChild} is the Child value
        /// passed through ToString.
        /// </summary>
        public string GetData(int j, string input, ClassModel[] ClassMM)
        {
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_id, ClassMM[j].ClassID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目ID
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_name, ClassMM[j].ClassName, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目名称
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_dir, ClassMM[j].ClassDir, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目目录

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_child, ClassMM[j].Child.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//子栏目数量
            // {$ClassNum} is j+1 and {$ClassTotal} is the array length, so j=0 of 4 gives 1 and 4.
            // Class rows use these tokens rather than {$Num} and {$Total}.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_num, (j + 1).ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//序号
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_total, ClassMM.Length.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目总数

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_list_link, ClassMM[j].ClassID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//栏目连接
            return input;
        }
        #endregion

        #region 获取栏目的数据 根据栏目类别
        /// <summary>
        /// 获取栏目的数据 根据栏目类别
        /// </summary>
        /// <param name="input">需要操作的字符</param>
        /// <param name="ClassM">栏目类model</param>
        /// <returns>返回操作后的字符</returns>
        public string GetData(string input, ClassModel ClassM)
        {
            // Fills the same id, name, directory and child tokens as the batch form, but uses
            // {$ClassLink} instead of {$ClassListLink} and writes no counters. ClassName and
            // ClassDir must be non-null for Regex.Replace.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_id, ClassM.ClassID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_name, ClassM.ClassName, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_dir, ClassM.ClassDir, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_child, ClassM.Child.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_class_link, ClassM.ClassID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return input;
        }
        #endregion

        /// <summary>
        /// 替换公告的数据 支持批量替换公告
        /// </summary>
        /// <param name="j">第几条信息</param>
        /// <param name="input">html内容字符串</param>
        /// <param name="AnnounceMM">公告列表模型,可支持多个公告</param>
        /// <returns>返回替换字符后的字符串</returns>
        #region 批量获取公告
        public string GetData(int j, string input, AnnounceModel[] AnnounceMM)
        {
            // Title, Content and Author are inserted as stored, without the HTML encoding the
            // comment overload applies to names and content.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_announce_title, AnnounceMM[j].Title, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//标题
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_content, AnnounceMM[j].Content, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//内容
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_author, AnnounceMM[j].Author, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//作者
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_hits, AnnounceMM[j].Hits.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//访问次数

            // Here {$KeyWordsJs} becomes an empty span named "Announce" plus j, followed by a
            // script that calls AjaxPost.aspx with t=addaccess and the announcement ID. Unlike the
            // article script, it has no ChannelID parameter.
            string ApplyValue = "<span id=\"Announce" + j + "\">";
            ApplyValue += "</span>";
            ApplyValue += "<script type=\"text/javascript\" src=\"" + this.xml_Folder_Install + "AjaxPost.aspx?t=addaccess&id=" + AnnounceMM[j].ID + "\">";
            ApplyValue += "</script>";
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_keywords, ApplyValue, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            #region 跳转地址
            // The three parts are concatenated with no separator added, so any slash between
            // folder and FilePath must already be in one of them.
            string url_show = this.xml_Folder_Announce + AnnounceMM[j].FilePath + this.xml_Folder_FileExt;//跳转地址
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_announce_url, url_show, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            #endregion

            input = GetDateTime(input, AnnounceMM[j].AddTime);//替换日期及时间

            // {$Num} is one-based here, so the first announcement shows 1.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_num, (j + 1).ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//Num //序号
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_total, AnnounceMM.Length.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//Total //总数

            return input;
        }
        #endregion

        /// <summary>
        /// 替换单条公告的数据
        /// </summary>
        /// <param name="input">html内容字符串</param>
        /// <param name="AnnounceM">公告模型</param>
        /// <returns>返回替换字符后的字符串</returns>
        #region 获取单条公告
        public string GetData(string input, AnnounceModel AnnounceM)
        {
            // Fills the same title, content, author and hits tokens as the batch form, but writes
            // no {$Num} or {$Total}.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_announce_title, AnnounceM.Title, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//标题

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_content, AnnounceM.Content, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//内容
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_author, AnnounceM.Author, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//作者
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_hits, AnnounceM.Hits.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//访问次数

            // The single form emits the addaccess script without the surrounding numbered span.
            string KeyValue = "";
            KeyValue += "<script type=\"text/javascript\" src=\"";
            KeyValue += this.xml_Folder_Install + "AjaxPost.aspx?t=addaccess&id=" + AnnounceM.ID + "\"";
            KeyValue += "></script>";
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_keywords, KeyValue, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            #region 跳转地址
            string url_show = this.xml_Folder_Announce + AnnounceM.FilePath + this.xml_Folder_FileExt;//跳转地址
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_announce_url, url_show, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            #endregion
            input = GetDateTime(input, AnnounceM.AddTime);//替换日期及时间

            return input;
        }
        #endregion

        /// <summary>
        /// 批量获取评论
        /// </summary>
        /// <param name="j">第几条信息</param>
        /// <param name="input">html内容字符串</param>
        /// <param name="CommentMM">评论列表模型,可支持多个评论</param>
        /// <returns>返回替换字符后的字符串</returns>
        #region 批量获取评论
        public string GetData(int j, string input, CommentModel[] CommentMM)
        {
            // ip ends up holding the masked address written to {$CommentIP}.
            string ip;
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_comment_id, CommentMM[j].ID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//评论ID
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_comment_info_id, CommentMM[j].InfoID.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//评论出处，ID
            // Name and Content go through HttpUtility.HtmlEncode, so markup typed in a comment
            // shows as text. The IDs and Face are written through ToString.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_comment_name, HttpUtility.HtmlEncode(CommentMM[j].Name), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//谁评论的
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_comment_face, CommentMM[j].Face.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//评论头像
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_comment_content, HttpUtility.HtmlEncode(CommentMM[j].Content), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//评论内容
            #region IP显示xxx
            ip = CommentMM[j].IP;
            if (!Evratia.Common.ValidateHelper.IsBlank(ip))
            {
                int Dot = ip.LastIndexOf(".");
                if (Dot >= 0)
                {
                    ip = ip.Substring(0, Dot) + ".xxx";
                }
            }
            else
            {
                ip = "";
            }
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_comment_ip, ip, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            #endregion

            // Dates come from the comment's own AddTime.
            input = GetDateTime(input, CommentMM[j].AddTime);//替换日期及时间

            // {$Num} is j+1 and {$Total} is the array length.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_num, (j + 1).ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//Num //序号
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_total, CommentMM.Length.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//Total //总数
            return input;
        }
        #endregion

        #region 批量获取连接
        public string GetData(int j, string input, LinkModel[] LinkMM)
        {
            // Name goes through ToString; Logo and Url are used directly and must be non-null
            // strings.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_link_name, LinkMM[j].Name.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//连接名称
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_link_logo, LinkMM[j].Logo, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//连接LOGO
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_link_url, LinkMM[j].Url, System.Text.RegularExpressions.RegexOptions.IgnoreCase);//连接URL
            input = GetDateTime(input, LinkMM[j].AddTime);//替换日期及时间

            // Among the overloads that fill {$Num}, this is the only one that writes the
            // zero-based j; {$Seq} carries the one-based count. The first link gives Num 0 and Seq
            // 1.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_num, j.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//序号
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_jisu, (j+1).ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//序号(基数计数)
            // {$Total} is the full array length.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_total, LinkMM.Length.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//总数
            return input;
        }
        #endregion

        /// <summary>
        /// 日期时间处理
        /// </summary>
        /// <param name="input">需要操作的字符</param>
        /// <param name="AddTime">日期时间</param>
        /// <returns>返回处理后的字符</returns>
        #region 日期时间处理
        public string GetDateTime(string input,DateTime AddTime)
        {
            // {$DateTime} uses DateTime.ToString() with no format, so its text follows the current
            // thread culture.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_post_datetime, AddTime.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//日期时间
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_post_year, AddTime.Year.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//年
            // The "00" format pads to two digits, and Hour runs from 0 to 23. For example, 9:07:03
            // on day 5 of month 3 gives Month "03", Day "05", Hour "09", Minute "07" and Second
            // "03"; Year is not padded.
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_post_month, AddTime.Month.ToString("00"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//月
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_post_day, AddTime.Day.ToString("00"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//日
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_post_hour, AddTime.Hour.ToString("00"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//小时

            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_post_minute, AddTime.Minute.ToString("00"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//分钟
            input = System.Text.RegularExpressions.Regex.Replace(input, this.lbl_post_second, AddTime.Second.ToString("00"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);//秒
            return input;
        }
        #endregion

        #region 批量转换关键字查询
        /// <summary>
        /// Returns Filter with " AND ( ... ) " appended when KeyWord is non-null; with a null
        /// KeyWord, Filter comes back unchanged.
        /// </summary>
        public string GetKeyWordSql(string field, string KeyWord, string Filter)
        {
            string Html = null;
            string[] Id;
            if (KeyWord != null)
            {
                // Split always returns at least one element, so the Length check passes for any
                // non-null KeyWord. Empty segments, such as the middle one in "a||b", are skipped
                // by the test below.
                Id = KeyWord.Split('|');
                if (Id.Length > 0)
                {
                    for (int i = 0; i < Id.Length; i++)
                    {
                        if (Id[i] != "")
                        {
                            // Each single quote is doubled, so a keyword like O'Neil is written
                            // into the quoted LIKE literal as O''Neil.
                            string SafeKey = Id[i].Replace("'", "''");
                            // Html starts as null, so the first condition is written without OR
                            // and later ones get an " OR " prefix. Concatenating onto null yields
                            // just the added text.
                            if (Html == null)
                            {
                                Html += field + " Like '%" + SafeKey + "%' ";
                            }
                            else
                            {
                                Html += " OR  " + field + " Like '%" + SafeKey + "%' ";
                            }
                        }
                    }
                    // For example, field "Title" and KeyWord "a|b" append " AND ( Title Like '%a%'
                    // OR  Title Like '%b%'  ) " to Filter.
                    Filter += " AND ( " + Html + " ) ";
                }
            }
            // The caller receives the extended Filter and places it after its own WHERE
            // conditions.
            return Filter;
        }
        #endregion
    }
}
