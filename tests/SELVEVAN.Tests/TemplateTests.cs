/*
 * Drives the admin pages of a running site through a signed-in Browser to check the template
 * system from end to end: activating a skin, editing skin files, generating static index, class
 * and article pages, and managing template files, uploads and skins. Each test asserts on the HTML
 * answers and also on files under site.Root or rows read through site.Sql. All tests share the one
 * site of the "site" collection, so they tag their data with i7 names. After any skin edit they
 * request Activate again, because activation is what writes the skin's files into the live folder.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class TemplateTests
    {
        /// <summary>
        /// Query string that makes the default skin the current one; requested again after every
        /// template edit so that generation reads the refreshed live copy.
        /// </summary>
        private const string Activate = "Admin/Template.aspx?OpType=%e6%b7%bb%e5%8a%a0&SkinSpaceName=default&SkinName=i7";
        /// <summary>
        /// URL-encoded path argument naming the default skin's folder, shared by the template add,
        /// list and upload pages.
        /// </summary>
        private const string Skin = "path=%2fTemplate%2fdefault%2f";
        private readonly Site site;
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test runs in its own freshly
        /// signed-in session.
        /// </summary>
        private readonly Browser browser;

        public TemplateTests(Site site)
        {
            this.site = site;
            browser = new Browser(site);
            browser.SignIn("admin", "admin");
        }

        private string Id(string sql, string value)
        {
            return site.Sql(sql, value).ToString();
        }

        [Fact]
        public void TheGeneratedPagesShowWhatTheAdminPagesPutIn()
        {
            // Activation must succeed first so that every page generated below uses this skin.
            Assert.Contains("已成为当前网站模板", browser.Get(Activate));
            // Each form is fetched before it is posted, since a WebForms postback needs the page's
            // hidden state fields, the same ones Upload copies from browser.Html.
            browser.Get("Admin/Class_Add.aspx");
            browser.Post("Admin/Class_Add.aspx", "tbxClassList", "七甲", "btnSave", "保存");
            // The new class's id selects the parent in the article form, feeds the articlelist tag
            // and appears in the link checks below.
            string cid = Id("select ClassID from AY_Class where ClassName=@p0", "七甲");
            // The articles are added in this order, so i7 second is the newer one: the index lists
            // it before i7 first, and its page links i7 first as previous and related.
            foreach (string title in new[] { "i7 first", "i7 second" })
            {
                browser.Get("Admin/Article_Add.aspx");
                // The [#NextPage] marker splits the content into two generated pages; the PicUrls
                // entry adds the attachment later shown as the i7 file download link.
                browser.Post("Admin/Article_Add.aspx", "ddlParentID", cid, "tbx_Title", title, "tbx_Content", "<p>i7 page one</p>[#NextPage]<p>i7 page two</p>",
                    "tbx_KeyWords", "i7kw", "chkIsPass", "on", "chkMake", "on", "chkUpfiles", "on", "PicUrls", "i7 file||/Upload/file/i7.txt|txt|1,");
            }
            // a sub-class's articles are listed under its parent, on the index and on the parent's page
            string parent = browser.AddClass("七丁");
            browser.Get("Admin/Class_Add.aspx");
            // Posting the dropdown with __EVENTTARGET set to it runs its postback, so the form
            // comes back with the parent already chosen before the child class is saved.
            browser.Post("Admin/Class_Add.aspx", "ddlParentID", parent, "__EVENTTARGET", "ddlParentID");
            browser.Post("Admin/Class_Add.aspx", "tbxClassList", "七丙", "btnSave", "保存");
            browser.AddArticle(Id("select ClassID from AY_Class where ClassName=@p0", "七丙"), "i7 child", "<p>i7</p>");
            browser.Get("Admin/Link_Add.aspx");
            browser.Post("Admin/Link_Add.aspx", "txtName", "i7 link", "txtUrl", "http://i7.example/", "rblLinkType", "1", "chkIsPass", "on", "hbtn_add", "添加");
            browser.Get("Admin/Announce_Add.aspx");
            browser.Post("Admin/Announce_Add.aspx", "tbxTitle", "i7 notice", "tbxContent", "<p>i7</p>", "chkIsPass", "on", "chkMake", "on", "btn_add", "提交");
            browser.Get("Admin/Vote.aspx");
            // The list's add button leads to Vote_Add.aspx; the two options are sent one per line
            // and the count field is left empty.
            browser.Post("Admin/Vote.aspx", "btnAdd", "添加投票");
            browser.Post("Admin/Vote_Add.aspx", "tbxVoteTitle", "i7 vote", "rblVotetype", "0", "tbxVoteOption", "i7 red\r\ni7 blue", "tbxVoteCount", "", "chkIsExpires", "on", "tbxTimeSpan", "5");
            // The new vote's id replaces vote 1 in the index template below.
            string vote = Id("select ID from sfzVote where VoteTitle=@p0", "i7 vote");

            // the skin's index shows vote 1: edit it to show this vote, activate again (the menu then lists the class) and generate
            string page = "Admin/Template_Add.aspx?" + Skin + "&Name=index.htm";
            // The editor shows the file in a textarea whose text begins after a CRLF. The capture
            // stops at the first raw <, which works because the text is HTML-encoded; HtmlDecode
            // then gives back the raw template.
            string tpl = WebUtility.HtmlDecode(Regex.Match(browser.Get(page), "<textarea[^>]*>\r\n([^<]*)").Groups[1].Value);
            // A saved edit answers with text starting with ok. Ids are written with a leading
            // zero, so vote 42 becomes infoid=042, and a 2-row by 3-column articlelist grid is put
            // just before the footer include.
            Assert.StartsWith("ok", browser.Post(page, "tbxContent", tpl.Replace("vote infoid=01", "vote infoid=0" + vote)
                .Replace("[@Include Footer]", "<div id=\"grid\"><cms:articlelist classid=0" + cid + " rows=02 cols=03>{$Title}</cms:articlelist></div>[@Include Footer]")));
            browser.Get(Activate);
            // Generate the index, then the class pages of the first class and of the parent, so
            // html/qijia/ and html/qiding/ exist for the checks below.
            Assert.Contains("生成成功", browser.Get("Admin/Make_Index.aspx?Act=Index"));
            browser.Get("Admin/Make_Article.aspx");
            Assert.Contains("OK", browser.Post("Admin/Make_Article.aspx", "ddl_ClassID", cid, "btn_Class", "生成栏目"));
            browser.Get("Admin/Make_Article.aspx");
            browser.Post("Admin/Make_Article.aspx", "ddl_ClassID", parent, "btn_Class", "生成栏目");

            string index = browser.Get("index.html");
            Assert.Contains("<title>SELVEVAN网站-首页</title>", index);
            // The menu links the class by a folder derived from its name, with the ClassID in the
            // query.
            Assert.Contains("<a href=\"/html/qijia/?ClassID=" + cid + "\">七甲</a>", index);
            // The class block lists its newest article right after its heading.
            Assert.Matches("七甲</a></h2>\\s*<a href=\"/html/qijia/[^\"]*\\.html\">i7 second</a>", index);
            Assert.Contains(">i7 link</a>", index);
            Assert.Contains(">i7 notice</a>", index);
            // The vote form posts to Vote.aspx with the id, and the second option, i7 blue,
            // carries value 1.
            Assert.Contains("action=\"/Vote.aspx?id=" + vote + "\">i7 vote", index);
            Assert.Contains("name=\"voteOpt\" value=\"1\" />i7 blue", index);
            // The page must end with </html>, so nothing is written after the layout.
            Assert.Matches("</html>\\s*$", index);
            // 2 rows by 3 columns gives 6 cells at 33% width. The class holds two articles, so the
            // first row holds them newest first, and the other four cells stay empty.
            Assert.Contains("<div id=\"grid\"><table width=\"100%\"><tr><td width=33%>i7 second</td><td width=33%>i7 first</td><td width=33%></td></tr><tr><td width=33%></td><td width=33%></td><td width=33%></td></tr></table></div>", index);
            Assert.Contains("i7 first</a>", browser.Get("html/qijia/"));
            // The child's article appears under the parent's heading, and its link runs through
            // the parent folder and then the child folder.
            Assert.Matches("七丁</a></h2>\\s*<a href=\"/html/qiding/qibing/[^\"]*\\.html\">i7 child</a>", index);
            Assert.Contains("i7 child</a>", browser.Get("html/qiding/"));

            // FilePath is stored with a leading slash and no extension. Links in the page use it
            // as is, and Substring(1) turns it into a path relative to site.Url.
            string file = site.Sql("select FilePath from Article where Title='i7 second'") + ".html";
            string first = site.Sql("select FilePath from Article where Title='i7 first'") + ".html";
            string article = browser.Get(file.Substring(1));
            Assert.Contains("i7 page one", article);
            Assert.Contains("上一篇：<a href=\"" + first + "\">i7 first</a>", article);
            Assert.Contains("<div id=\"related\"><a href=\"" + first + "\">i7 first</a><br /></div>", article);
            Assert.Matches("href=\"/DownFile.aspx\\?ID=\\d+\">i7 file</a>", article);
            // The pager's next-page link leads to the second part of the content, the part after
            // [#NextPage].
            string next = Regex.Match(article, "<a href=\"([^\"]*)\">下一页</a>").Groups[1].Value;
            Assert.Contains("i7 page two", browser.Get(next.Substring(1)));
            // Announcements are generated under html/announce/ from their own FilePath.
            Assert.Contains("i7 notice", browser.Get("html/announce/" + site.Sql("select FilePath from tb_Announce where Title='i7 notice'") + ".html"));
        }

        [Fact]
        public void MakeArticleGeneratesTheArticlesOfADateRangeOnly()
        {
            string page = "Admin/Template_Add.aspx?" + Skin + "&Name=tpl_Article_File.htm";
            string tpl = WebUtility.HtmlDecode(Regex.Match(browser.Get(page), "<textarea[^>]*>\r\n([^<]*)").Groups[1].Value);
            // An empty PageTitle pair is inserted after </title>; generation fills it, and the
            // regex below checks what it is filled with.
            Assert.StartsWith("ok", browser.Post(page, "tbxContent", tpl.Replace("</title>", "</title><PageTitle></PageTitle>")));
            browser.Get(Activate);
            browser.Get("Admin/Class_Add.aspx");
            browser.Post("Admin/Class_Add.aspx", "tbxClassList", "七乙", "btnSave", "保存");
            browser.Get("Admin/Article_Add.aspx");
            // The article is posted without chkMake, so no file exists until Make_Article runs,
            // which is what lets the date-range check see it missing.
            browser.Post("Admin/Article_Add.aspx", "ddlParentID", Id("select ClassID from AY_Class where ClassName=@p0", "七乙"), "tbx_Title", "i7 dated", "tbx_Content", "<p>i7</p>");
            // Full path of the file that generation will write: site.Root, then FilePath, then
            // .html.
            string file = site.Root + site.Sql("select FilePath from Article where Title='i7 dated'") + ".html";
            // The article has ten pages: the first part plus nine [#NextPage] parts.
            browser.AddArticle(Id("select ClassID from AY_Class where ClassName=@p0", "七乙"), "i7 ten", "<p>i7</p>" + string.Concat(Enumerable.Repeat("[#NextPage]<p>i7</p>", 9)));
            string ten = site.Root + site.Sql("select FilePath from Article where Title='i7 ten'");

            browser.Get("Admin/Make_Article.aspx");
            // No article falls in the 1990 to 1991 range, so zero pages are generated and the file
            // is still absent.
            Assert.Contains("成功生成0个页面", browser.Post("Admin/Make_Article.aspx", "txtBegin", "01/01/1990 00:00:00", "txtEnd", "01/01/1991 00:00:00", "btn_Show", "x"));
            Assert.False(File.Exists(file));
            browser.Get("Admin/Make_Article.aspx");
            // With no dates posted, the same button generates both new articles.
            browser.Post("Admin/Make_Article.aspx", "btn_Show", "x");
            Assert.Contains("i7 dated", File.ReadAllText(file));
            Assert.Matches("<PageTitle>[^\\r\\n]* - i7 dated - 示例站点</PageTitle>", File.ReadAllText(file));
            // ten pages with a step of ten: the bar links page 10 and nothing past it
            Assert.Contains("_10.html\">10</a>", File.ReadAllText(ten + ".html"));
            Assert.DoesNotContain("_11.html", File.ReadAllText(ten + ".html"));
        }

        [Fact]
        public void ATemplateFileIsCreatedRenamedAndDeleted()
        {
            // Source folder of the default skin; activation writes its copy under
            // site.Root/www/default.
            string dir = Path.Combine(site.Root, "Template", "default");
            browser.Get("Admin/Template_Add.aspx?" + Skin);
            // With no Name in the query, the form creates a new file named by tbxTitle.
            browser.Post("Admin/Template_Add.aspx?" + Skin, "tbxTitle", "i7_new.htm", "tbxContent", "<p>i7 新</p><img src=\"i7.gif\" /><img src=\"http://i7.example/i7.gif\" />");
            // The file is saved exactly as posted, with the relative and absolute image addresses
            // unchanged until activation.
            Assert.Equal("<p>i7 新</p><img src=\"i7.gif\" /><img src=\"http://i7.example/i7.gif\" />", File.ReadAllText(Path.Combine(dir, "i7_new.htm")));
            Assert.Contains("Name=i7_new.htm", browser.Get("Admin/Template_List.aspx?" + Skin));
            // activation puts the skin folder before each relative address, inside its quotes
            browser.Get(Activate);
            Assert.Contains("<p>i7 新</p><img src=\"/Template/default/i7.gif\" /><img src=\"http://i7.example/i7.gif\" />", File.ReadAllText(Path.Combine(site.Root, "www", "default", "i7_new.htm")));

            // Renaming and deleting are query actions on the list page, and each answers with a
            // message the test checks.
            Assert.Contains("重命名操作成功", browser.Get("Admin/Template_List.aspx?action=rename&" + Skin + "&fname=i7_new.htm&newname2=i7_old.htm"));
            Assert.True(File.Exists(Path.Combine(dir, "i7_old.htm")));
            Assert.Contains("删除成功", browser.Get("Admin/Template_List.aspx?action=delete&" + Skin + "&fname=i7_old.htm"));
            Assert.False(File.Exists(Path.Combine(dir, "i7_old.htm")));
        }

        [Fact]
        public void UploadTemplateFormTakesTheListedTypesOnly()
        {
            // The two uploads differ only in extension, so the .htm passes and the .exe is
            // refused.
            Assert.Contains("上传成功", Upload("i7_up.htm"));
            Assert.True(File.Exists(Path.Combine(site.Root, "Template", "default", "i7_up.htm")));
            Assert.Contains("上传失败", Upload("i7_up.exe"));
        }

        [Fact]
        public void SkinsAreListedAndOnlyAnUnusedOneIsDeleted()
        {
            string copy = Path.Combine(site.Root, "Template", "i7copy");
            Directory.CreateDirectory(copy);
            // A folder holding just a copy of webinfo.info is enough to be listed as a skin, as
            // the list checks show.
            File.Copy(Path.Combine(site.Root, "Template", "default", "webinfo.info"), Path.Combine(copy, "webinfo.info"), true);
            string list = browser.Get("Admin/Template.aspx");
            Assert.Contains("默认模板 1.0 SELVEVAN SELVEVAN", list);
            Assert.Contains("SkinSpaceName=i7copy", list);

            // The delete query refuses the skin in use and removes the unused copy together with
            // its folder.
            Assert.Contains("正在使用", browser.Get("Admin/Template.aspx?OpType=%e5%88%a0%e9%99%a4&SkinSpaceName=default"));
            Assert.Contains("成功删除", browser.Get("Admin/Template.aspx?OpType=%e5%88%a0%e9%99%a4&SkinSpaceName=i7copy"));
            Assert.False(Directory.Exists(copy));
        }

        /// <summary>Gets UploadTemplateForm for the default skin, then posts its form as multipart with the file in fu1.</summary>
        private string Upload(string name)
        {
            string path = "Admin/UploadTemplateForm.aspx?Dir=%2fTemplate%2fdefault%2f";
            browser.Get(path);
            var form = new MultipartFormDataContent();
            // Copy the WebForms hidden state fields from the page just fetched, so the multipart
            // post is taken as a postback of this form.
            foreach (Match m in Regex.Matches(browser.Html, "name=\"(__VIEWSTATE|__EVENTVALIDATION)\" id=\"\\w+\" value=\"([^\"]*)\""))
            {
                form.Add(new StringContent(m.Groups[2].Value), m.Groups[1].Value);
            }
            // __EVENTTARGET names btnSave so the page runs its save handler; the request sends no
            // button field.
            form.Add(new StringContent("btnSave"), "__EVENTTARGET");
            // A one-byte file body under field fu1; only the file name changes between calls.
            form.Add(new ByteArrayContent(new byte[] { 65 }), "fu1", name);
            // A separate HttpClient sharing the browser's cookie container keeps the signed-in
            // session for this multipart post.
            var client = new HttpClient(new HttpClientHandler { CookieContainer = browser.Cookies });
            return client.PostAsync(site.Url + path, form).Result.Content.ReadAsStringAsync().Result;
        }
    }
}
