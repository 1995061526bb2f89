/*
 * Builds the test site and the browser that drives it. Site copies the web project's src tree to a
 * temp folder, rebuilds its SQLite database from SELVEVAN.sql, starts run.sh serve on a free
 * loopback port and waits until a page answers. xUnit creates one Site for every class in the
 * "site" collection, so those classes share its files and database and never run in parallel;
 * Dispose kills the server and deletes the copy. Browser keeps cookies, and its Post rebuilds the
 * form from the hidden inputs of the last page read, so a Get of the page must come first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

namespace SELVEVAN.Tests
{
    /// <summary>
    /// A copy of the built web root with a fresh database, served by run.sh serve on loopback ports.
    /// </summary>
    public class Site : IDisposable
    {
        /// <summary>
        /// Url ends with a slash, and paths are appended to it without a leading one.
        /// </summary>
        public readonly string Root;
        public readonly string Url;
        private readonly Process server;

        public Site()
        {
            string top = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until it finds the folder holding SELVEVAN.sln. If
            // there is none, GetDirectoryName reaches null and Path.Combine throws.
            while (!File.Exists(Path.Combine(top, "SELVEVAN.sln")))
            {
                top = Path.GetDirectoryName(top);
            }
            Root = Path.Combine(Path.GetTempPath(), "selvevan-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(top, "SELVEVAN.WebUI", "src"), Root);
            string db = Path.Combine(Root, "App_Data", "SELVEVAN.db");
            // Deletes the copied database so the schema script builds a fresh one.
            File.Delete(db);
            // The sqlite3 shell runs ".read" on the script. Quotes keep paths that contain spaces
            // whole.
            Run("sqlite3", "\"" + db + "\" \".read '" + Path.Combine(Root, "App_Data", "SELVEVAN.sql") + "'\"");
            int port = FreePort();
            Url = "http://127.0.0.1:" + port + "/";
            server = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(top, "run.sh") + "\" serve \"" + Root + "\" " + port) { UseShellExecute = false });
            var browser = new Browser(this);
            // Tries up to 240 times, 500 ms apart, about two minutes in all. A refused connection
            // surfaces as HttpRequestException or, through .Result, as AggregateException. The
            // site counts as up once Error.aspx returns a page containing "</html>".
            for (int i = 0; i < 240; i++)
            {
                try
                {
                    if (browser.Get("Error.aspx").Contains("</html>")) return;
                }
                catch (HttpRequestException) { }
                catch (AggregateException) { }
                Thread.Sleep(500);
            }
            throw new Exception("the site did not start");
        }

        /// <summary>Runs one SQL statement on the site's database; a query returns its first value.</summary>
        public object Sql(string sql, params object[] values)
        {
            // Opens a new connection for every call, and the using block disposes it.
            // ExecuteScalar gives the first column of the first row, or null when no row comes
            // back.
            using (var conn = new SqliteConnection("Data Source=" + Path.Combine(Root, "App_Data", "SELVEVAN.db")))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                // Parameters are named @p0, @p1 and so on, in the order the values are given.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Writes a settings file and touches Web.config, which restarts the site so that it reads them again.</summary>
        public void Restart(string file, string setting)
        {
            File.WriteAllText(file, setting);
            File.SetLastWriteTimeUtc(Path.Combine(Root, "Web.config"), DateTime.UtcNow);
            // After the fixed two-second pause, the next request goes out without checking that
            // the site is back.
            Thread.Sleep(2000);
        }

        public void Dispose()
        {
            // Stops the server by process id, waits up to ten seconds, then deletes the copy.
            // IOException from files still in use is ignored.
            Run("kill", server.Id.ToString());
            server.WaitForExit(10000);
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
            {
                // obj folders are skipped at every level.
                if (Path.GetFileName(d) != "obj") Copy(d, Path.Combine(to, Path.GetFileName(d)));
            }
        }

        private static void Run(string file, string args)
        {
            // Waits for the process to exit, with no time limit.
            Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>A port that is free, with the FastCGI port run.sh puts 1000 above it free too.</summary>
        private static int FreePort()
        {
            var rnd = new Random();
            while (true)
            {
                // Picks a port in [20000, 40000) and tries to bind both it and port+1000. If
                // either bind fails, another port is drawn. The finally block stops both
                // listeners, so they are released before the port is returned.
                int port = rnd.Next(20000, 40000);
                var a = new TcpListener(IPAddress.Loopback, port);
                var b = new TcpListener(IPAddress.Loopback, port + 1000);
                try
                {
                    a.Start();
                    b.Start();
                    return port;
                }
                catch (SocketException) { }
                finally
                {
                    a.Stop();
                    b.Stop();
                }
            }
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    /// <summary>
    /// A browser: keeps cookies, and posts a page's form back with its hidden fields.
    /// </summary>
    public class Browser
    {
        private readonly Site site;
        private readonly HttpClient client;
        /// <summary>
        /// The same container is given to the handler, so session and CheckCode cookies carry over
        /// between requests.
        /// </summary>
        public readonly CookieContainer Cookies = new CookieContainer();
        /// <summary>
        /// Html holds the body of the last response; Post reads its hidden fields from it.
        /// </summary>
        public string Html = "";
        public Uri Location;

        public Browser(Site site)
        {
            this.site = site;
            // Redirects are followed, so Location ends up as the final URL.
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true });
            client.Timeout = TimeSpan.FromMinutes(3);
        }

        public string Get(string path)
        {
            return Read(client.GetAsync(site.Url + path).Result);
        }

        public string Cookie(string name)
        {
            // Looks up cookies for the site's root URL and returns null when the named one is
            // absent.
            var c = Cookies.GetCookies(new Uri(site.Url))[name];
            return c == null ? null : c.Value;
        }

        /// <summary>The captcha answer that Gif.aspx set, read from its cookie with the site's DESKey.</summary>
        public string Captcha()
        {
            // The key is the first 8 characters of the DESKey value in Web.config, which give 8
            // bytes when they are ASCII. The cookie holds base64 ciphertext that is decrypted with
            // a fixed IV; if the cookie is missing, the base64 decode throws.
            string key = Regex.Match(File.ReadAllText(Path.Combine(site.Root, "Web.config")), "\"DESKey\" value=\"(.{8})").Groups[1].Value;
            byte[] data = Convert.FromBase64String(Cookie("CheckCode"));
            var des = new DESCryptoServiceProvider().CreateDecryptor(Encoding.UTF8.GetBytes(key), new byte[] { 0x7C, 0x2F, 0x16, 0x1B, 0x99, 0x82, 0xF1, 0xF2 });
            return Encoding.UTF8.GetString(des.TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>Signs in on Admin_Login.aspx with the captcha that Gif.aspx set; returns the answer.</summary>
        public string SignIn(string user, string password)
        {
            Get("Gif.aspx");
            Get("Admin/Admin_Login.aspx");
            // The image button's click is posted as the coordinates btnLogin.x and btnLogin.y.
            return Post("Admin/Admin_Login.aspx", "tbxUserName", user, "tbxPassword", password, "tbxPasscode", Captcha(), "btnLogin.x", "1", "btnLogin.y", "1");
        }

        /// <summary>Adds a top-level class on Admin/Class_Add.aspx; returns its ClassID.</summary>
        public string AddClass(string name)
        {
            Get("Admin/Class_Add.aspx");
            // No parent is posted, so the class is created at the top level.
            Post("Admin/Class_Add.aspx", "tbxClassList", name, "btnSave", "保存");
            return site.Sql("select ClassID from AY_Class where ClassName=@p0", name).ToString();
        }

        /// <summary>Adds an article on Admin/Article_Add.aspx, with more fields as name, value pairs; returns its ID.</summary>
        public string AddArticle(string classId, string title, string content, params string[] more)
        {
            var fields = new List<string> { "ddlParentID", classId, "tbx_Title", title, "tbx_Content", content };
            fields.AddRange(more);
            Get("Admin/Article_Add.aspx");
            // The helper asserts the page's success message itself before reading the id back.
            Assert.Contains("新闻文章添加完成", Post("Admin/Article_Add.aspx", fields.ToArray()));
            return site.Sql("select ID from Article where Title=@p0", title).ToString();
        }

        /// <summary>Posts the form of the last page read, with the given fields set or added.</summary>
        public string Post(string path, params string[] fields)
        {
            var form = new Dictionary<string, string>();
            // Only input tags with type="hidden" are collected. A tag without a name is skipped,
            // and one without a value posts "".
            foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]*)\"");
                var value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                if (name.Success) form[name.Groups[1].Value] = WebUtility.HtmlDecode(value.Groups[1].Value);
            }
            // fields are name/value pairs, and each replaces any hidden field of the same name. An
            // odd count throws.
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return Read(client.PostAsync(site.Url + path, new FormUrlEncodedContent(form)).Result);
        }

        private string Read(HttpResponseMessage r)
        {
            Location = r.RequestMessage.RequestUri;
            Html = r.Content.ReadAsStringAsync().Result;
            // Html and Location are set before a non-OK status throws, and the exception message
            // carries the status, the URL and the body.
            if (r.StatusCode != HttpStatusCode.OK) throw new HttpRequestException((int)r.StatusCode + " " + Location + "\n" + Html);
            return Html;
        }
    }
}
