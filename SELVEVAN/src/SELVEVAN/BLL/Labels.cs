/*
 * Holds the string constants of the template engine and nothing that runs. There are regular
 * expressions that find each <cms:...> block with its attribute text and inner template, and
 * lower-case begin and end markers. There are also attribute names and {$Name} placeholder
 * patterns. The rest are SQL and HTML pieces that are joined with an ID, count or URL between
 * them, so their leading and trailing spaces and quotes are part of the result.
 */
namespace SELVEVAN.BLL
{
    /// <summary>
    /// Begin/end markers (compared with the lower-cased template) and block patterns of the template tags
    /// </summary>
    public class LabRule
    {
        /// <summary>
        /// The begin markers have no closing '&gt;', so a tag that carries attributes still starts
        /// with them.
        /// </summary>
        public const string ArticleListBegin = "<cms:articlelist";
        public const string ArticleListEnd = "</cms:articlelist>";
        /// <summary>
        /// The block patterns share one shape. \b keeps a longer tag name from matching:
        /// "&lt;cms:vote\b" fails on "&lt;cms:voteitem" because 'i' follows. attr takes everything
        /// up to the first '&gt;', and the lazy [\s\S]*? crosses line breaks and stops at the
        /// nearest closing tag.
        /// </summary>
        public const string LabArticleList = @"<cms:articlelist\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:articlelist>";

        public const string RelatedBegin = "<cms:related";
        public const string RelatedEnd = "</cms:related>";
        public const string LabRelated = @"<cms:related\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:related>";

        public const string ArticleInfoBegin = "<cms:articleinfo";
        public const string ArticleInfoEnd = "</cms:articleinfo>";

        public const string ArticleFileBegin = "<cms:articlefile";
        public const string ArticleFileEnd = "</cms:articlefile>";

        public const string ClassListBegin = "<cms:classlist";
        public const string ClassListEnd = "</cms:classlist>";

        public const string ClassInfoBegin = "<cms:classinfo";
        public const string ClassInfoEnd = "</cms:classinfo>";

        /// <summary>
        /// As a plain prefix, this also occurs at the start of every &lt;cms:voteitem tag.
        /// </summary>
        public const string VoteBegin = "<cms:vote";
        public const string VoteEnd = "</cms:vote>";
        public const string Vote = @"<cms:vote\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:vote>";
        /// <summary>
        /// Item tags take no attributes, only whitespace before '&gt;', and the inner group of each
        /// match is one option's template.
        /// </summary>
        public const string VoteItem = @"<cms:voteitem\s*>(?<inner>[\s\S]*?)</cms:voteitem>";

        public const string AnnounceBegin = "<cms:announce";
        public const string AnnounceEnd = "</cms:announce>";

        public const string CommentBegin = "<cms:comment";
        public const string CommentEnd = "</cms:comment>";

        public const string LinkBegin = "<cms:link";
        public const string LinkEnd = "</cms:link>";

        /// <summary>
        /// As with VoteBegin, this prefix also begins every &lt;cms:menuitem tag.
        /// </summary>
        public const string MenuBegin = "<cms:menu";
        public const string MenuEnd = "</cms:menu>";

        public const string PageBarBegin = "<cms:pagebar";
        public const string PageBarEnd = "</cms:pagebar>";
    }

    /// <summary>
    /// Tag attribute names (TagVal matches them as substrings of the attribute name), plus shared values
    /// </summary>
    public class LabAttribute
    {
        /// <summary>
        /// Most attribute names are lower case; KeyWord and the three template names below keep
        /// mixed case.
        /// </summary>
        public const string PageSize = "pagesize";
        public const string Rows = "rows";
        public const string Cols = "cols";
        public const string Size = "size";
        public const string ClassID = "classid";
        public const string TypeID = "typeid";
        public const string SortType = "sorttype";
        public const string OrderBy = "orderby";
        public const string TitleLen = "titlelen";
        public const string IntroLen = "introlen";
        public const string ContentLen = "contentlen";
        public const string InfoID = "infoid";
        public const string None = "none";
        public const string KeyWord = "KeyWords";
        public const string ParentID = "parentid";
        public const string Show = "show";
        public const string Step = "step";

        public const string ItemTemplate = "ItemTemplate";
        public const string ItemTemplateA = "AlternatingItemTemplate";
        public const string ItemTemplateB = "BlankItemTemplate";

        /// <summary>
        /// These are shared values rather than attribute names. The SQL pieces carry their own
        /// spaces, so SelectTop + "10" + LinkSelectFrom gives "select top 10 * from Cms_Link".
        /// </summary>
        public const string Width = "100%";
        public const string SelectTop = "select top ";
        public const string LinkSelectFrom = " * from Cms_Link";
        public const string Where = " where ";
        public const string split = "";
        /// <summary>
        /// "&lt;a href=\"" + url + LinkMiddle + text builds an opening anchor with its text.
        /// </summary>
        public const string LinkMiddle = "\">";

