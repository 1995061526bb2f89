/*
 * Exercises the public comment page and its admin moderation page against articles inserted
 * straight into the Article table. Write acts as a visitor: it fetches Gif.aspx so the CheckCode
 * cookie exists, loads the comment page, then posts with either the decrypted captcha or a given
 * code. Act acts as the moderator: it searches, ticks every row found and runs one bulk action,
 * returning how many rows it ticked. One test turns on the BBS setting that holds comments for
 * approval, and its finally block always puts the old setting back.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class CommentTests
    {
        /// <summary>
        /// The prefix the master page gives its content controls' field names, as in
        /// ctl00$cphMain$tbxName.
        /// </summary>
        private const string P = "ctl00$cphMain$";
        private readonly Site site;

        public CommentTests(Site site)
        {
            this.site = site;
        }

        private string NewArticle(string title)
        {
            // The id is read back by title, so titles must be unique; otherwise the first matching
            // row is used.
            site.Sql("insert into Article (Title, Content, IsPass, FilePath) values (@p0, 'x', 1, 'i10')", title);
            return site.Sql("select ID from Article where Title=@p0", title).ToString();
        }

        /// <summary>Posts Comment.aspx?InfoID=id with face 2 and the captcha that Gif.aspx set, unless code is given.</summary>
        private static string Write(Browser b, string id, string name, string content, string code = null)
        {
            // Gif.aspx must be fetched before Captcha() reads its cookie. The page GET then loads
            // the hidden fields the post needs.
            b.Get("Gif.aspx");
            b.Get("Comment.aspx?InfoID=" + id);
            return b.Post("Comment.aspx?InfoID=" + id, P + "tbxName", name, P + "rblFace", "2", P + "tbxContent", content,
                P + "tbxPasscode", code ?? b.Captcha(), P + "Submit1", "发表评论");
        }

        /// <summary>Searches Admin/Comment.aspx (sort 1 content, 2 id, 3 article id), checks every row found and runs the action; returns the rows checked.</summary>
        private static int Act(Browser admin, string sort, string keyword, string action)
        {
            admin.Get("Admin/Comment.aspx");
            // Each row's checkbox is found by the article_list…idList name pattern and posted as
            // "on". If the search finds nothing, the action is posted with no rows and must still
            // report success.
            var checks = Regex.Matches(admin.Post("Admin/Comment.aspx", "ddlSort", sort, "tbxKeyword", keyword, "search1", "搜索"), "name=\"(article_list[^\"]*idList)\"");
            var fields = new System.Collections.Generic.List<string> { "ddlAction", action, "btnAction", "执行" };
            foreach (Match m in checks) fields.AddRange(new[] { m.Groups[1].Value, "on" });
            Assert.Contains("操作成功", admin.Post("Admin/Comment.aspx", fields.ToArray()));
            return checks.Count;
        }

        [Fact]
        public void PostRefusesAWrongCaptchaAndListsAGoodOne()
        {
            string id = NewArticle("十号评论文章");
            var b = new Browser(site);
            // The wrong code "x" must produce code_err and store no row.
            Assert.Contains("code_err", Write(b, id, "i10name", "i10 refused", "x"));
            Assert.Null(site.Sql("select ID from ay_Comment where Content='i10 refused'"));

            Assert.Contains("alert('cmt_success');", Write(b, id, "i10name", "i10 listed"));
            string page = b.Get("Comment.aspx?InfoID=" + id);
            Assert.Contains("<title>SELVEVAN网站 - 十号评论文章</title>", page);
            // Face 2 shows as s_2.gif, with the bold name and, on the next line, the comment text.
            Assert.Matches("BBS_Face/s_2.gif\" alt=\"\" /> <b>i10name</b>[^\n]*\n[^\n]*i10 listed", page);
        }

        [Fact]
        public void ListShowsTenAPageAndThePagerTurnsThem()
        {
            string id = NewArticle("十号分页文章");
            // 11 comments are inserted. The first page shows ten and leaves out i10page0, which
            // appears only on page 2. The trailing # stops "i10page1" from matching inside
            // "i10page10".
            for (int i = 0; i < 11; i++)
                site.Sql("insert into ay_Comment (InfoID, Name, Content, IsPass) values (@p0, 'x', @p1, 1)", id, "i10page" + i + "#");
            var b = new Browser(site);
            string first = b.Get("Comment.aspx?InfoID=" + id);
            Assert.Contains("i10page10#", first);
            Assert.DoesNotContain("i10page0#", first);
            Assert.Contains("i10page0#", b.Post("Comment.aspx?InfoID=" + id, "__EVENTTARGET", P + "Pager", "__EVENTARGUMENT", "2"));
        }

        [Fact]
        public void HeldCommentsShowOnlyOnceApprovedAndHideWhenUnapprovedOrDeleted()
        {
            string id = NewArticle("十号审核文章");
            string page = "Comment.aspx?InfoID=" + id;
            var b = new Browser(site);
            string file = Path.Combine(site.Root, "glb", "BBSSetting.xml");
            string setting = File.ReadAllText(file);
            try
            {
                // Sets CheckTF to 1 so that new comments are held for approval. The finally block
                // restores the file even if an assert fails, so later tests see the original
                // setting.
                site.Restart(file, setting.Replace("<CheckTF>0</CheckTF>", "<CheckTF>1</CheckTF>"));
                Assert.Contains("alert('cmt_success_check');", Write(b, id, "i10a", "i10 held one"));
                Write(b, id, "i10b", "i10 held two");
            }
            finally
            {
                site.Restart(file, setting);
            }
            Assert.DoesNotContain("i10 held", b.Get(page));

            var admin = new Browser(site);
            admin.SignIn("admin", "admin");
            // Sort 3 searches by article id and finds both held comments. Once both are approved,
            // the newer one is listed above the older.
            Assert.Equal(2, Act(admin, "3", id, "Approve"));
            Assert.Matches("i10 held two(.|\n)*i10 held one", b.Get(page));

            // Sort 1 searches content and sort 2 searches comment id, so each of these actions
            // ticks exactly one row.
            Assert.Equal(1, Act(admin, "1", "i10 held one", "UnApprove"));
            Assert.DoesNotContain("i10 held one", b.Get(page));

            Assert.Equal(1, Act(admin, "2", site.Sql("select ID from ay_Comment where Content='i10 held two'").ToString(), "Delete"));
            Assert.Null(site.Sql("select ID from ay_Comment where Content='i10 held two'"));
        }

        [Fact]
        public void ClearDeletesTheUnapprovedAndDeletingTheArticleDeletesTheRest()
        {
            string id = NewArticle("十号删文");
            site.Sql("insert into ay_Comment (InfoID, Name, Content, IsPass) values (@p0, 'x', 'i10 unapproved', 0)", id);
            site.Sql("insert into ay_Comment (InfoID, Name, Content, IsPass) values (@p0, 'x', 'i10 approved', 1)", id);
            var admin = new Browser(site);
            admin.SignIn("admin", "admin");
            // The only row ticked is the approved comment, yet afterwards only that comment
            // remains. This shows that Clear removes the unapproved comment and not the ticked
            // row.
            Act(admin, "1", "i10 approved", "Clear");
            Assert.Equal("i10 approved", site.Sql("select group_concat(Content) from ay_Comment where InfoID=@p0", id));

            admin.Get("Admin/Article.aspx?qid=十号删文");
            // Ticks the first grid row, ctl01, of the list filtered by the title; deleting the
            // article must also delete its remaining comment.
            admin.Post("Admin/Article.aspx?qid=十号删文", "dgArticle$ctl01$IsSelected", "on", "btn_DelAll", "删除所选");
            Assert.Null(site.Sql("select ID from Article where ID=@p0", id));
            Assert.Null(site.Sql("select ID from ay_Comment where InfoID=@p0", id));
        }

    }
}
