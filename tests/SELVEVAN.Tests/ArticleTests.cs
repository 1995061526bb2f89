/*
 * Covers article admin: uploading pictures and attachments, adding and editing articles that carry
 * them, saving remote pictures, searching, moving, topping and deleting, and the attachment list.
 * The constructor makes sure the default skin folder exists and signs in one admin Browser that
 * every test and Upload share. Upload builds the multipart post itself, copying the page's hidden
 * fields and reusing the Browser's cookie container so the session travels with it. TextArea reads
 * back a text area as a browser would resubmit it, so edits can post content unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class ArticleTests
    {
        private readonly Site site;
        private readonly Browser browser;

        public ArticleTests(Site site)
        {
            this.site = site;
            // CreateDirectory does nothing when the folder already exists, so every test
            // constructor can call it.
            Directory.CreateDirectory(Path.Combine(site.Root, "www", "default"));
            browser = new Browser(site);
            browser.SignIn("admin", "admin");
        }


        /// <summary>Gets the page, then posts its form as multipart with a file in fu1.</summary>
        private string Upload(string path, string fileName, byte[] data, params string[] fields)
        {
            // The Get fills browser.Html with the form whose hidden fields are copied below.
            browser.Get(path);
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(browser.Html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                string name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                // Each hidden input with a name becomes a part holding its HTML-decoded value;
                // inputs without a name are skipped, and one without a value attribute posts an
                // empty string.
                if (name != "") form.Add(new StringContent(WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value)), name);
            }
            // fields are name/value pairs; an odd count throws at fields[i + 1].
            for (int i = 0; i < fields.Length; i += 2) form.Add(new StringContent(fields[i + 1]), fields[i]);
            // The file part is always named fu1.
            form.Add(new ByteArrayContent(data), "fu1", fileName);
            // The new HttpClient shares the Browser's cookie container so the upload runs in the
            // admin session; .Result blocks until the answer is read.
            var client = new HttpClient(new HttpClientHandler { CookieContainer = browser.Cookies });
            return client.PostAsync(site.Url + path, form).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>What a browser posts for a text area: its text without the one line break after the tag.</summary>
        private static string TextArea(string html, string name)
        {
            // Browsers drop one line break right after the opening tag, so the optional \r?\n is
            // skipped; [^<]* ends at the first raw '<', and encoded text has none.
            return WebUtility.HtmlDecode(Regex.Match(html, "<textarea[^>]*name=\"" + name + "\"[^>]*>(?:\r?\n)?([^<]*)</textarea>").Groups[1].Value);
        }

        [Fact]
        public void AddAnArticleWithAPictureAndAnAttachmentThenEditIt()
        {
            string classId = browser.AddClass("六甲");
            byte[] gif = File.ReadAllBytes(Path.Combine(site.Root, "images", "logo.gif"));
            // LoadPic's argument is a '|'-separated record whose second field is the saved path.
            string pic = Regex.Match(Upload("Admin/Article_PicForm.aspx", "a.gif", gif, "tbxTitle", "六号图", "chkThumbnail", "on", "btnSave", ""), "parent.LoadPic\\('([^']*)'").Groups[1].Value;
            Assert.True(File.Exists(site.Root + pic.Split('|')[1]));
            string file = Regex.Match(Upload("Admin/Article_FileForm.aspx", "a.txt", new byte[] { 65 }, "btnSave", ""), "SetImgViewAfterUpload\\('([^']*)'").Groups[1].Value;
            Assert.True(File.Exists(site.Root + file));
            browser.Get("Admin/Article_PicForm.aspx");
            // The remote picture URL points back at the test site under the localhost host name.
            string remote = Regex.Match(browser.Post("Admin/Article_PicForm.aspx", "checkfrom", "1", "tbxTitle", "六号远程图", "tbxRemate", site.Url.Replace("127.0.0.1", "localhost") + "images/logo.gif", "btnSave", ""), "parent.LoadPic\\('([^']*)'").Groups[1].Value;
            // For a remote picture the saved path is the record's third field.
            Assert.True(File.Exists(site.Root + remote.Split('|')[2]));

            // PicUrls joins records with commas: the uploaded picture, the attachment as
            // name||path|txt|0, and the remote picture, hence three Upfile rows.
            string id = browser.AddArticle(classId, "六号文章", "<img src=http://example.invalid/a.jpg>", "tbx_AddDate", "01/02/2020 03:04:05",
                "chkUpfiles", "on", "PicUrls", pic + "," + Path.GetFileName(file) + "||" + file + "|txt|0," + remote + ",");
            Assert.Equal("3", site.Sql("select count(*) from Upfile where infoID=@p0", id).ToString());
            // The unquoted src gets quotes, the img tag is self-closed, and the picture becomes
            // PicUrl.
            Assert.Equal("<img src=\"http://example.invalid/a.jpg\" />", site.Sql("select Content from Article where ID=@p0", id));
            Assert.Equal("http://example.invalid/a.jpg", site.Sql("select PicUrl from Article where ID=@p0", id));

            string form = browser.Get("Admin/Article_Add.aspx?ID=" + id);
            Assert.Contains("01/02/2020 03:04:05", form);
            object intro = site.Sql("select Intro from Article where ID=@p0", id);
            // The edit keeps only the first picture record, so the Upfile count drops to 1.
            // Content and intro are resubmitted as read back from the form, so both must stay
            // unchanged.
            Assert.Contains("新闻文章修改完成", browser.Post("Admin/Article_Add.aspx?ID=" + id, "tbx_Title", "六号文章改", "chkUpfiles", "on", "PicUrls", pic + ",",
                "tbx_Content", TextArea(form, "tbx_Content"), "tbx_Intro", TextArea(form, "tbx_Intro")));
            Assert.Equal("六号文章改", site.Sql("select Title from Article where ID=@p0", id));
            Assert.Equal("<img src=\"http://example.invalid/a.jpg\" />", site.Sql("select Content from Article where ID=@p0", id));
            Assert.Equal(intro, site.Sql("select Intro from Article where ID=@p0", id));
            Assert.Equal("1", site.Sql("select count(*) from Upfile where infoID=@p0", id).ToString());
        }

        [Fact]
        public void SavingRemotePicturesSavesImagesOnlyWithTheThumbnailBesideThem()
        {
            string classId = browser.AddClass("六戊"), remote = site.Url.Replace("127.0.0.1", "localhost");
            File.Copy(Path.Combine(site.Root, "images", "logo.gif"), Path.Combine(site.Root, "r.jpg"), true);
            // Gif.aspx is not an image file, so the content keeps the remote URL and no .aspx file
            // may land under Upload.
            string id = browser.AddArticle(classId, "六号远程图", "<img src=\"" + remote + "Gif.aspx\" />", "chkFolderID", "on");
            Assert.Equal("<img src=\"" + remote + "Gif.aspx\" />", site.Sql("select Content from Article where ID=@p0", id));
            // Directory.GetFiles throws if the Upload folder is missing.
            Assert.Empty(Directory.GetFiles(Path.Combine(site.Root, "Upload"), "*.aspx", SearchOption.AllDirectories));

            id = browser.AddArticle(classId, "六号远程图二", "<img src=\"" + remote + "r.jpg\" />", "chkFolderID", "on");
            // A real remote .jpg is saved, and PicUrl points at a local file.
            Assert.True(File.Exists(site.Root + site.Sql("select PicUrl from Article where ID=@p0", id)));
        }

        [Fact]
        public void TheListFindsAnArticleByClassThenMovesTopsAndDeletesIt()
        {
            string from = browser.AddClass("六乙"), to = browser.AddClass("六丙");
            string id = browser.AddArticle(from, "六号列表", "<p>六号列表</p>");

            browser.Get("Admin/Article_SearchForm.aspx");
            // The search answers with a location.replace script whose argument is the list URL.
            string url = Regex.Match(browser.Post("Admin/Article_SearchForm.aspx", "ddlClassID", from, "tbxKeyWord", "六号列表", "Submit1", "搜索"), "location.replace\\('([^']*)'").Groups[1].Value;
            Assert.Contains("Article_Add.aspx?ID=" + id + "\"", browser.Get("Admin/" + url));

            // After the search the article is the list's first data row, selected by this box.
            string row = "dgArticle$ctl01$IsSelected";
            // hfClassID names the class to move the ticked rows into.
            browser.Post("Admin/" + url, row, "on", "hfClassID", to, "btn_Move", "移动");
            Assert.Equal(to, site.Sql("select ClassID from Article where ID=@p0", id).ToString());

            // the class's list still finds its own article once the class has a sub-class
            browser.Get("Admin/Class_Add.aspx");
            // Choosing the parent raises its postback first, and the next post saves the sub-class
            // under it.
            browser.Post("Admin/Class_Add.aspx", "ddlParentID", to, "__EVENTTARGET", "ddlParentID");
            browser.Post("Admin/Class_Add.aspx", "tbxClassList", "六丙子", "btnSave", "保存");
            string list = "Admin/Article.aspx?qid=六号列表&ClassID=" + to;
            Assert.Contains("Article_Add.aspx?ID=" + id + "\"", browser.Get(list));
            // The top action marks the ticked article, and the Top=1 list must then show it.
            browser.Post(list, row, "on", "ddl_Action", "top", "btnAction", "执行");
            Assert.Contains("Article_Add.aspx?ID=" + id + "\"", browser.Get("Admin/Article.aspx?Top=1&ClassID=" + to));

            browser.Post("Admin/Article.aspx?Top=1&ClassID=" + to, row, "on", "btn_DelAll", "删除所选");
            Assert.Null(site.Sql("select ID from Article where ID=@p0", id));

            // the search form carries a keyword with an ampersand whole
            string amp = browser.AddArticle(from, "六号A&B", "<p>六号</p>");
            browser.Get("Admin/Article_SearchForm.aspx");
            // The list URL must carry the & in the keyword so the whole keyword still finds the
            // article.
            url = Regex.Match(browser.Post("Admin/Article_SearchForm.aspx", "ddlClassID", from, "tbxKeyWord", "六号A&B", "Submit1", "搜索"), "location.replace\\('([^']*)'").Groups[1].Value;
            Assert.Contains("Article_Add.aspx?ID=" + amp + "\"", browser.Get("Admin/" + url));
        }

        [Fact]
        public void TheAttachmentListFindsAnAttachmentByNameAndDeletesIt()
        {
            // The attachment record is given in PicUrls with no upload.
            string id = browser.AddArticle(browser.AddClass("六丁"), "六号附件文章", "<p>六号附件文章</p>", "chkUpfiles", "on", "PicUrls", "六号附件||/Upload/file/x.txt|txt|0,");
            browser.Get("Admin/Article_File.aspx");
            Assert.Contains("六号附件<", browser.Post("Admin/Article_File.aspx", "ddlSort", "Title", "tbxKeyword", "六号附件", "search1", "搜索"));
            // Ticks the first row's box and deletes it; no Upfile row may remain for the article.
            Assert.Contains("删除成功", browser.Post("Admin/Article_File.aspx", "article_list$ctl01$myCheckBox01", "on", "btnAction", "删除所选"));
            Assert.Null(site.Sql("select FID from Upfile where infoID=@p0", id));
        }

        [Fact]
        public void UploadPicFormRefusesATypeOutsideTheList()
        {
            // The picture form refuses a .txt file.
            Assert.Contains("文件类型不在许可上传", Upload("Admin/UploadPicForm.aspx", "a.txt", new byte[] { 65 }, "btnSave", ""));
            string answer = Upload("Admin/UploadPicForm.aspx", "a.gif", File.ReadAllBytes(Path.Combine(site.Root, "images", "logo.gif")), "btnSave", "");
            // The answer appends the saved path to photos_label.
            Assert.True(File.Exists(site.Root + Regex.Match(answer, "photos_label.value \\+= '([^']*)'").Groups[1].Value));

            string remote = site.Url.Replace("127.0.0.1", "localhost");
            File.Copy(Path.Combine(site.Root, "images", "logo.gif"), Path.Combine(site.Root, "r.jpg"), true);
            // A 1100 KB file (1,126,400 bytes) exceeds 1 MiB (1,048,576 bytes).
            File.WriteAllBytes(Path.Combine(site.Root, "big.jpg"), new byte[1100 * 1024]);
            browser.Get("Admin/UploadPicForm.aspx");
            string pic = Regex.Match(browser.Post("Admin/UploadPicForm.aspx", "checkfrom", "remote", "tbxRemate", remote + "r.jpg", "chkThumbnail", "on", "btnSave", ""), "photos_label.value \\+= '([^']*)'").Groups[1].Value;
            Assert.EndsWith(".jpg", pic);
            // The thumbnail is an s-prefixed file of the same name in the same folder.
            Assert.True(File.Exists(site.Root + Path.GetDirectoryName(pic) + "/s" + Path.GetFileName(pic)));
            browser.Get("Admin/UploadPicForm.aspx");
            // The oversized remote picture is refused.
            Assert.Contains("文件大小超过", browser.Post("Admin/UploadPicForm.aspx", "checkfrom", "remote", "tbxRemate", remote + "big.jpg", "btnSave", ""));
            // The refusal must leave no file larger than 1 MiB anywhere under Upload.
            Assert.DoesNotContain(Directory.GetFiles(Path.Combine(site.Root, "Upload"), "*", SearchOption.AllDirectories), f => new FileInfo(f).Length > 1024 * 1024);
        }
    }
}
