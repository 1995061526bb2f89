/*
 * Drives the admin class pages through a signed-in Browser and checks the results in two places:
 * the AY_Class table and the folders created under the site's html directory. The constructor
 * writes an empty template file and signs in once for each test instance. Add posts the add form,
 * Id reads a class id back by its name, and ClickDelete finds a row's postback target on the list
 * page. All tests share one Site database, so each test creates classes with names of its own.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class ClassTests
    {
        private readonly Site site;
        private readonly Browser browser;

        public ClassTests(Site site)
        {
            this.site = site;
            // Creates www/default with an empty i5_list.htm so that the update form has a template
            // file to list, which the edit test checks.
            Directory.CreateDirectory(Path.Combine(site.Root, "www", "default"));
            File.WriteAllText(Path.Combine(site.Root, "www", "default", "i5_list.htm"), "");
            browser = new Browser(site);
            browser.SignIn("admin", "admin");
        }

        /// <summary>
        /// A GET comes first so that the posts carry the form's hidden fields. For a child class,
        /// the parent is first chosen as a ddlParentID auto-postback, and the save post then sends
        /// the state that reply returned. names holds one class per CRLF-separated line.
        /// </summary>
        private string Add(string parentId, string names, string folderType = "1", string folders = "")
        {
            browser.Get("Admin/Class_Add.aspx");
            if (parentId != "0") browser.Post("Admin/Class_Add.aspx", "ddlParentID", parentId, "__EVENTTARGET", "ddlParentID");
            return browser.Post("Admin/Class_Add.aspx", "tbxClassList", names, "hfFolderType", folderType, "tbxFolderList", folders, "btnSave", "保存");
        }

        private string Id(string name)
        {
            // Sql returns null when no row matches, so ToString throws for an unknown name; with
            // duplicate names the first row returned is used.
            return site.Sql("select ClassID from AY_Class where ClassName=@p0", name).ToString();
        }

        private string ClickDelete(string name)
        {
            // Matches lazily from the class name to the first __doPostBack call after it, whose
            // quotes are HTML-encoded as &#39;, and takes that row's event target. If the name is
            // absent the target is empty.
            var target = Regex.Match(browser.Get("Admin/Class.aspx"), name + ".*?__doPostBack\\(&#39;([^&]+)&#39;", RegexOptions.Singleline).Groups[1].Value;
            return browser.Post("Admin/Class.aspx", "__EVENTTARGET", target);
        }

        [Fact]
        public void BatchAddBuildsTheTreeAndThePickerListsIt()
        {
            // Two top-level classes are added, then two children of 五甲. A child's folder nests
            // under its parent's folder, as html/wujia/wubing, and ClassDir keeps leading and
            // trailing slashes.
            Add("0", "五甲\r\n五乙");
            Add(Id("五甲"), "五丙\r\n五丁");
            Assert.True(Directory.Exists(Path.Combine(site.Root, "html", "wujia", "wubing")));
            Assert.Equal("/html/wujia/wuding/", site.Sql("select ClassDir from AY_Class where ClassName='五丁'"));

            string list = browser.Get("Admin/Class.aspx");
            // The parent shows its child count, as "(2)". Its children follow it before the next
            // top-level class, with 1 in the next cell where top-level rows have 0.
            Assert.Matches("(?s)五甲 \\(2\\)</td><td>0</td>.*五丙</td><td>1</td>.*五丁</td><td>1</td>.*五乙</td><td>0</td>", list);
            Assert.Contains("五丁", browser.Get("Admin/ClassBrowse.aspx"));

            // Re-adding an existing name with a new folder must be refused for the name alone, not
            // for the folder.
            string refused = Add("0", "五乙", "3", "wuyi2");
            Assert.Contains("栏目已存在！", refused);
            Assert.DoesNotContain("生成目录已存在", refused);
        }

        [Fact]
        public void EditRenamesAClassAndItsFolder()
        {
            Add("0", "五戊");
            string page = "Admin/Class_Update.aspx?ClassID=" + Id("五戊");
            // Fills the SEO fields straight in the database so the test can check that the update
            // form shows them.
            site.Sql("update AY_Class set ClassTitle='i25标题', MetaKeyWord='i25词', MetaDescript='i25述', ClassNav='i25导航' where ClassName='五戊'");
            string form = browser.Get(page);
            Assert.Contains("i5_list.htm", form);
            Assert.Contains("value=\"i25标题\"", form);
            Assert.Contains("value=\"i25词\"", form);
            Assert.Contains("value=\"i25述\"", form);
            Assert.Matches(">\\s*i25导航</textarea>", form);
            // Renames both the class and its folder. The reply must point back to Class.aspx,
            // FolderPath keeps the bare folder name, and the new directory must exist.
            Assert.Contains("Class.aspx", browser.Post(page, "tbxClassName", "五己", "tbxFolder", "wuji", "tbxClassDir", "/html/wuji/", "btnUpdate", "保存"));
            Assert.Equal("wuji", site.Sql("select FolderPath from AY_Class where ClassName='五己'"));
            Assert.True(Directory.Exists(Path.Combine(site.Root, "html", "wuji")));
        }

        [Fact]
        public void AClassWithChildrenIsNotDeletedALeafIs()
        {
            Add("0", "五庚");
            Add(Id("五庚"), "五辛");
            // 五庚 has a child, so its delete is refused. Deleting the leaf removes its row, its
            // folder and its line on the returned list, and resets the parent's Child to 0.
            Assert.Contains("不能删除", ClickDelete("五庚"));
            string answer = ClickDelete("五辛");
            Assert.Contains("删除成功", answer);
            Assert.DoesNotContain("五辛", answer);
            Assert.Null(site.Sql("select ClassID from AY_Class where ClassName='五辛'"));
            Assert.False(Directory.Exists(Path.Combine(site.Root, "html", "wugeng", "wuxin")));
            Assert.Equal("0", site.Sql("select Child from AY_Class where ClassName='五庚'").ToString());
        }

        [Fact]
        public void CreateAllFoldersAndRegenerateNavigation()
        {
            Add("0", "五壬");
            // Removes the class folder so that the bulk folder button has to create it again. The
            // folder is still empty, so a non-recursive delete is enough.
            Directory.Delete(Path.Combine(site.Root, "html", "wuren"));
            browser.Get("Admin/Class.aspx");
            Assert.Contains("成功生成了", browser.Post("Admin/Class.aspx", "btnFolderCreate", "x"));
            Assert.True(Directory.Exists(Path.Combine(site.Root, "html", "wuren")));

            // A fresh GET before each button post renews the hidden fields the post sends back.
            browser.Get("Admin/Class.aspx");
            Assert.Contains("配置数据生成完毕", browser.Post("Admin/Class.aspx", "Button1", "x"));
            // Regenerating navigation writes ClassNav as a home link followed by the class link,
            // and ClassTitle as the site title, " - ", and the class name.
            Assert.Equal("<a href='/index.html'>首页</a> <a href='/html/wuren/'>五壬</a>", site.Sql("select ClassNav from AY_Class where ClassName='五壬'"));
            Assert.Equal("SELVEVAN网站 - 五壬", site.Sql("select ClassTitle from AY_Class where ClassName='五壬'"));
        }
    }
}
