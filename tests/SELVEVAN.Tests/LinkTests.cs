/*
 * Tests the friendly-link admin pages and the public Link.aspx list. Add loads Link_Add.aspx and
 * posts a passed link of the given type, and the same page with ?id= edits an existing row. Tests
 * give names an i11 prefix and query or count Cms_Link directly to check what the pages did.
 */
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class LinkTests
    {
        private readonly Site site;

        public LinkTests(Site site)
        {
            this.site = site;
        }

        private string Add(Browser b, string name, string type, string logo)
        {
            b.Get("Admin/Link_Add.aspx");
            return b.Post("Admin/Link_Add.aspx", "txtName", name, "txtUrl", "http://i11.example/", "txtLogo", logo, "rblLinkType", type, "chkIsPass", "on", "hbtn_add", "添加");
        }

        [Fact]
        public void AddedLinksShowOnThePublicListAndAnEditIsSaved()
        {
            var b = new Browser(site);
            b.SignIn("admin", "admin");
            Assert.Contains("数据添加成功", Add(b, "i11 text", "1", ""));
            // Type 2 with a logo is expected to show on the public list as an image link.
            Add(b, "i11 logo", "2", "images/i11.gif");
            var id = site.Sql("select ID from Cms_Link where Name='i11 text'");
            Assert.Contains("value=\"i11 text\"", b.Get("Admin/Link_Add.aspx?id=" + id));
            Assert.Contains("数据修改成功", b.Post("Admin/Link_Add.aspx?id=" + id, "txtName", "i11 text2", "txtUrl", "http://i11.example/", "rblLinkType", "1", "chkIsPass", "on", "hbtn_add", "确认修改"));

            var page = b.Get("Link.aspx");
            Assert.Contains("i11.example/\" target=\"_blank\">i11 text2</a>", page);
            Assert.Contains("<img src=\"images/i11.gif\" alt=\"i11 logo\" />i11 logo</a>", page);
            // The edit updates the row in place, so no row keeps the old name. SQLite's count(*)
            // comes back as long.
            Assert.Equal(0L, site.Sql("select count(*) from Cms_Link where Name='i11 text'"));
        }

        [Fact]
        public void AdminSearchFindsByNameBulkUnpassHidesAndDeleteRemovesOnlyThatRow()
        {
            var b = new Browser(site);
            b.SignIn("admin", "admin");
            Add(b, "i11 keep", "1", "");
            Add(b, "i11 gone1", "1", "");
            Add(b, "i11 gone2", "1", "");
            b.Get("Admin/Link.aspx");
            var found = b.Post("Admin/Link.aspx", "key", "i11 gone", "search1", "搜索");
            Assert.Contains(">i11 gone1<", found);
            Assert.DoesNotContain(">i11 keep<", found);
            // Ticks the first two rows of the filtered grid, ctl01 and ctl02. Unpassing them hides
            // both "gone" links from the public page while "i11 keep" stays; b.Html holds that
            // same page.
            Assert.Contains("操作成功", b.Post("Admin/Link.aspx", "Dgd_friendlink$ctl01$check", "on", "Dgd_friendlink$ctl02$check", "on", "rblAction", "Unpass", "btnAction", "执行"));
            Assert.DoesNotMatch(">i11 gone[12]<", b.Get("Link.aspx"));
            Assert.Contains(">i11 keep<", b.Html);

            b.Get("Admin/Link.aspx");
            // Posting the action with no row ticked must end on Admin/Link.aspx; Location is the
            // URL after redirects.
            b.Post("Admin/Link.aspx", "btnAction", "执行");
            Assert.EndsWith("/Admin/Link.aspx", b.Location.AbsolutePath);

            b.Post("Admin/Link.aspx", "key", "i11 gone", "search1", "搜索");
            var count = (long)site.Sql("select count(*) from Cms_Link");
            var gone = site.Sql("select ID from Cms_Link where Name='i11 gone2'");
            // Sends the delete postback of the first search row, which is expected to be "i11
            // gone2". Exactly one row must go, and the edit page must still render for the deleted
            // id.
            b.Post("Admin/Link.aspx", "key", "i11 gone", "__EVENTTARGET", "Dgd_friendlink$ctl01$ctl00");
            Assert.Equal(count - 1, site.Sql("select count(*) from Cms_Link"));
            Assert.Null(site.Sql("select ID from Cms_Link where Name='i11 gone2'"));
            Assert.Contains("name=\"txtName\"", b.Get("Admin/Link_Add.aspx?id=" + gone));
        }

        [Fact]
        public void PublicPagerShowsTheSecondPage()
        {
            // 11 passed links are inserted. The first public page must not show i11 page0, and the
            // pager's page 2 must show it.
            for (int i = 0; i < 11; i++)
            {
                site.Sql("insert into Cms_Link (Name, Url, LinkType, IsPass) values (@p0, 'http://i11.example/', 1, 1)", "i11 page" + i);
            }
            var b = new Browser(site);
            Assert.DoesNotContain(">i11 page0<", b.Get("Link.aspx"));
            Assert.Contains(">i11 page0<", b.Post("Link.aspx", "__EVENTTARGET", "ctl00$cphMain$Pager", "__EVENTARGUMENT", "2"));
        }
    }
}
