/*
 * Tests the public guestbook and its admin side: writing posts through the captcha form, paging
 * the list, holding posts for review, and admin replies and hiding. Write loads Gif.aspx before
 * the form so Browser.Captcha has a fresh code to read. Every posted field name carries the P
 * prefix. The held-post test swaps the settings file through site.Restart and restores it in
 * finally, so later tests see the original setting.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class BBSTests
    {
        /// <summary>
        /// ASP.NET naming prefix of controls inside the content placeholder, so fields post as e.g.
        /// ctl00$cphMain$tbx_Title.
        /// </summary>
        private const string P = "ctl00$cphMain$";
        private readonly Site site;

        public BBSTests(Site site)
        {
            this.site = site;
        }

        /// <summary>Posts BBS_Write.aspx with face s_2.gif and picture 3.gif; the title is also the nickname.</summary>
        private static string Write(Browser b, string title, string msg, string code = null)
        {
            // A null code sends the real captcha, while a given code lets a test post a wrong one.
            b.Get("Gif.aspx");
            b.Get("BBS_Write.aspx");
            return b.Post("BBS_Write.aspx", P + "tbx_Title", title, P + "tbx_NickName", title, P + "tbx_Email", "i9@x.y", P + "tbx_Msg", msg,
                P + "tbxPasscode", code ?? b.Captcha(), P + "rbl_Face", "s_2.gif", P + "pic", "3.gif", P + "btn_BBS_Write", "x");
        }

        [Fact]
        public void WriteRefusesWrongCaptchaBadWordAndLongTextAndListsAGoodOne()
        {
            var b = new Browser(site);
            // Three refusals: a wrong captcha, a filtered word, and a 501-character message over
            // the maximum; none may be stored.
            Assert.Contains("验证码错误", Write(b, "i9 refused", "i9 text", "x"));
            Assert.Contains("不被允许", Write(b, "i9 refused", "i9 脏话"));
            Assert.Contains("超过最大值", Write(b, "i9 refused", new string('x', 501)));
            Assert.Equal(0L, site.Sql("select count(*) from BBS where Title='i9 refused'"));

            Assert.Contains("alert('留言成功');location.href='BBS.aspx'", Write(b, "i9 listed", "i9 listed text"));
            // Face and picture are stored as the numbers in their file names: s_2.gif gives 2 and
            // 3.gif gives 3.
            Assert.Equal("2,3", site.Sql("select Face||','||Pic from BBS where Title='i9 listed'"));
            // The pattern needs the picture, bold nickname and face on one line and the message on
            // the next.
            Assert.Matches("BBS_Pic/3.gif\" alt=\"\" /> <b>i9 listed</b> <img src=\"BBS_Face/s_2.gif\"[^\n]*\n[^\n]*i9 listed text", b.Get("BBS.aspx"));

            // words that hold a filtered keyword (or, select) are kept whole
            Write(b, "i9 ordinary", "selected information in order");
            // The message must come back unaltered.
            Assert.Equal("selected information in order", site.Sql("select Msg from BBS where Title='i9 ordinary'"));
        }

        [Fact]
        public void ListShowsTenAPageAndThePagerTurnsThem()
        {
            // Eleven passed rows make a second page.
            for (int i = 0; i < 11; i++)
                site.Sql("insert into BBS (Title, NickName, Msg, IsPass) values ('i9 page', @p0, 'x', 1)", "i9page" + i);
            var b = new Browser(site);
            string first = b.Get("BBS.aspx");
            // Page 1 shows the newest row, i9page10, but not the oldest, which the pager's
            // argument 2 brings up.
            Assert.Contains("<b>i9page10</b>", first);
            Assert.DoesNotContain("<b>i9page0</b>", first);
            Assert.Contains("<b>i9page0</b>", b.Post("BBS.aspx", "__EVENTTARGET", P + "Pager", "__EVENTARGUMENT", "2"));
        }

        [Fact]
        public void HeldPostShowsAsUnderReviewUntilAdminFindsAndPassesIt()
        {
            var b = new Browser(site);
            string file = Path.Combine(site.Root, "glb", "BBSSetting.xml");
            string setting = File.ReadAllText(file);
            try
            {
                // Restarts the site with CheckTF turned on, so new posts are held for review.
                site.Restart(file, setting.Replace("<CheckTF>0</CheckTF>", "<CheckTF>1</CheckTF>"));
                Assert.Contains("等待管理员审核", Write(b, "i9 held", "i9 held one"));
                Write(b, "i9 held", "i9 held two");
            }
            finally
            {
                // Runs even when an assertion fails, so the original setting is back for other
                // tests.
                site.Restart(file, setting);
            }
            string list = b.Get("BBS.aspx");
            // Held posts show a review notice instead of their message.
            Assert.Contains("贴子正在审核中", list);
            Assert.DoesNotContain("i9 held one", list);

            var admin = new Browser(site);
            admin.SignIn("admin", "admin");
            admin.Get("Admin/bbs.aspx");
            // ddlSort "3" with the keyword must find both held posts.
            string found = admin.Post("Admin/bbs.aspx", "ddlSort", "3", "tbxKeyword", "i9 held", "search1", "搜索");
            var checks = Regex.Matches(found, "name=\"(article_list[^\"]*check)\"");
            Assert.Equal(2, checks.Count);
            // Ticks both and runs the Pass action; both then show on the list, the newer above the
            // older.
            Assert.Contains("审核通过成功", admin.Post("Admin/bbs.aspx", checks[0].Groups[1].Value, "on", checks[1].Groups[1].Value, "on", "ddlAction", "Pass", "btnAction", "执行"));
            Assert.Matches("i9 held two(.|\n)*i9 held one", b.Get("BBS.aspx"));
        }

        [Fact]
        public void AdminReplyShowsUnderThePostAndHidingMasksIt()
        {
            var b = new Browser(site);
            Write(b, "i9 replied", "i9 replied text");
            Assert.DoesNotContain("贴子已屏蔽", b.Get("BBS.aspx"));
            object id = site.Sql("select ID from BBS where Title='i9 replied'");

            var admin = new Browser(site);
            admin.SignIn("admin", "admin");
            // The admin reply form shows the post's face with a ../ path.
            Assert.Contains("src=\"../BBS_Face/s_2.gif\"", admin.Get("Admin/BBS_Write.aspx?id=" + id));
            admin.Post("Admin/BBS_Write.aspx", "tbxReply", "i9 <b>answer</b>", "chkIsPass", "on", "btn_BBS_Write", "回复");
            // After the reply the browser lands on the admin list.
            Assert.EndsWith("/Admin/bbs.aspx", admin.Location.AbsolutePath);
            // The reply shows unescaped under the post's message.
            Assert.Matches("i9 replied text.*\n.*版主回复.*i9 <b>answer</b>", b.Get("BBS.aspx"));

            admin.Get("Admin/BBS_Write.aspx?id=" + id);
            // Setting the hidden flag makes the list show a masked notice instead of the message.
            admin.Post("Admin/BBS_Write.aspx", "tbxReply", "i9 <b>answer</b>", "chkIsPass", "on", "chkIsHidden", "on", "btn_BBS_Write", "回复");
            string list = b.Get("BBS.aspx");
            Assert.Contains("贴子已屏蔽", list);
            Assert.DoesNotContain("i9 replied text", list);
            site.Sql("delete from BBS where ID=@p0", id);
            // Once the row is deleted, the reply page for its ID still renders the reply box.
            Assert.Contains("name=\"tbxReply\"", admin.Get("Admin/BBS_Write.aspx?id=" + id));
        }

    }
}