        public const string LabLL = @"<cms:link\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:link>";
    }

    /// <summary>
    /// Article list SQL parts
    /// </summary>
    public class LabArticle
    {
        /// <summary>
        /// The IDs go between quotes when joined: Where + "3','5" + Filter gives ClassID in
        /// ('3','5').
        /// </summary>
        public const string SelectFrom = " * from Article";
        public const string Where = "ClassID in ('";
        public const string Filter = "')";
    }

    /// <summary>
    /// Related article SQL parts
    /// </summary>
    public class LabRelated
    {
        /// <summary>
        /// This ends with " where ", so a condition has to follow. For example, SelectFrom +
        /// Loc.IDNotEqual + "12" gives "... from Article where ID&lt;&gt;12".
        /// </summary>
        public const string SelectFrom = " * from Article where ";
        public const string OrderBy = "";
    }

    /// <summary>
    /// Class list pattern and SQL parts
    /// </summary>
    public class LabClass
    {
        public const string LabClassList = @"<cms:classlist\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:classlist>";
        public const string Select = "select * from AY_Class";
        /// <summary>
        /// Select + WhereParentID + "0" + OrderBy gives select * from AY_Class where ParentID=0
        /// order by [Order]. The brackets are needed because ORDER is an SQL keyword.
        /// </summary>
        public const string WhereParentID = " where ParentID=";
        public const string OrderBy = " order by [Order]";
    }

    /// <summary>
    /// Announce list pattern and SQL parts
    /// </summary>
    public class LabAnnounce
    {
        public const string LabAL = @"<cms:announce\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:announce>";
        /// <summary>
        /// SelectTop + "5" + SelectFrom gives the five passed announcements with the highest IDs,
        /// since ID desc sorts them first.
        /// </summary>
        public const string SelectTop = "select top ";
        public const string SelectFrom = " * from tb_Announce where IsPass=1 order by ID desc";
    }

    /// <summary>
    /// Comment list pattern and filter
    /// </summary>
    public class LabComment
    {
        public const string LabCL = @"<cms:comment\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:comment>";
        /// <summary>
        /// This is the same filter text that Comment.aspx.cs builds in Init_Data, and an article ID
        /// is appended to it.
        /// </summary>
        public const string Where = "IsPass=1 and InfoID=";
    }

    /// <summary>
    /// Link list attribute and SQL parts
    /// </summary>
    public class LabLink
    {
        public const string LinkType = "linktype";
        /// <summary>
        /// TypeA and TypeB each start with " and ", so they follow Where: Where + TypeB + Order
        /// gives IsPass=1 and LinkType=2 order by ID.
        /// </summary>
        public const string Where = "IsPass=1";
        public const string TypeA = " and LinkType=1";
        public const string TypeB = " and LinkType=2";
        public const string Order = " order by ID";
    }

    /// <summary>
    /// Site-wide placeholders and the pages they point at
    /// </summary>
    public class LabGlobal
    {
        /// <summary>
        /// The placeholders are regex patterns with {, $ and } escaped, so each one matches its
        /// literal text, such as {$WebName}, in a template.
        /// </summary>
        public const string WebName = @"\{\$WebName\}";
        public const string WebTitle = @"\{\$WebTitle\}";
        public const string WebUrl = @"\{\$WebUrl\}";
        public const string WebLogo = @"\{\$WebLogo\}";
        public const string WebMaster = @"\{\$WebMaster\}";
        public const string WebMasterEmail = @"\{\$WebMasterEmail\}";
        public const string ICP = @"\{\$ICP\}";
        public const string ICPUrl = @"\{\$ICPUrl\}";
        public const string Install = @"\{\$Install\}";
        public const string IndexName = @"\{\$IndexName\}";
        public const string RssUrl = @"\{\$RssUrl\}";
        public const string GuestbookWriteUrl = @"\{\$GuestbookWriteUrl\}";
        public const string SearchUrl = @"\{\$SearchUrl\}";
        public const string GuestbookUrl = @"\{\$GuestbookUrl\}";
        public const string FriendLinksUrl = @"\{\$FriendLinksUrl\}";
        public const string HtmlPath = @"\{\$HtmlPath\}";

        /// <summary>
        /// The page names carry no folder, so a link gets whatever path is put before them.
        /// </summary>
        public const string RssPage = "Rss.aspx";
        public const string GuestbookWritePage = "BBS_Write.aspx";
        public const string SearchPage = "Search.aspx";
        public const string GuestbookPage = "BBS.aspx";
        public const string FriendLinksPage = "Link.aspx";
    }

    /// <summary>
    /// Vote block attributes, placeholders and form parts
    /// </summary>
    public class LabVote
    {
        public const string Css = "css";
        public const string Skins = "skin";
        public const string ImgWidth = "imgwidth";
        public const string Img = "image";

