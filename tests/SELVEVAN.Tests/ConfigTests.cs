/*
 * Checks the admin Config page and the database backup page through a signed-in Browser. Form
 * rebuilds from a page's HTML the visible fields a browser would send, and With appends overrides
 * to them. Browser.Post stores fields in order into a dictionary, so a later pair replaces an
 * earlier one with the same name. The config test snapshots the form first and posts it back in
 * finally, which returns the XML settings files to their old values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class ConfigTests
    {
        private readonly Site site;

        public ConfigTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void ConfigSavesTheSettingsTheSiteReads()
        {
            var b = new Browser(site);
            b.SignIn("admin", "admin");
            var old = Form(b.Get("Admin/Config.aspx"));
            try
            {
                // Overrides the site title, the BBS page size and the mail password. A good save
                // answers with a reload script and no alert.
                var saved = b.Post("Admin/Config.aspx", With(old, "WebSite_WebTitle", "i15标题", "BBS_PageSize", "7", "WebSite_MailUserPass", "i25pw", "btnSave", "保存"));
                Assert.StartsWith("<script>top.frames['main'].document.location.reload();", saved);
                Assert.DoesNotContain("alert(", saved);
                // Each setting lands in its own XML file under glb, and settings the test did not
                // touch keep their defaults.
                Assert.Contains("<WebTitle>i15标题</WebTitle>", File.ReadAllText(Path.Combine(site.Root, "glb", "SiteSetting.xml")));
                Assert.Contains("<PageSize>7</PageSize>", File.ReadAllText(Path.Combine(site.Root, "glb", "BBSSetting.xml")));
                Assert.Contains("i15标题  管理后台", b.Get("Admin/frame_index.aspx"));
                Assert.Contains("<IndexFile>index</IndexFile>", File.ReadAllText(Path.Combine(site.Root, "glb", "FolderSetting.xml")));
                Assert.Contains("<FileExt>.html</FileExt>", File.ReadAllText(Path.Combine(site.Root, "glb", "FolderSetting.xml")));
                Assert.Contains("<Theme>Default</Theme>", File.ReadAllText(Path.Combine(site.Root, "glb", "AdminSetting.xml")));
                string page = b.Get("Admin/Config.aspx");
                Assert.Contains("value=\"7\"", page);
                Assert.Contains("value=\"index\" checked=\"checked\"", page);
                Assert.Contains("<option selected=\"selected\" value=\".html\">", page);
                Assert.Contains("<option selected=\"selected\" value=\"Default\">", page);
                // Form re-sends only text, checked, textarea and select fields, so this checks
                // that a save built from the reloaded page keeps MailUserPass as stored.
                b.Post("Admin/Config.aspx", With(Form(page), "btnSave", "保存"));
                Assert.Contains("<MailUserPass>i25pw</MailUserPass>", File.ReadAllText(Path.Combine(site.Root, "glb", "SiteSetting.xml")));
            }
            finally
            {
                // A GET renews the hidden fields before the snapshot is posted back.
                b.Get("Admin/Config.aspx");
                b.Post("Admin/Config.aspx", With(old, "btnSave", "保存"));
            }
        }

        [Fact]
        public void RestoreBringsBackTheBackedUpRows()
        {
            var b = new Browser(site);
            b.SignIn("admin", "admin");
            // After a backup the nickname is changed in the database, and a second browser that
            // signs in sees it. A restore must bring back "admin".
            Assert.Contains("数据库备份成功", b.Post("Admin/Access_Manage.aspx", With(Form(b.Get("Admin/Access_Manage.aspx")), "btnBackup", "备份")));
            site.Sql("update AC_User set Nickname='i15x' where UserName='admin'");
            var other = new Browser(site);
            other.SignIn("admin", "admin");
            Assert.Contains(">i15x<", other.Get("Admin/Frame_DeskTop.aspx"));

            Assert.Contains("数据库还原成功", b.Post("Admin/Access_Manage.aspx", With(Form(b.Get("Admin/Access_Manage.aspx")), "btnRestore", "还原")));
            other.SignIn("admin", "admin");
            Assert.Contains(">admin<", other.Get("Admin/Frame_DeskTop.aspx"));
        }

        [Fact]
        public void MissingFilesAndCompactionEndInTheirMessages()
        {
            var b = new Browser(site);
            b.SignIn("admin", "admin");
            // A missing backup source, a missing restore file and compressing the live database
            // each end in their own message. Each post is built from a freshly fetched form.
            Assert.Contains("数据库不存在!备份失败!", b.Post("Admin/Access_Manage.aspx", With(Form(b.Get("Admin/Access_Manage.aspx")), "txtDB", "~/App_Data/i15none.db", "btnBackup", "备份")));
            Assert.Contains("还原数据库不存在,还原失败", b.Post("Admin/Access_Manage.aspx", With(Form(b.Get("Admin/Access_Manage.aspx")), "txtRestorePath", "~/App_Data/i15none.db", "btnRestore", "还原")));
            Assert.Contains("压缩数据库ERR!", b.Post("Admin/Access_Manage.aspx", With(Form(b.Get("Admin/Access_Manage.aspx")), "txtCompressPath", "~/App_Data/SELVEVAN.db", "btnCompress", "压缩")));
        }

        /// <summary>The fields a browser posts for the page's text boxes, checked boxes, text areas and lists.</summary>
        private static List<string> Form(string html)
        {
            var f = new List<string>();
            // Three alternatives: an input tag alone; a textarea opening tag plus its text up to
            // the first '<'; a select up to its closing tag, with Singleline letting '.' cross
            // lines.
            foreach (Match m in Regex.Matches(html, "<input [^>]*>|<textarea [^>]*>[^<]*|<select [^>]*>.*?</select>", RegexOptions.Singleline))
            {
                string t = m.Value, type = Attr(t, "type");
                if (t.StartsWith("<textarea")) f.AddRange(new[] { Attr(t, "name"), WebUtility.HtmlDecode(t.Substring(t.IndexOf('>') + 1)) });
                else if (t.StartsWith("<select")) f.AddRange(new[] { Attr(t, "name"), Attr(Regex.Match(t, "<option selected[^>]*").Value, "value") });
                else if (type == "text" || t.Contains("checked")) f.AddRange(new[] { Attr(t, "name"), type == "checkbox" ? "on" : Attr(t, "value") });
            }
            return f;
        }

        private static string Attr(string tag, string name)
        {
            // Expects a space before the attribute and double quotes around its value; if the
            // attribute is absent the result is "".
            return WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        private static string[] With(List<string> form, params string[] set)
        {
            // The set pairs go after the form, so they win over fields of the same name.
            return form.Concat(set).ToArray();
        }
    }
}
