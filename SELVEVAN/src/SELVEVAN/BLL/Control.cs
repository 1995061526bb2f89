/*
 * Control turns a page template into HTML by finding custom tag blocks with regexes and replacing
 * each block with markup built from data objects. Each public method handles one tag family. It
 * returns the template unchanged when that family's markers are absent. Otherwise it loops over
 * the regex matches, reads settings from the match's "attr" group and the item template from its
 * "inner" group, and queries one helper object. It then builds the output and swaps the whole
 * matched text for it. The list methods share a layout pattern: the item count is capped at Rows
 * times Cols, empty slots are sometimes padded, and the output is wrapped in a table when Cols is
 * above one.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using SELVEVAN.Model;
using Evratia.Common;

namespace SELVEVAN.BLL
{
	/// <summary>
	/// Control inherits from Common the attribute readers it calls unqualified (GetInt, GetStr,
	/// TagVal, GetItemTemplate), the layout helpers (GetRows, GetWidth, GetItem, GetOrderBy,
	/// GetType, GetFileName) and the xml_ settings that Global inserts.
	/// </summary>
	public class Control:Common
	{
		/// <summary>
		/// These helper objects are created with each Control instance and reused by every tag
		/// method called on it, so one instance carries them through a whole render.
		/// </summary>
		private ClassBLL     dal     = new ClassBLL();
		private ArticleBLL   aldal   = new ArticleBLL();
		private UpfileBLL    updal   = new UpfileBLL();
		private CommentBLL   cmdal   = new CommentBLL();
		private AnnounceBLL  andal   = new AnnounceBLL();
		private LinkBLL      link    = new LinkBLL();
		private DataFormat   dt      = new DataFormat();

		public Control()
		{
		}


        /// <summary>
        /// 获取文章标签列表 
        /// </summary>
        public string ArticleList(string Template)
        {
            string tagOld, tagVal, tagStr, tagInner, tag, stWhere, ClassID, stTypeID, stType, stSord, stOrder, st, Width;
            string ItemTemplate, ItemTemplateA, ItemTemplateB;
            int Rows, Cols, MaxResults;
            Hashtable ht;
            ArticleModel[] Models;
            // The template comes back unchanged when it is blank, or when IndexOf on its
            // lowercased copy gives 0 or less for either marker. The regex is built only after
            // both markers have been seen.
            if (ValidateHelper.IsBlank(Template) || (Template.ToLower().IndexOf(LabRule.ArticleListBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.ArticleListEnd) <= 0))
            {
                return Template;
            }
            Regex rex = new Regex(LabRule.LabArticleList, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // NextMatch keeps scanning the string the first Match was taken from, so reassigning
            // Template inside the loop does not shift later matches. Because Replace swaps every
            // copy of tagOld, identical tags are all filled on their first match, and later
            // matches of the same text find nothing left to replace.
            for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
            {
                // stWhere is reset for every tag, because the class and type filters below append
                // to it and must not carry into the next tag.
                stWhere = LabArticle.Where;
                tagVal = "";
                tagOld = m.Groups[0].Value;
                tagStr = m.Groups["attr"].ToString();
                tagInner = m.Groups["inner"].ToString();
                tag = TagVal(tagStr, LabAttribute.PageSize);
                // When the PageSize attribute reads as Is.False, the method returns at once. Tags
                // already replaced stay replaced, but this tag and every later one are left as raw
                // tag text.
                if (tag == Is.False)
                {
                    return Template;
                }

                // Each call receives a fallback as its third argument, chained in order.
                // ItemTemplate falls back to the whole inner text, ItemTemplateA falls back to
                // ItemTemplate, and ItemTemplateB falls back to an empty string. A tag with no
                // item sub-blocks therefore uses its inner text for every item, and its padding
                // adds nothing.
                ItemTemplate = GetItemTemplate(tagInner, LabAttribute.ItemTemplate, tagInner);
                ItemTemplateA = GetItemTemplate(tagInner, LabAttribute.ItemTemplateA, ItemTemplate);
                ItemTemplateB = GetItemTemplate(tagInner, LabAttribute.ItemTemplateB, "");
                Rows = GetInt(tagStr, LabAttribute.Rows, 10);
                Cols = GetInt(tagStr, LabAttribute.Cols, 1);
                Width = GetWidth(LabAttribute.Width, Cols);
                // MaxResults is both the SELECT TOP count and the loop cap. With the defaults of
                // 10 rows and 1 column it is 10; with Rows 3 and Cols 4 it is 12.
                MaxResults = Rows * Cols;

                ClassID = GetStr(tagStr, LabAttribute.ClassID);
                // The class filter is appended before the type filter, so the text from GetType
                // follows the class ID list in the WHERE clause.
                stWhere = GetClassIDSql(ClassID, stWhere);
                stTypeID = GetStr(tagStr, LabAttribute.TypeID);
                stWhere = GetType(stTypeID, stWhere);
                // Sort type and order default to Order.Type and Order.IDdesc when the tag leaves
                // them out, and GetOrderBy combines the two into the ORDER BY part.
                stType = GetStr(tagStr, LabAttribute.SortType, Order.Type);
                stSord = GetStr(tagStr, LabAttribute.OrderBy, Order.IDdesc);
                stOrder = GetOrderBy(stType, stSord);
                // A fresh table holds the three length settings, each 0 when the attribute is
                // absent, and is handed to dt.GetData with every row.
                ht = new Hashtable();
                ht.Add(Col.TitleLen, GetInt(tagStr, LabAttribute.TitleLen, 0));
                ht.Add(Col.IntroLen, GetInt(tagStr, LabAttribute.IntroLen, 0));
                ht.Add(Col.ContentLen, GetInt(tagStr, LabAttribute.ContentLen, 0));
                // The query is assembled by string concatenation in this order: SelectTop, the
                // count, SelectFrom, Where, the accumulated filter, LabArticle.Filter and the
                // order clause.
                st = LabAttribute.SelectTop + MaxResults + LabArticle.SelectFrom + Loc.Where + stWhere + LabArticle.Filter + stOrder;
                Models = aldal.GetList(st);

                // With one column the items are joined flat. With more columns each item goes
                // through GetRows, and the result is wrapped in the table start and end markup.
                if (Cols <= 1)
                {
                    // When nothing is found, MaxResults copies of ItemTemplateB keep the layout's
                    // size. If ItemTemplateB is empty, the tag simply disappears.
                    if (Models.Length <= 0)
                    {
                        for (int i = 0; i < MaxResults; i++)
                        {
                            tagVal += ItemTemplateB;
                        }
                    }
                    else
                    {
                        // Both bounds are checked, so the loop never reads past the array and
                        // never emits more than MaxResults items, even if the query returns more.
                        for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                        {
                            st = GetItem(i, ItemTemplate, ItemTemplateA);
                            st = dt.GetData(i, st, Models, ht);
                            tagVal += st;
                        }
                        // This pads the remaining slots. For example, MaxResults 10 and 4 models
                        // give 6 copies of ItemTemplateB. When Models.Length is MaxResults or
                        // more, the bound is zero or negative and nothing is added.
                        for (int i = 0; i < MaxResults - Models.Length; i++)
                        {
                            tagVal += ItemTemplateB;
                        }
                    }
                }
                else
                {
                    if (Models.Length <= 0)
                    {
                        for (int i = 0; i < MaxResults; i++)
                        {
                            tagVal += GetRows(i, Cols, Width, ItemTemplateB);
                        }
                    }
                    else
                    {
                        for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                        {
                            st = GetItem(i, ItemTemplate, ItemTemplateA);
                            st = dt.GetData(i, st, Models, ht);
                            tagVal += GetRows(i, Cols, Width, st);
                        }
                        for (int i = 0; i < MaxResults - Models.Length; i++)
                        {
                            // Padding cells continue the index from Models.Length, so GetRows sees
                            // one unbroken sequence. With 4 models and 12 cells, the padding uses
                            // indexes 4 through 11.
                            tagVal += GetRows(Models.Length + i, Cols, Width, ItemTemplateB);
                        }
                    }
                    // The table wrapper is added only in the multi-column branch; single-column
                    // output stays unwrapped.
                    tagVal = Loc.LabTableSart + tagVal + Loc.LabTableEnd;
                }
                Template = Template.Replace(tagOld, tagVal);
                Models = null;
                // The hashtable is cleared after each tag, and a new one is created at the top of
                // the next iteration.
                ht.Clear();
            }
            return Template;
        }



        /// <summary>
        /// 按查询语句输出文章列表标签
        /// </summary>
        public string ArticleList(string Template, string cmdText, Hashtable ht)
        {
            // Every setting is read from ht by its HtKey and converted with ToString. A missing
            // key gives a null entry, and ToString on it throws NullReferenceException. Numeric
            // settings also pass through StrHelper.ToNum.
            string tagStr = ht[HtKey.tagStr].ToString();
            string tagOld = ht[HtKey.tagOld].ToString();
            int MaxResults = Evratia.Common.StrHelper.ToNum(ht[HtKey.MaxResults].ToString());
            string ItemTemplateB = ht[HtKey.ItemTemplateB].ToString();
            string ItemTemplate = ht[HtKey.ItemTemplate].ToString();
            string ItemTemplateA = ht[HtKey.ItemTemplateA].ToString();
            int Cols = Evratia.Common.StrHelper.ToNum(ht[HtKey.Cols].ToString());
            string Width = ht[HtKey.Width].ToString();
            int tagId = Evratia.Common.StrHelper.ToNum(ht[HtKey.tagId].ToString());
            int n_Start = Evratia.Common.StrHelper.ToNum(ht[HtKey.n_Start].ToString());
            int IndexType = Evratia.Common.StrHelper.ToNum(ht[HtKey.IndexType].ToString());

            // cmdText is executed exactly as given, so the caller controls the row limit of the
            // query. The loops below still cap the output at MaxResults.
            ArticleModel[] Models = aldal.GetList(cmdText);
            string tagVal = "";
            string s;
            // The layout follows the tag-parsing overload. The same ht that supplied the settings
            // is also passed to dt.GetData for each row.
            if (Cols <= 1)
            {
                if (Models.Length <= 0)
                {
                    // Counting from 1 to MaxResults emits the same number of copies as a
                    // zero-based loop.
                    for (int i = 1; i <= MaxResults; i++)
                    {
                        tagVal += ItemTemplateB;
                    }
                }
                else
                {
                    for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                    {
                        s = GetItem(i, ItemTemplate, ItemTemplateA);
                        s = dt.GetData(i, s, Models, ht);
                        tagVal += s;
                    }
                    for (int i = 1; i <= MaxResults - Models.Length; i++)
                    {
                        tagVal += ItemTemplateB;
                    }
                }
            }
            else
            {
                if (Models.Length <= 0)
                {
                    for (int i = 0; i < MaxResults; i++)
                    {
                        tagVal += GetRows(i, Cols, Width, ItemTemplateB);
                    }
                }
                else
                {
                    for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                    {
                        s = GetItem(i, ItemTemplate, ItemTemplateA);
                        s = dt.GetData(i, s, Models, ht);
                        tagVal += GetRows(i, Cols, Width, s);
                    }
                    for (int i = 0; i < MaxResults - Models.Length; i++)
                    {
                        tagVal += GetRows(Models.Length + i, Cols, Width, ItemTemplateB);
                    }
                }
                tagVal = Loc.LabTableSart + tagVal + Loc.LabTableEnd;
            }
            // Only the single tag text supplied in ht is replaced, so each call fills one tag (and
            // any identical copies of it).
            Template = Template.Replace(tagOld, tagVal);
            return Template;
        }



        /// <summary>
        /// 文章相关文章列表 
        /// </summary>
        /// <param name="Template">模板页面内容</param>
        /// <returns>替换标签后的页面内容</returns>
        public string ArticleRelated(string Template)
        {
            string tagOld, tagVal, tagStr, tagInner, tagType, tagSort, tagSql, KeyWord, Width, ItemTemplate, ItemTemplateA, ItemTemplateB;
            int tagId, Rows, Cols, MaxResults;
            string SortStr, s;
            Hashtable ht;
            ArticleModel[] Models;
            // An empty template, or one where either related-list marker is not found past
            // position 0, is returned as it is.
            if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.RelatedBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.RelatedEnd) <= 0))
            {
                return Template;
            }
            Regex rex = new Regex(LabRule.LabRelated, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
            {
                tagOld = m.Groups[0].Value;
                tagStr = m.Groups["attr"].ToString();
                tagInner = m.Groups["inner"].ToString();
                ItemTemplate = GetItemTemplate(tagInner, LabAttribute.ItemTemplate, tagInner);
                ItemTemplateA = GetItemTemplate(tagInner, LabAttribute.ItemTemplateA, ItemTemplate);
                ItemTemplateB = GetItemTemplate(tagInner, LabAttribute.ItemTemplateB, "");
                // tagId is not used as a lookup here. It is joined to Loc.IDNotEqual and handed to
                // GetKeyWordSql together with the keyword.
                tagId = GetInt(tagStr, LabAttribute.InfoID, 0);
                KeyWord = TagVal(tagStr, LabAttribute.KeyWord);
                Rows = GetInt(tagStr, LabAttribute.Rows, 10);
                Cols = GetInt(tagStr, LabAttribute.Cols, 1);
                Width = GetWidth(LabAttribute.Width, Cols);
                MaxResults = Rows * Cols;
                // Sort type and order are read with TagVal and have no defaults, unlike
                // ArticleList, which supplies the Order defaults through GetStr.
                tagType = TagVal(tagStr, LabAttribute.SortType);
                tagSort = TagVal(tagStr, LabAttribute.OrderBy);
                SortStr = GetOrderBy(tagType, tagSort);
                ht = new Hashtable();
                ht.Add(Col.TitleLen, GetInt(tagStr, LabAttribute.TitleLen, 0));
                ht.Add(Col.IntroLen, GetInt(tagStr, LabAttribute.IntroLen, 0));
                ht.Add(Col.ContentLen, GetInt(tagStr, LabAttribute.ContentLen, 0));
                tagSql = dt.GetKeyWordSql(LabAttribute.KeyWord, KeyWord, Loc.IDNotEqual + tagId + "");
                // When the keyword is empty or MaxResults is 0 or less, no query runs and the tag
                // is replaced by an empty string.
                tagVal = "";
                if ((KeyWord.Length >= 1) && (MaxResults > 0))
                {
                    // The keyword condition built above sits between LabRelated.SelectFrom and
                    // LabRelated.OrderBy, and the row count comes from Rows times Cols.
                    tagSql = LabAttribute.SelectTop + MaxResults + LabRelated.SelectFrom + tagSql + LabRelated.OrderBy + SortStr;
                    Models = aldal.GetList(tagSql);
                    if (Cols <= 1)
                    {
                        if (Models.Length <= 0)
                        {
                            for (int i = 1; i <= MaxResults; i++)
                            {
                                tagVal += ItemTemplateB;
                            }
                        }
                        else
                        {
                            // In the single-column case with results, only the fetched items are
                            // emitted. Padding with ItemTemplateB happens only when there are no
                            // results, or in the multi-column branch.
                            for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                            {
                                s = GetItem(i, ItemTemplate, ItemTemplateA);
                                s = dt.GetData(i, s, Models, ht);
                                tagVal += s;
                            }
                        }
                    }
                    else
                    {
                        if (Models.Length <= 0)
                        {
                            for (int i = 0; i < MaxResults; i++)
                            {
                                tagVal += GetRows(i, Cols, Width, ItemTemplateB);
                            }
                        }
                        else
                        {
                            for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                            {
                                s = GetItem(i, ItemTemplate, ItemTemplateA);
                                s = dt.GetData(i, s, Models, ht);
                                tagVal += GetRows(i, Cols, Width, s);
                            }
                            for (int i = 0; i < MaxResults - Models.Length; i++)
                            {
                                tagVal += GetRows(Models.Length + i, Cols, Width, ItemTemplateB);
                            }
                        }
                        tagVal = Loc.LabTableSart + tagVal + Loc.LabTableEnd;
                    }
                }
                Template = Template.Replace(tagOld, tagVal);
            }
            return Template;
        }

		
        /// <summary>
        /// 文章标签 &文章信息标签
        /// </summary>
        public string ArticleInfo(string Template)
        {
            string tagOld, tagVal, tagNone, tagStr, tagInner;
            int tagId;

            ArticleModel Model;
            if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.ArticleInfoBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.ArticleInfoEnd) <= 0))
            {
                return Template;
            }
            Regex rex = new Regex(Loc.LabArticleInfo, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
            {
                tagOld = m.Groups[0].Value;
                tagStr = m.Groups["attr"].ToString();
                tagInner = m.Groups["inner"].ToString();
                // The InfoID attribute defaults to 0 and goes straight to GetModel. A null model
                // swaps the tag for the None text, which is empty when that attribute is absent.
                tagId = GetInt(tagStr, LabAttribute.InfoID, 0);
                tagNone = GetStr(tagStr, LabAttribute.None, "");
                Model = aldal.GetModel(tagId);
                if (Model != null)
                {
                    // The tag's inner text is the template for the single model found.
                    tagVal = dt.GetData(tagInner, Model);
                }
                else
                {
                    tagVal = tagNone;
                }
                Template = Template.Replace(tagOld, tagVal);
            }
            return Template;
        }


        /// <summary>
        /// 附件标签
        /// </summary>
        public string ArticleFile(string Template)
        {
            string tagOld, tagVal, tagStr, tagNone, tagInner, Width, s;
            int tagId, Rows, Cols, MaxResults;
            if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.ArticleFileBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.ArticleFileEnd) <= 0))
            {
                return Template;
            }
            Regex rex = new Regex(Loc.LabArticleFile, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
            {
                tagVal = "";
                tagOld = m.Groups[0].Value;
                tagStr = m.Groups["attr"].ToString();
                tagInner = m.Groups["inner"].ToString();
                // Attachments are fetched by the InfoID value. The output is capped at Rows times
                // Cols, with the defaults giving 10 by 1.
                tagId = GetInt(tagStr, LabAttribute.InfoID, 0);
                tagNone = GetStr(tagStr, LabAttribute.None, "");
                Rows = GetInt(tagStr, LabAttribute.Rows, 10);
                Cols = GetInt(tagStr, LabAttribute.Cols, 1);
                Width = GetWidth(LabAttribute.Width, Cols);
                MaxResults = Rows * Cols;
                UpfileModel[] Models = updal.GetList(tagId);
                // When no attachments exist, the None text is used. There is no padding template
                // for this tag, so a short list is never filled up.
                if (Models.Length <= 0)
                {
                    tagVal = tagNone;
                }
                else if (Cols <= 1)
                {
                    for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                    {
                        // Each item starts again from the untouched inner text, so values from one
                        // file never remain in the next file's markup.
                        s = tagInner;
                        s = dt.GetData(i, s, Models);
                        tagVal += s;
                    }
                }
                else
                {
                    for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                    {
                        s = tagInner;
                        s = dt.GetData(i, s, Models);
                        tagVal += GetRows(i, Cols, Width, s);
                    }
                    tagVal = Loc.LabTableSart + tagVal + Loc.LabTableEnd;
                }
                Template = Template.Replace(tagOld, tagVal);
            }
            return Template;
        }


        /// <summary>
        /// 栏目列表标签
        /// </summary>
        public string ClassList(string Template)
        {
            string tagVal, tagOld, tagStr, tagNone, ItemTemplate, Width, s;
            string sql;
            int Cols;
            int tagClassID;

            ClassModel[] Models = null;
            if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.ClassListBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.ClassListEnd) <= 0))
            {
                return Template;
            }
            Regex rex = new Regex(LabClass.LabClassList, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
            {
                // The query text is reset for each tag, because the lines below append the parent
                // filter and the order to it.
                sql = LabClass.Select;
                tagVal = "";
                tagOld = m.Groups[0].Value;
                tagStr = m.Groups["attr"].ToString();
                ItemTemplate = m.Groups["inner"].ToString();
                Cols = GetInt(tagStr, LabAttribute.Cols, 1);
                Width = GetWidth(LabAttribute.Width, Cols);
                // ParentID defaults to 0 and its number is appended directly after
                // LabClass.WhereParentID.
                tagClassID = GetInt(tagStr, LabAttribute.ParentID, 0);
                tagNone = GetStr(tagStr, LabAttribute.None, "");
                sql = sql + LabClass.WhereParentID + tagClassID;
                sql += LabClass.OrderBy;
                Models = dal.GetList(sql);
                #region "生成列表字符串"
                // Every returned class is emitted; Cols only controls the layout, and there is no
                // Rows cap for this tag.
                if (Models.Length <= 0)
                {
                    tagVal = tagNone;
                }
                else if (Cols <= 1)
                {
                    for (int i = 0; i < Models.Length; i++)
                    {
                        s = ItemTemplate;
                        s = dt.GetData(i, s, Models);
                        tagVal += s;
                    }
                }
                else
                {
                    for (int i = 0; i < Models.Length; i++)
                    {
                        s = ItemTemplate;
                        s = dt.GetData(i, s, Models);
                        tagVal += GetRows(i, Cols, Width, s);
                    }
                    tagVal = Loc.LabTableSart + tagVal + Loc.LabTableEnd;
                }
                #endregion
                Template = Template.Replace(tagOld, tagVal);
                Models = null;
            }
            return Template;
        }


        /// <summary>
        /// 栏目信息标签
        /// </summary>
        public string ClassInfo(string Template)
        {
            string tagStr, tagVal, tagOld, tagNone;
            int tagId;

            ClassModel Model;
            if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.ClassInfoBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.ClassInfoEnd) <= 0))
            {
                return Template;
            }
            Regex rex = new Regex(Loc.LabClassInfo, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
            {
                tagOld = m.Groups[0].Value;
                tagStr = m.Groups["attr"].ToString();
                // tagVal first holds the inner template and is then overwritten with the filled
                // result. A missing class makes the tag the None text instead.
                tagVal = m.Groups["inner"].ToString();
                tagId = GetInt(tagStr, LabAttribute.InfoID, 0);
                tagNone = GetStr(tagStr, LabAttribute.None, "");
                Model = dal.Detail(tagId);
                if (Model != null)
                {
                    tagVal = dt.GetData(tagVal, Model);
                    Template = Template.Replace(tagOld, tagVal);
                }
                else
                {
                    Template = Template.Replace(tagOld, tagNone);
                }
                Model = null;
            }
            return Template;
        }


        /// <summary>
        /// 公共标签
        /// </summary>
        public string Global(string Template)
        {
            // Each placeholder pattern is applied case-insensitively with Regex.Replace across the
            // whole template. The xml_ values act as regex replacement strings, so a '$'
            // substitution sequence inside a setting is interpreted rather than copied.
            Template = Regex.Replace(Template, LabGlobal.WebName, xml_WebSite_WebName, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.WebTitle, xml_WebSite_WebTitle, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.WebUrl, xml_WebSite_WebUrl, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.WebLogo, xml_WebSite_WebLogo, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.WebMaster, xml_WebSite_WebMaster, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.WebMasterEmail, xml_WebSite_WebMasterEmail, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.ICP, xml_WebSite_ICP, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.ICPUrl, xml_WebSite_ICPUrl, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.Install, xml_Folder_Install, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.IndexName, xml_Folder_IndexName, RegexOptions.IgnoreCase);
            // These address placeholders are built by joining the install folder setting with a
            // fixed page name from LabGlobal.
            Template = Regex.Replace(Template, LabGlobal.RssUrl, xml_Folder_Install + LabGlobal.RssPage, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.GuestbookWriteUrl, xml_Folder_Install + LabGlobal.GuestbookWritePage, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.SearchUrl, xml_Folder_Install + LabGlobal.SearchPage, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.GuestbookUrl, xml_Folder_Install + LabGlobal.GuestbookPage, RegexOptions.IgnoreCase);
            Template = Regex.Replace(Template, LabGlobal.FriendLinksUrl, xml_Folder_Install + LabGlobal.FriendLinksPage, RegexOptions.IgnoreCase);
            // The html folder setting is inserted with LabAttribute.split on both sides.
            Template = Regex.Replace(Template, LabGlobal.HtmlPath, LabAttribute.split + xml_Folder_html + LabAttribute.split, RegexOptions.IgnoreCase);
			return Template;
		}


        /// <summary>
        /// 投票系统
        /// </summary>
        public string Vote(string Template)
        {
            string tagOld, tagStr, tagInner, tagVal, NoneText, Css, Skins, ImgWidth, Img, Items, s;
            int tagId;

            string[] Arr_op, Arr_count;
            VoteModel model;
            VoteBLL bll;
            if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.VoteBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.VoteEnd) <= 0))
            {
                return Template;
            }
            // These hold the whole item block and its inner text taken from the inner regex match
            // below. The item text is repeated once per option, and the whole block is later
            // swapped for the joined options.
            string tagItemAll = "";
            string tagItem = "";
            Regex rex = new Regex(LabRule.Vote, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
            {
                Items = "";
                tagOld = m.Groups[0].Value;
                tagStr = m.Groups["attr"].ToString();
                tagInner = m.Groups["inner"].ToString();
                for (Match mm = new Regex(LabRule.VoteItem, RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(tagInner); mm.Success; mm = mm.NextMatch())
                {
                    tagItemAll = mm.Groups[0].Value;
                    tagItem = mm.Groups["inner"].ToString();
                }

                // The id, None text, css, skin and image settings are all read from the tag's
                // attributes. Except for the id, each defaults to an empty string.
                tagId = GetInt(tagStr, LabAttribute.InfoID, 0);
                NoneText = GetStr(tagStr, LabAttribute.None, "");
                Css = GetStr(tagStr, LabVote.Css, "");
                Skins = GetStr(tagStr, LabVote.Skins, "");
                ImgWidth = GetStr(tagStr, LabVote.ImgWidth, "");
                Img = GetStr(tagStr, LabVote.Img, "");

                model = new VoteModel();
                bll = new VoteBLL();
                model = bll.GetDetail(tagId);
                // If GetDetail finds no vote for the id, the tag becomes the None text and no form
                // is built.
                if (model == null)
                {
                    tagVal = NoneText;
                }
                else
                {
                    // The form wraps the entire inner text, and the vote id is placed after the
                    // form action. The title, date, style and image placeholders are then replaced
                    // inside this assembled string, not in the original template.
                    tagVal = LabVote.FormStart + xml_Folder_Install + LabVote.FormAction + tagId + LabVote.FormMiddle + tagInner + LabVote.FormEnd;
                    tagVal = Regex.Replace(tagVal, LabVote.Title, model.VoteTitle, RegexOptions.IgnoreCase);
                    // The dates use DateTime.ToString with no format, so their text follows the
                    // current culture.
                    tagVal = Regex.Replace(tagVal, LabVote.StartDate, model.StartDate.ToString(), RegexOptions.IgnoreCase);
                    tagVal = Regex.Replace(tagVal, LabVote.ExpiresDate, model.ExpiresDate.ToString(), RegexOptions.IgnoreCase);
                    // An empty Skins setting falls back to LabVote.DefaultSkins, and Css is passed
                    // to StyleFormat in both cases.
                    if (Skins != "")
                    {
                        tagVal = Regex.Replace(tagVal, LabVote.Style, string.Format(LabVote.StyleFormat, Skins, Css), RegexOptions.IgnoreCase);
                    }
                    else
                    {
                        tagVal = Regex.Replace(tagVal, LabVote.Style, string.Format(LabVote.StyleFormat, LabVote.DefaultSkins, Css), RegexOptions.IgnoreCase);
                    }
                    if (Img != "")
                    {
                        // ImageFormat receives four values in order: the image, its width, the
                        // install folder and the vote id. An empty Img setting switches only the
                        // first value to LabVote.DefaultImage.
                        tagVal = Regex.Replace(tagVal, LabVote.Image, string.Format(LabVote.ImageFormat, Img, ImgWidth, xml_Folder_Install, tagId.ToString()), RegexOptions.IgnoreCase);
                    }
                    else
                    {
                        tagVal = Regex.Replace(tagVal, LabVote.Image, string.Format(LabVote.ImageFormat, LabVote.DefaultImage, ImgWidth, xml_Folder_Install, tagId.ToString()), RegexOptions.IgnoreCase);
                    }

                    #region "投票项"
                    string VoteType = model.VoteType.ToString();
                    // The options are split on '|'. For example, "Red|Green|Blue" gives three
                    // items numbered 0, 1 and 2, and only item 2 uses the ItemLast pattern and the
                    // Last markup pieces. An empty option string still splits into one empty
                    // element, which is treated as the last item.
                    Arr_op = model.VoteOption.Split('|');
                    Arr_count = model.VoteCount.Split('|');
                    // The string form of VoteType is compared with LabVote.Multiple. A match
                    // produces checkboxes; any other value produces radio buttons.
                    if (VoteType == LabVote.Multiple)
                    {
                        for (int i = 0; i < Arr_op.Length; i++)
                        {
                            s = tagItem;
                            if (i != Arr_op.Length - 1)
                            {
                                // The option index i is written between the start and end pieces,
                                // and the option text passes through StrHelper.NoHTML before it is
                                // inserted.
                                s = Regex.Replace(s, LabVote.Item, LabVote.CheckBoxStart + i + LabVote.CheckBoxEnd + Evratia.Common.StrHelper.NoHTML(Arr_op[i]) + LabVote.CheckBoxClose, RegexOptions.IgnoreCase);
                            }
                            else
                            {
                                s = Regex.Replace(s, LabVote.ItemLast, LabVote.CheckBoxLastStart + i + LabVote.CheckBoxLastEnd + Evratia.Common.StrHelper.NoHTML(Arr_op[i]) + LabVote.CheckBoxLastClose, RegexOptions.IgnoreCase);
                            }
                            Items += s;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < Arr_op.Length; i++)
                        {
                            s = tagItem;
                            if (i != Arr_op.Length - 1)
                            {
                                s = Regex.Replace(s, LabVote.Item, LabVote.RadioStart + i + LabVote.RadioEnd + Evratia.Common.StrHelper.NoHTML(Arr_op[i]), RegexOptions.IgnoreCase);
                            }
                            else
                            {
                                s = Regex.Replace(s, LabVote.ItemLast, LabVote.RadioLastStart + i + LabVote.RadioLastEnd + Evratia.Common.StrHelper.NoHTML(Arr_op[i]), RegexOptions.IgnoreCase);
                            }
                            Items += s;
                        }
                    }
                    // The complete item block, including its own tag text, is replaced by the
                    // concatenated option markup.
                    tagVal = tagVal.Replace(tagItemAll, Items);
                    #endregion
                }
                Template = Template.Replace(tagOld, tagVal);
            }
            return Template;
        }



		/// <summary>
		/// 公告列表
		/// </summary>
		public string AnnounceList(string Template)
		{
			if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.AnnounceBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.AnnounceEnd) <= 0))
			{
				return Template;
			}
			Regex rex = new Regex(LabAnnounce.LabAL, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
			{
				string tagVal = "";
				string tagOld = m.Groups[0].Value;
				string tagStr = m.Groups["attr"].ToString();
				string ItemTemplate = m.Groups["inner"].ToString();
				// Announcements default to 5 rows and 1 column, so 5 items when the tag sets
				// neither.
				int Rows = GetInt(tagStr, LabAttribute.Rows, 5);
				int Cols = GetInt(tagStr, LabAttribute.Cols, 1);
				string Width = GetWidth(LabAttribute.Width, Cols);
				int MaxResults = Rows * Cols;
				string tagNone = GetStr(tagStr, LabAttribute.None, "");
				// The query has no condition apart from the SELECT TOP count, and the loops cap
				// the output at the same number.
				string sql = LabAnnounce.SelectTop + MaxResults + LabAnnounce.SelectFrom;
				AnnounceModel[] Models = andal.GetList(sql);
				if (Models.Length <= 0)
				{
					tagVal = tagNone;
				}
				else if (Cols <= 1)
				{
					for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
					{
                        string s = ItemTemplate;
                        s = dt.GetData(i, s, Models);
                        tagVal += s;
					}
				}
				else
				{
					for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
					{
                        string s = ItemTemplate;
                        s = dt.GetData(i, s, Models);
                        tagVal += GetRows(i, Cols, Width, s);
					}
					tagVal = Loc.LabTableSart + tagVal + Loc.LabTableEnd;
				}
				Template = Template.Replace(tagOld, tagVal);
			}
			return Template;
		}



		/// <summary>
        /// 评论标签
		/// </summary>
		public string CommentList(string Template)
		{
			if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.CommentBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.CommentEnd) <= 0))
			{
				return Template;
			}
			Regex rex = new Regex(LabComment.LabCL, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
			{
				string tagVal = "";
				string tagOld = m.Groups[0].Value;
				string tagStr = m.Groups["attr"].ToString();
				string ItemTemplate = m.Groups["inner"].ToString();
				int tagId = GetInt(tagStr, LabAttribute.InfoID, 0);
				string tagNone = GetStr(tagStr, LabAttribute.None, "");
				// The comment count is read from the Size attribute, not Rows, with a default of
				// 10. It is multiplied by Cols to give Items.
				int Rows = GetInt(tagStr, LabAttribute.Size, 10);
				int Cols = GetInt(tagStr, LabAttribute.Cols, 1);
				string Width = GetWidth(LabAttribute.Width, Cols);
				int Items = Rows * Cols;
				// The condition is LabComment.Where followed by the InfoID value; 1 and Items are
				// passed as the remaining arguments. The first element of the returned array is
				// cast to CommentModel[], and any other type there throws InvalidCastException.
				object[] obj = cmdal.GetList(LabComment.Where + tagId, 1, Items);
				CommentModel[] Models = (CommentModel[])obj[0];
				if (Models.Length <= 0)
				{
					tagVal = tagNone;
				}
				else if (Cols <= 1)
				{
					for (int i = 0; (i < Models.Length) && (i < Items); i++)
					{
                        string s = ItemTemplate;
                        s = dt.GetData(i, s, Models);
                        tagVal += s;
					}
				}
				else
				{
					for (int i = 0; (i < Models.Length) && (i < Items); i++)
					{
                        string s = ItemTemplate;
                        s = dt.GetData(i, s, Models);
                        tagVal += GetRows(i, Cols, Width, s);
					}
					tagVal = Loc.LabTableSart + tagVal + Loc.LabTableEnd;
				}
				Template = Template.Replace(tagOld, tagVal);
				Models = null;
			}
			return Template;
		}


        /// <summary>
        /// 友情链接标签
        /// </summary>
        public string LinkList(string Template)
        {
            string tagOld, tagStr, tagInner, tagVal, tagType, tagWhere, ItemTemplate, ItemTemplateA, Width, s;
            int Rows, Cols, MaxResults;
            LinkModel[] Models = null;
            if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.LinkBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.LinkEnd) <= 0))
            {
                return Template;
            }
            Regex rex = new Regex(LabAttribute.LabLL, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
            {
                tagVal = "";
                tagWhere = LabLink.Where;
                tagOld = m.Groups[0].Value;
                tagStr = m.Groups["attr"].ToString();
                tagInner = m.Groups["inner"].ToString();
                ItemTemplate = GetItemTemplate(tagInner, LabAttribute.ItemTemplate, tagInner);
                ItemTemplateA = GetItemTemplate(tagInner, LabAttribute.ItemTemplateA, ItemTemplate);
                // Links default to 2 rows. The column count comes from the Size attribute with a
                // default of 6, so a bare tag asks for 12 links.
                Rows = GetInt(tagStr, LabAttribute.Rows, 2);
                Cols = GetInt(tagStr, LabAttribute.Size, 6);
                Width = GetWidth(LabAttribute.Width, Cols);
                MaxResults = Rows * Cols;
                tagType = TagVal(tagStr, LabLink.LinkType);
                // LinkType "1" appends TypeA and "2" appends TypeB. Any other value, or no value,
                // leaves the base condition unchanged.
                switch (tagType)
                {
                    case "1":
                        tagWhere += LabLink.TypeA;
                        break;
                    case "2":
                        tagWhere += LabLink.TypeB;
                        break;
                }
                Models = link.GetList(LabAttribute.SelectTop + MaxResults + LabAttribute.LinkSelectFrom + LabAttribute.Where + tagWhere + LabLink.Order);

                // This tag has no padding template, so an empty result replaces it with an empty
                // string, or with an empty table when Cols is above one.
                if (Cols <= 1)
                {
                    for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                    {
                        s = GetItem(i, ItemTemplate, ItemTemplateA);
                        s = dt.GetData(i, s, Models);
                        tagVal += s;
                    }
                }
                else
                {
                    for (int i = 0; (i < Models.Length) && (i < MaxResults); i++)
                    {
                        s = GetItem(i, ItemTemplate, ItemTemplateA);
                        s = dt.GetData(i, s, Models);
                        tagVal += GetRows(i, Cols, Width, s);
                    }
                    tagVal = Loc.LabTableSart + tagVal + Loc.LabTableEnd;
                }
                Template = Template.Replace(tagOld, tagVal);
                Models = null;
            }
            return Template;
        }


		/// <summary>
		/// Menu fills menu tags in one of two modes, chosen from a lowercased type setting. The
		/// list mode emits one link per class row. The drop mode also builds a script block
		/// describing each class's children. Any other type value gives the None text.
		/// </summary>
		public string Menu(string Template)
		{
			string tagOld, tagStr, tagInner, tagType, tagNone, tagHtml, tagVal, ID, s;
			int Index;
			DataSet ds, dsChild;
			StringBuilder sb;
			if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.MenuBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.MenuEnd) <= 0))
			{
				return Template;
			}
			string ItemTemplate = string.Empty;
			Regex rex = new Regex(LabMenu.Pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
			{
				tagHtml = string.Empty;
				tagOld = m.Groups[0].Value;
				tagStr = m.Groups["attr"].ToString();
				tagInner = m.Groups["inner"].ToString();
				for (Match m2 = new Regex(LabMenu.ItemPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(tagInner); m2.Success; m2 = m2.NextMatch())
				{
					ItemTemplate = m2.Groups["inner"].ToString();
				}
				tagType = GetStr(tagStr, LabAttribute.None, LabMenu.TypeDefault);
				tagNone = GetStr(tagStr, LabMenu.None, "");
				// The type is lowercased before it is compared, so the tag's casing of the value
				// does not matter.
				tagType = tagType.ToLower();
				if (tagType == LabMenu.TypeList)
				{
					// Each row's ClassDir and ClassID go to DoClass for the link opening. In list
					// mode the display name is taken from column index 1, while drop mode uses
					// Col.ClassName.
					ds = dal.GetList(0);
					if (ds.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							s = ItemTemplate;
							s = Regex.Replace(s, LabMenu.MenuLink, DoClass(dr[Col.ClassDir].ToString(), dr[Col.ClassID].ToString()) + dr[1] + LabMenu.LinkEnd, RegexOptions.IgnoreCase);
							tagHtml += s;
						}
					}
					ds.Clear();
					ds.Dispose();
					tagVal = tagHtml;
				}
				else if (tagType == LabMenu.TypeDrop)
				{
					ds = dal.GetList(0);
					sb = new StringBuilder();
					sb.Append(LabMenu.ScriptStart);
					if (ds.Tables[0].Rows.Count > 0)
					{
						// Index numbers the children within one parent and is reset to 0 after
						// every parent. For example, a parent with three children writes 0, 1 and
						// 2, and the next parent starts again at 0.
						Index = 0;
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							ID = dr[0].ToString();
							// Column 0 is converted with Convert.ToInt32, which throws on
							// non-numeric text. One GetChild query runs for every top-level row.
							dsChild = dal.GetChild(Convert.ToInt32(ID));
							s = ItemTemplate;
							if (dsChild.Tables[0].Rows.Count > 0)
							{
								// A parent with children gets an array entry in the script, and
								// its link is closed with DropEnd. A parent without children is
								// closed with LinkEnd.
								sb.Append(LabMenu.ArrayStart + dr[0].ToString() + LabMenu.ArrayEnd);
								foreach (DataRow drChild in dsChild.Tables[0].Rows)
								{
									sb.Append(LabMenu.ItemA + ID + LabMenu.ItemB + Index + LabMenu.ItemC + drChild[Col.ClassName].ToString() + LabMenu.ItemD + drChild[Col.ClassID].ToString() + LabMenu.ItemE);
									Index++;
								}
								s = Regex.Replace(s, LabMenu.MenuLink, DoClass(dr[Col.ClassDir].ToString(), dr[Col.ClassID].ToString()) + dr[Col.ClassName] + LabMenu.DropEnd, RegexOptions.IgnoreCase);
							}
							else
							{
								s = Regex.Replace(s, LabMenu.MenuLink, DoClass(dr[Col.ClassDir].ToString(), dr[Col.ClassID].ToString()) + dr[Col.ClassName] + LabMenu.LinkEnd, RegexOptions.IgnoreCase);
							}
							tagHtml += s;
							dsChild.Clear();
							Index = 0;
						}
						sb.Append(LabMenu.ScriptEnd);
						ds.Clear();
						ds.Dispose();
					}
					// The script text is placed before the joined link HTML in the final output.
					tagVal = sb.ToString() + tagHtml;
				}
				else
				{
					tagVal = tagNone;
				}
				Template = Template.Replace(tagOld, tagVal);
			}
			return Template;
		}



		/// <summary>
		/// DoClass builds only the opening of a class link: LinkStart, the directory, ClassIDQuery,
		/// the id and LinkMiddle. The callers append the name and the closing piece. For example,
		/// "news" and "5" give LinkStart + "news" + ClassIDQuery + "5" + LinkMiddle.
		/// </summary>
		public string DoClass(string ClassDir, string ClassID)
		{
			return LabModel.LinkStart + ClassDir + Loc.ClassIDQuery + ClassID + LabAttribute.LinkMiddle;
		}



        /// <summary>
        /// 分页标签
        /// </summary>
        public string PageBar(string Template, int CurrentPage, int PageCount, string ClassPath)
        {
            string tagOld, tagStr, tagInner, ShowMode, PageStr, Options, GroupStr;
            int PageStep, Group, i;

            if ((Template.Length == 0) || (Template.ToLower().IndexOf(LabRule.PageBarBegin) <= 0) || (Template.ToLower().IndexOf(LabRule.PageBarEnd) <= 0))
            {
                return Template;
            }
            Regex rex = new Regex(LabPage.Pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            for (Match m = rex.Match(Template); m.Success; m = m.NextMatch())
            {
                tagOld = m.Groups[0].Value;
                tagStr = m.Groups["attr"].ToString();
                tagInner = m.Groups["inner"].ToString();
                ShowMode = GetStr(tagStr, LabAttribute.Show, LabPage.ShowAuto);
                PageStep = GetInt(tagStr, LabAttribute.Step, 10);
                // With one page or none, the bar is removed entirely unless the Show attribute
                // equals LabPage.ShowAlways. The Show attribute defaults to ShowAuto.
                if ((PageCount <= 1) && (ShowMode != LabPage.ShowAlways))
                {
                    Template = Template.Replace(tagOld, "");
                    continue;
                }

                PageStr = tagInner;
                // On the first page, First and Prev receive their None markup. On any other page,
                // First points to GetFileName with 0, the number used for the first page's file
                // name.
                if (CurrentPage <= 1)
                {
                    PageStr = Regex.Replace(PageStr, LabPage.First, LabPage.FirstNone, RegexOptions.IgnoreCase);
                    PageStr = Regex.Replace(PageStr, LabPage.Prev, LabPage.PrevNone, RegexOptions.IgnoreCase);
                }
                else
                {
                    PageStr = Regex.Replace(PageStr, LabPage.First, GetFileName(ClassPath, 0), RegexOptions.IgnoreCase);
                    if (CurrentPage == 2)
                    {
                        // Going back from page 2 also uses 0, matching the first page's file name,
                        // instead of 1.
                        PageStr = Regex.Replace(PageStr, LabPage.Prev, GetFileName(ClassPath, 0), RegexOptions.IgnoreCase);
                    }
                    else
                    {
                        PageStr = Regex.Replace(PageStr, LabPage.Prev, GetFileName(ClassPath, CurrentPage - 1), RegexOptions.IgnoreCase);
                    }
                }
                // On the last page, or beyond it, Next and Last receive their None markup.
                // Otherwise they link to CurrentPage + 1 and to PageCount.
                if (CurrentPage < PageCount)
                {
                    PageStr = Regex.Replace(PageStr, LabPage.Next, GetFileName(ClassPath, CurrentPage + 1), RegexOptions.IgnoreCase);
                    PageStr = Regex.Replace(PageStr, LabPage.Last, GetFileName(ClassPath, PageCount), RegexOptions.IgnoreCase);
                }
                else
                {
                    PageStr = Regex.Replace(PageStr, LabPage.Next, LabPage.NextNone, RegexOptions.IgnoreCase);
                    PageStr = Regex.Replace(PageStr, LabPage.Last, LabPage.LastNone, RegexOptions.IgnoreCase);
                }
                PageStr = Regex.Replace(PageStr, LabPage.CurrentPage, CurrentPage.ToString(), RegexOptions.IgnoreCase);

                #region "页码下拉框"
                // The dropdown has one option per page, from 1 to PageCount, and the current page
                // uses OptionSelected. With a PageCount of 0, only SelectStart and SelectEnd
                // remain.
                Options = LabPage.SelectStart;
                for (i = 1; i <= PageCount; i++)
                {
                    if (CurrentPage != i)
                    {
                        Options = Options + LabPage.Option + GetFileName(ClassPath, i) + LabPage.OptionValue + i + LabPage.OptionEnd;
                    }
                    else
                    {
                        Options = Options + LabPage.OptionSelected + GetFileName(ClassPath, i) + LabPage.OptionValue + i + LabPage.OptionEnd;
                    }
                }
                Options += LabPage.SelectEnd;
                PageStr = Regex.Replace(PageStr, LabPage.PageSelect, Options, RegexOptions.IgnoreCase);
                #endregion

                #region "页码列表"
                GroupStr = "";
                // Group is the zero-based block of PageStep pages that holds the current page.
                // With PageStep 10, page 25 gives 2 (pages 21 to 30) and page 20 gives 2 minus 1,
                // so 1 (pages 11 to 20). Page 10 falls to 0. A PageStep of 0 throws
                // DivideByZeroException.
                Group = CurrentPage / PageStep;
                if ((CurrentPage % PageStep) == 0)
                {
                    Group--;
                }
                if (CurrentPage < PageStep + 1)
                {
                    Group = 0;
                }
                // The previous-group link appears only past page PageStep + 1 and points at the
                // last page of the earlier block. For example, page 25 with a step of 10 links to
                // page 20, while page 11 shows no such link.
                if (CurrentPage > PageStep + 1)
                {
                    GroupStr = GroupStr + LabPage.PrevGroup + GetFileName(ClassPath, Group * PageStep) + LabPage.PrevGroupEnd;
                }
                // The loop covers one block and stops early at PageCount. For example, PageCount
                // 23 at page 25's block lists pages 21 to 23 only.
                for (i = Group * PageStep + 1; i <= Group * PageStep + PageStep; i++)
                {
                    if (i > PageCount)
                    {
                        break;
                    }
                    if (CurrentPage == i)
                    {
                        GroupStr = GroupStr + LabPage.CurStart + i + LabPage.CurEnd;
                    }
                    else if ((i == 0) || (i == 1))
                    {
                        // Page 1 links through file name index 0, like the First and Prev links.
                        GroupStr = GroupStr + LabPage.LinkStart + GetFileName(ClassPath, 0) + LabPage.LinkMiddle + i + LabPage.LinkEnd;
                    }
                    else
                    {
                        GroupStr = GroupStr + LabPage.LinkStart + GetFileName(ClassPath, i) + LabPage.LinkMiddle + i + LabPage.LinkEnd;
                    }
                    // After the last page of a full block, a next-group link to the following page
                    // is added when more pages follow. With step 10 and 25 pages, page 10 is
                    // followed by a link to page 11.
                    if (((i % PageStep) == 0) && (i < PageCount))
                    {
                        GroupStr = GroupStr + LabPage.NextGroup + GetFileName(ClassPath, i + 1) + LabPage.NextGroupEnd;
                    }
                }
                PageStr = Regex.Replace(PageStr, LabPage.PageList, GroupStr, RegexOptions.IgnoreCase);
                #endregion

                Template = Template.Replace(tagOld, PageStr);
            }
            return Template;

        }

        /// <summary>
        /// GetClassIDSql extends a filter with the class IDs found for each '|'-separated entry of
        /// ClassID. A null ClassID, or one equal to LabAttribute.InfoID, leaves the filter
        /// untouched.
        /// </summary>
        public string GetClassIDSql(string ClassID, string Filter)
        {
            if (ClassID == null)
            {
                return Filter;
            }
            if (ClassID == LabAttribute.InfoID)
            {
                return Filter;
            }
            string ClassIDs = null;
            string ClassIDNew;
            // Each part is converted with StrHelper.ToNum and passed to ClassIDByParentID. Parts
            // that return an empty string add nothing.
            string[] ClassIDArr = ClassID.Split('|');
            for (int i = 0; i < ClassIDArr.Length; i++)
            {
                ClassIDNew = dal.ClassIDByParentID(Evratia.Common.StrHelper.ToNum(ClassIDArr[i]));
                if (ClassIDNew != "")
                {
                    // ClassIDs starts as null, and joining a string to null simply gives that
                    // string. Results "3,4," and "7" become "','3','4" and then "','3','4','7".
                    // Every appended piece begins with the ',' separator, so it continues the
                    // quoted list that Filter ends in.
                    ClassIDs = ClassIDs + "','" + ClassIDNew.Trim(',').Replace(",", "','");
                }
            }
            // When no part returned any IDs, ClassIDs stays null and the filter comes back exactly
            // as it was passed in.
            if (ClassIDs != null)
            {
                Filter += ClassIDs;
            }
            return Filter;
        }

	}
}