        public const string Title = @"\{\$VoteTitle\}";
        public const string StartDate = @"\{\$VoteStartDate\}";
        public const string ExpiresDate = @"\{\$VoteExpiresDate\}";
        public const string Style = @"\{\$VoteStyle\}";
        public const string Image = @"\{\$VoteImage\}";
        public const string Item = @"\{\$VoteOption\}";
        public const string ItemLast = @"\{\$VoteOption\}";

        /// <summary>
        /// Format with two values joined by one space: "box" and "vote" give "box vote".
        /// </summary>
        public const string StyleFormat = "{0} {1}";
        public const string DefaultSkins = "vote";
        /// <summary>
        /// The format slots are {0} the image path, {1} the width, {2} a prefix put before both the
        /// page and the image, and {3} the vote ID. ("images/vote.gif", 120, "/", 7) links
        /// /Vote_View.aspx?ID=7 around /images/vote.gif at width 120.
        /// </summary>
        public const string ImageFormat = "<a href=\"{2}Vote_View.aspx?ID={3}\"><img src=\"{2}{0}\" width=\"{1}\" border=\"0\" alt=\"\" /></a>";
        public const string DefaultImage = "images/vote.gif";

        /// <summary>
        /// FormAction + "3" gives Vote.aspx?id=3 for the action attribute; FormMiddle closes the
        /// form tag, and FormEnd adds the submit button and closes the form.
        /// </summary>
        public const string FormStart = "<form method=\"post\" action=\"";
        public const string FormAction = "Vote.aspx?id=";
        public const string FormMiddle = "\">";
        public const string FormEnd = "<input type=\"submit\" value=\"Vote\" /></form>";

        public const string Multiple = "1";
        /// <summary>
        /// All radios share the name voteOpt, so the browser posts one choice. All checkboxes share
        /// CheckboxGroup, so several values can be posted together. Each Start + option value + End
        /// writes one input.
        /// </summary>
        public const string RadioStart = "<input type=\"radio\" name=\"voteOpt\" value=\"";
        public const string RadioEnd = "\" />";
        public const string RadioLastStart = "<input type=\"radio\" name=\"voteOpt\" value=\"";
        public const string RadioLastEnd = "\" />";
        public const string CheckBoxStart = "<input type=\"checkbox\" name=\"CheckboxGroup\" value=\"";
        public const string CheckBoxEnd = "\" />";
        public const string CheckBoxClose = "";
        public const string CheckBoxLastStart = "<input type=\"checkbox\" name=\"CheckboxGroup\" value=\"";
        public const string CheckBoxLastEnd = "\" />";
        public const string CheckBoxLastClose = "";
    }

    /// <summary>
    /// Class menu (page header) pattern, modes and output parts
    /// </summary>
    public class LabMenu
    {
        public const string Pattern = @"<cms:menu\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:menu>";
        public const string ItemPattern = @"<cms:menuitem\s*>(?<inner>[\s\S]*?)</cms:menuitem>";
        /// <summary>
        /// TypeDefault and TypeList are the same text, so the default mode renders as a list.
        /// </summary>
        public const string None = "empty";
        public const string TypeDefault = "list";
        public const string TypeList = "list";
        public const string TypeDrop = "drop";
        public const string MenuLink = @"\{\$MenuLink\}";
        public const string LinkEnd = "</a>";
        public const string DropEnd = "</a>";

        /// <summary>
        /// The script pieces build a two-level JavaScript array, one statement per script element.
        /// ArrayStart + "0" + ArrayEnd gives cmsMenu[0] = [];. ItemA + "0" + ItemB + "1" + ItemC +
        /// "x" + ItemD + "y" + ItemE gives cmsMenu[0][1] = ["x", "y"];. ScriptStart has to come
        /// first so that cmsMenu exists.
        /// </summary>
        public const string ScriptStart = "<script type=\"text/javascript\">var cmsMenu = [];</script>";
        public const string ArrayStart = "<script type=\"text/javascript\">cmsMenu[";
        public const string ArrayEnd = "] = [];</script>";
        public const string ItemA = "<script type=\"text/javascript\">cmsMenu[";
        public const string ItemB = "][";
        public const string ItemC = "] = [\"";
        public const string ItemD = "\", \"";
        public const string ItemE = "\"];</script>";
        public const string ScriptEnd = "";
    }

    /// <summary>
    /// Start of a class link, see Control.DoClass
    /// </summary>
    public class LabModel
    {
        public const string LinkStart = "<a href=\"";
    }

    /// <summary>
    /// Page bar pattern, modes, placeholders and output parts
    /// </summary>
    public class LabPage
    {
        public const string Pattern = @"<cms:pagebar\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:pagebar>";
        public const string ShowAuto = "auto";
        public const string ShowAlways = "always";

