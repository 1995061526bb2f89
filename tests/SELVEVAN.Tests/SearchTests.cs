/*
 * Tests the public Search.aspx, Rss.aspx, DownFile.aspx and the AjaxPost.aspx counters against
 * classes and articles added through the admin forms. A GUID tag is appended to every name and
 * keyword, so searches and lookups match only rows the current test made even though the database
 * is shared. The admin browser signs in once in the constructor, and public requests go through
 * fresh browsers with no session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class SearchTests
    {
        private const string P = "ctl00$cphMain$";
        private readonly Site site;
        private readonly Browser admin;
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own tag.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N");

        public SearchTests(Site site)
        {
            this.site = site;
            Directory.CreateDirectory(Path.Combine(site.Root, "www", "default"));
            admin = new Browser(site);
            admin.SignIn("admin", "admin");
        }


        /// <summary>
        /// As these tests use it, classId "0" searches all classes, and sort 1 matches titles, 2
        /// content and 3 a date.
        /// </summary>
        private static string Search(Browser b, string classId, string sort, string key)
        {
            b.Get("Search.aspx");
            return b.Post("Search.aspx", P + "ddlClassID", classId, P + "ddlSort", sort, P + "tbxKeyWord", key, P + "Submit1", "搜索");
        }

        [Fact]
        public void SearchFindsByTitleContentAndClassAndPromptsWithoutAKeyword()
        {
            string a = admin.AddClass("i13甲" + tag), b = admin.AddClass("i13乙" + tag);
            string one = "i13 标题 " + tag, two = "i13 文章 " + tag;
            admin.AddArticle(a, one, "<p>i13 甲文</p>");
            admin.AddArticle(b, two, "<p>i13 内容 " + tag + "</p>");
            var user = new Browser(site);

            string html = Search(user, "0", "1", "标题 " + tag);
            // A title hit links to the article's FilePath plus ".html".
            Assert.Contains("<a href=\"" + site.Sql("select FilePath from Article where Title=@p0", one) + ".html\">" + one + "</a>", html);
            Assert.DoesNotContain(two, html);
            html = Search(user, "0", "2", "内容 " + tag);
            // Content hits are prefixed with their class name in brackets.
            Assert.Contains("[i13乙" + tag + "] <a", html);
            Assert.DoesNotContain(one, html);
            // Here b is the second class id, so a title search on the tag finds only that class's
            // article.
            html = Search(user, b, "1", tag);
            Assert.Contains(two, html);
            Assert.DoesNotContain(one, html);

            // A date keyword with sort 3 finds the article, while text that is not a date gives
            // the prompt.
            Assert.Contains(one, Search(user, a, "3", "2000-01-01"));
            Assert.Contains("请输入查询关键字或有效的排序条件", Search(user, "0", "3", "昨天"));

            // A keyword of only whitespace is refused, and a plain GET shows the prompt.
            Assert.Contains("搜索条件不能为空", Search(user, "0", "1", " "));
            Assert.Contains("请输入查询关键字或有效的排序条件", user.Get("Search.aspx"));
        }

        [Fact]
        public void RssListsTheNewestAsXmlAndSaysSoWhenOff()
        {
            string title = "i13 RSS " + tag;
            admin.AddArticle(admin.AddClass("i13丙" + tag), title, "<p>i13 简介</p>");
            // The feed must parse as XML and hold between one and ten items. An item's description
            // is the content without its <p> tags.
            var feed = XDocument.Parse(new Browser(site).Get("Rss.aspx"));
            var items = feed.Descendants("item").ToList();
            Assert.InRange(items.Count, 1, 10);
            var item = items.Single(i => (string)i.Element("title") == title);
            Assert.Equal("i13丙" + tag, (string)item.Element("category"));
            Assert.Equal("i13 简介", (string)item.Element("description"));
            Assert.Equal(site.Sql("select FilePath from Article where Title=@p0", title) + ".html", (string)item.Element("link"));

            string file = Path.Combine(site.Root, "glb", "RssSetting.xml"), setting = File.ReadAllText(file);
            try
            {
                // With TF set to 0 the page answers with plain text. The finally block restores
                // the file and restarts the site again.
                site.Restart(file, setting.Replace("<TF>1</TF>", "<TF>0</TF>"));
                Assert.Equal("RSS没有启用", new Browser(site).Get("Rss.aspx"));
            }
            finally
            {
                site.Restart(file, setting);
            }
        }

        [Fact]
        public void DownloadSendsTheFileAndCountsIt()
        {
            string path = "/Upload/i13/" + tag + ".txt";
            Directory.CreateDirectory(site.Root + "/Upload/i13");
            File.WriteAllText(site.Root + path, "i13 bytes");
            // chkUpfiles and the PicUrls entry attach the file written above, and the resulting
            // Upfile row points to the article through infoID.
            string id = admin.AddArticle(admin.AddClass("i13丁" + tag), "i13 附件 " + tag, "<p>x</p>", "chkUpfiles", "on", "PicUrls", "i13附件||" + path + "|txt|9,");
            string fid = site.Sql("select FID from Upfile where infoID=@p0", id).ToString();

            var user = new Browser(site);
            // The download returns the file's bytes, after which adddown answers 1 for that file.
            Assert.Equal("i13 bytes", user.Get("DownFile.aspx?ID=" + fid));
            Assert.Equal("1", user.Get("AjaxPost.aspx?t=adddown&id=" + fid));
            File.Delete(site.Root + path);
            // Once the file is gone, or for ID 0, the page answers with a message instead of
            // bytes.
            Assert.Contains("该文件不存在", user.Get("DownFile.aspx?ID=" + fid));
            Assert.Contains("资料编号不正确", user.Get("DownFile.aspx?ID=0"));
        }

        [Fact]
        public void AddhitCountsTheArticlesViews()
        {
            string id = admin.AddArticle(admin.AddClass("i13戊" + tag), "i13 点击 " + tag, "<p>x</p>");
            var user = new Browser(site);
            // addhit returns the article's running view count. With ChannelID 2 the same id gives
            // an empty answer, and an unknown t gives the parameter error.
            Assert.Equal("1", user.Get("AjaxPost.aspx?t=addhit&ChannelID=1&id=" + id));
            Assert.Equal("2", user.Get("AjaxPost.aspx?t=addhit&ChannelID=1&id=" + id));
            Assert.Equal("", user.Get("AjaxPost.aspx?t=addhit&ChannelID=2&id=" + id));
            Assert.Equal("传递的参数不正确", user.Get("AjaxPost.aspx?t=x"));
        }
    }
}
