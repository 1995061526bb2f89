/*
 * Exercises announcement admin: adding, static page making, editing, searching, approving,
 * deleting and the public hit counter. Add inserts rows straight into tb_Announce with a GUID
 * suffix, so titles stay unique in the shared database. Id finds a row by that title, and Box
 * finds the list check box for a title so tests can post list actions.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class AnnounceTests
    {
        private readonly Site site;

        public AnnounceTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void AddTwoMakeStaticPageAndEditOne()
        {
            // The "N" format gives 32 hex digits with no hyphens.
            string a = "i8 甲 " + Guid.NewGuid().ToString("N"), b = "i8 static " + Guid.NewGuid().ToString("N");
            var browser = new Browser(site);
            browser.SignIn("admin", "admin");
            browser.Get("Admin/Announce_Add.aspx");
            // Ticking the pass box stores IsPass 1, and Author is taken from the signed-in admin.
            browser.Post("Admin/Announce_Add.aspx", "tbxTitle", a, "tbxContent", "<p>甲</p>", "tbxAddTime", "2026-01-02 03:04:05", "chkIsPass", "on", "btn_add", "提交");
            object id = site.Sql("select ID from tb_Announce where Title=@p0", a);
            Assert.Equal(1, Convert.ToInt32(site.Sql("select IsPass from tb_Announce where ID=@p0", id)));
            Assert.Equal("admin", site.Sql("select Author from tb_Announce where ID=@p0", id));

            // The "make" box fills the skin's announcement template into html/announce/<FilePath>.html.
            string tpl = Path.Combine(site.Root, "www", "default", "announce.htm");
            // The template is written only if missing, so an existing skin file is kept; the
            // written one holds only {$AnnTitle}, so the made page must contain the title.
            Directory.CreateDirectory(Path.GetDirectoryName(tpl));
            if (!File.Exists(tpl)) File.WriteAllText(tpl, "<html><body>{$AnnTitle}</body></html>");
            browser.Get("Admin/Announce_Add.aspx");
            browser.Post("Admin/Announce_Add.aspx", "tbxTitle", b, "tbxContent", "<p>b</p>", "tbxAddTime", "2026-01-02 03:04:05", "chkMake", "on", "btn_add", "提交");
            // The made page's name comes from the row's FilePath column.
            string page = Path.Combine(site.Root, "html", "announce", site.Sql("select FilePath from tb_Announce where Title=@p0", b) + ".html");
            Assert.Contains(b, File.ReadAllText(page));

            string form = browser.Get("Admin/Announce_Add.aspx?mid=" + id);
            Assert.Contains(a, form);
            // The stored time comes back in the edit form in month/day/year order.
            Assert.Contains("value=\"01/02/2026 03:04:05\"", form);
            // The pass box is left out, and a browser posts no field for an unticked box, so
            // saving clears IsPass to 0.
            browser.Post("Admin/Announce_Add.aspx?mid=" + id, "tbxTitle", a + " 改", "tbxContent", "<p>改</p>", "tbxAddTime", "2026-02-03 04:05:06", "btn_add", "x");
            Assert.Equal(a + " 改", site.Sql("select Title from tb_Announce where ID=@p0", id));
            Assert.Equal(0, Convert.ToInt32(site.Sql("select IsPass from tb_Announce where ID=@p0", id)));
        }

        [Fact]
        public void ListFindsOneByTitle()
        {
            // The first title carries a verbatim backslash, and the search for it must not also
            // match the second title without one.
            string a = Add(@"i8 搜\索", 0), b = Add("i8 搜索", 0);
            var browser = new Browser(site);
            browser.SignIn("admin", "admin");
            browser.Get("Admin/announce.aspx");
            // ddlSort "Title" searches the title column.
            string html = browser.Post("Admin/announce.aspx", "ddlSort", "Title", "key", a, "search1", "搜索");
            Assert.Contains(a + "</a>", html);
            Assert.DoesNotContain(b, html);
        }

        [Fact]
        public void ApproveAndUnapproveSetIsPass()
        {
            string a = Add("i8 待审", 0), b = Add("i8 已审", 1);
            var browser = new Browser(site);
            browser.SignIn("admin", "admin");
            string html = browser.Get("Admin/announce.aspx");
            // The approve action applies to the ticked row only.
            browser.Post("Admin/announce.aspx", Box(html, a), "on", "rblAction", "审核", "btnAction", "执行");
            html = browser.Get("Admin/announce.aspx");
            browser.Post("Admin/announce.aspx", Box(html, b), "on", "rblAction", "取消审核", "btnAction", "执行");
            Assert.Equal(1, Convert.ToInt32(site.Sql("select IsPass from tb_Announce where Title=@p0", a)));
            Assert.Equal(0, Convert.ToInt32(site.Sql("select IsPass from tb_Announce where Title=@p0", b)));

            browser.Get("Admin/announce.aspx");
            // Running an action with no box ticked gives the parameter error.
            Assert.Contains("参数错误", browser.Post("Admin/announce.aspx", "rblAction", "审核", "btnAction", "执行"));
        }

        [Fact]
        public void DeleteOneRowAndBulkDelete()
        {
            string a = Add("i8 删一", 0), b = Add("i8 删二", 0), c = Add("i8 删三", 0);
            var browser = new Browser(site);
            browser.SignIn("admin", "admin");
            string html = browser.Get("Admin/announce.aspx");
            object gone = Id(a);
            // The lazy match takes the first postback link after the row's edit link (mid=ID),
            // i.e. that row's delete link.
            string link = Regex.Match(html, "mid=" + gone + "\".*?__doPostBack\\(&#39;(.*?)&#39;", RegexOptions.Singleline).Groups[1].Value;
            html = browser.Post("Admin/announce.aspx", "__EVENTTARGET", link, "__EVENTARGUMENT", "");
            Assert.DoesNotContain(a, html);
            browser.Post("Admin/announce.aspx", Box(html, b), "on", Box(html, c), "on", "rblAction", "批量删除", "btnAction", "执行");
            // count(*) comes back as a long, hence 0L.
            Assert.Equal(0L, site.Sql("select count(*) from tb_Announce where Title in (@p0,@p1,@p2)", a, b, c));
            // The edit URL for a deleted ID still renders an empty form.
            Assert.Contains("name=\"tbxTitle\"", browser.Get("Admin/Announce_Add.aspx?mid=" + gone));
        }

        [Fact]
        public void HitCounterCountsUp()
        {
            object id = Id(Add("i8 访问", 1));
            var browser = new Browser(site);
            // A fresh row's counter starts from nothing, so the first call answers 1 and the next
            // 2; Trim drops whitespace around the body.
            Assert.Equal("1", browser.Get("AjaxPost.aspx?t=addaccess&id=" + id).Trim());
            Assert.Equal("2", browser.Get("AjaxPost.aspx?t=addaccess&id=" + id).Trim());
        }

        /// <summary>Adds an announcement with a unique title; returns the title.</summary>
        private string Add(string title, int isPass)
        {
            // The suffix makes each call's title unique even when the same text is passed twice.
            title += " " + Guid.NewGuid().ToString("N");
            // FilePath is set to 'x'.
            site.Sql("insert into tb_Announce (Title,Content,Author,IsPass,FilePath) values (@p0,'c','admin',@p1,'x')", title, isPass);
            return title;
        }

        private object Id(string title)
        {
            return site.Sql("select ID from tb_Announce where Title=@p0", title);
        }

        /// <summary>The name of the list's check box on the row of the announcement with this title.</summary>
        private string Box(string html, string title)
        {
            // Depends on exact markup: the row's check box is followed by a cell linking to
            // Announce_Add.aspx?mid=ID. Each call runs one query through Id, and a miss yields an
            // empty name.
            return Regex.Match(html, "name=\"(dgd_note\\$ctl\\d+\\$check)\" /></td><td><a href=\"Announce_Add.aspx\\?mid=" + Id(title) + "\"").Groups[1].Value;
        }
    }
}