        /// <summary>
        /// These are placeholders for the four navigation links. Each *None value is "#", an href
        /// that stays on the page.
        /// </summary>
        public const string First = @"\{\$FirstUrl\}";
        public const string Prev = @"\{\$PrevUrl\}";
        public const string Next = @"\{\$NextUrl\}";
        public const string Last = @"\{\$LastUrl\}";
        public const string FirstNone = "#";
        public const string PrevNone = "#";
        public const string NextNone = "#";
        public const string LastNone = "#";
        public const string CurrentPage = @"\{\$CurrentPage\}";

        public const string PageSelect = @"\{\$PageSelect\}";
        /// <summary>
        /// The select goes to the chosen option's value on change, so each value must be a URL.
        /// Option + url + OptionValue + "2" + OptionEnd writes one entry, and OptionSelected marks
        /// the current page.
        /// </summary>
        public const string SelectStart = "<select onchange=\"location.href=this.value\">";
        public const string Option = "<option value=\"";
        public const string OptionSelected = "<option selected=\"selected\" value=\"";
        public const string OptionValue = "\">";
        public const string OptionEnd = "</option>";
        public const string SelectEnd = "</select>";

        public const string PageList = @"\{\$PageList\}";
        /// <summary>
        /// The list pieces end with a space so that joined entries stay apart. The current page
        /// appears as &lt;strong&gt;3&lt;/strong&gt;, other pages as &lt;a
        /// href="url"&gt;4&lt;/a&gt;, and PrevGroup and NextGroup write a "..." link.
        /// </summary>
        public const string PrevGroup = "<a href=\"";
        public const string PrevGroupEnd = "\">...</a> ";
        public const string CurStart = "<strong>";
        public const string CurEnd = "</strong> ";
        public const string LinkStart = "<a href=\"";
        public const string LinkMiddle = "\">";
        public const string LinkEnd = "</a> ";
        public const string NextGroup = "<a href=\"";
        public const string NextGroupEnd = "\">...</a> ";
    }

    /// <summary>
    /// Single-item block patterns, table wrapper and SQL parts
    /// </summary>
    public class Loc
    {
        public const string LabArticleInfo = @"<cms:articleinfo\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:articleinfo>";
        public const string LabArticleFile = @"<cms:articlefile\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:articlefile>";
        public const string LabClassInfo = @"<cms:classinfo\b(?<attr>[^>]*)>(?<inner>[\s\S]*?)</cms:classinfo>";
        /// <summary>
        /// Opens a full-width table, which LabTableEnd closes.
        /// </summary>
        public const string LabTableSart = "<table width=\"100%\">";
        public const string LabTableEnd = "</table>";
        public const string Where = " where ";
        /// <summary>
        /// IDNotEqual + "12" gives ID&lt;&gt;12, which leaves that ID out of a result, and
        /// ClassIDQuery + "5" gives ?ClassID=5.
        /// </summary>
        public const string IDNotEqual = "ID<>";
        public const string ClassIDQuery = "?ClassID=";
    }

    /// <summary>
    /// DataRow column names and the hashtable keys of the article cut lengths
    /// </summary>
    public class Col
    {
        public const string ClassID = "ClassID";
        public const string ClassName = "ClassName";
        public const string ClassDir = "ClassDir";
        /// <summary>
        /// These three keys have the same text as LabAttribute.TitleLen, IntroLen and ContentLen,
        /// so an attribute name works directly as the key.
        /// </summary>
        public const string TitleLen = "titlelen";
        public const string IntroLen = "introlen";
        public const string ContentLen = "contentlen";
    }

    /// <summary>
    /// Hashtable keys read by Control.ArticleList(string, string, Hashtable); equal to the keys MakeHtml puts in
    /// </summary>
    public class HtKey
    {
        /// <summary>
        /// Lookups use these values, not the field names: HtKey.Cols reads the "PageCount" entry
        /// and HtKey.Width reads the "sCssClass" entry.
        /// </summary>
        public const string tagStr = "TmpStr";
        public const string tagOld = "ItemTemplateStart";
        public const string MaxResults = "PageRowNum";
        public const string ItemTemplateB = "HeadT";
        public const string ItemTemplate = "LoopTemplateStart";
        public const string ItemTemplateA = "ItemT";
        public const string Cols = "PageCount";
        public const string Width = "sCssClass";
        public const string tagId = "PageMaxRows";
        public const string n_Start = "PageNumerals";
        public const string IndexType = "PageNumbers";
    }

    /// <summary>
    /// Default sort of the article lists
    /// </summary>
    public class Order
    {
        public const string Type = "";
        public const string IDdesc = "desc";
    }

    /// <summary>
    /// Attribute value that switches a list off
    /// </summary>
    public class Is
    {
        public const string False = "false";
    }
}
