/*
 * Checks the front-end vote flow against a running site. Each test signs in, adds a vote through
 * the admin pages under a Guid-suffixed title, then votes directly on Vote.aspx with an HttpClient
 * that shares the browser's cookies, and reads the stored counts back through site.Sql. Counts are
 * kept as one pipe-separated string, one number per option in order. VoteViewImg.aspx must return
 * a whole JPEG, and the admin edit and list pages must load, change, find and delete a vote.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class VoteTests
    {
        private readonly Site site;

        public VoteTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void SingleChoiceVoteCountsOncePerBrowserAndShowsItsChart()
        {
            var browser = new Browser(site);
            browser.SignIn("admin", "admin");
            // The Guid suffix keeps the title unique across runs, since Add looks up the id by
            // title.
            string title = "i12 single " + Guid.NewGuid().ToString("N");
            // Type 0 is single choice, sent as voteOpt; options A, B and C start at 1, 2 and 3
            // votes.
            int id = Add(browser, title, "0", "A\r\nB\r\nC", "1\r\n2\r\n3");
            var client = Client(browser);

            // generated pages also embed the page with no vote id: it writes nothing and marks nothing
            Assert.DoesNotContain("alert", Cast(client, "site=/", null));
            Assert.Null(browser.Cookie("VOTE"));

            // The first vote for option 1 (B) redirects to the results page. A second vote with
            // the same cookies is refused, so B goes from 2 to 3 only once, giving 1|3|3.
            Assert.Contains("location.href='Vote_View.aspx?id=" + id + "'", Cast(client, "id=" + id, "voteOpt=1"));
            Assert.Contains("已投过", Cast(client, "id=" + id, "voteOpt=1"));
            Assert.Equal("1|3|3", site.Sql("select VoteCount from sfzVote where ID=@p0", id));

            Assert.Contains("VoteViewImg.aspx?Id=" + id, browser.Get("Vote_View.aspx?ID=" + id));
            // The results page embeds the chart, and the chart itself must come back as a full
            // JPEG.
            AssertChart(client, id);
        }

        [Fact]
        public void MultipleChoiceVoteCountsEveryCheckedOptionAndDrawsBeforeAnyVote()
        {
            var browser = new Browser(site);
            browser.SignIn("admin", "admin");
            // Type 1 is multiple choice; the empty count field starts every option at zero.
            int id = Add(browser, "i12 multi " + Guid.NewGuid().ToString("N"), "1", "X\r\nY\r\nZ", "");
            var client = Client(browser);

            // The chart is drawn even before any vote, while every count is zero.
            AssertChart(client, id);
            // Checkbox values are option indexes from 0, so 0 and 2 mark X and Z: 0|0|0 becomes
            // 1|0|1.
            Cast(client, "id=" + id, "CheckboxGroup=0&CheckboxGroup=2");
            Assert.Equal("1|0|1", site.Sql("select VoteCount from sfzVote where ID=@p0", id));
        }

        [Fact]
        public void EditLoadsTheVoteAndTheListDeletesIt()
        {
            var browser = new Browser(site);
            browser.SignIn("admin", "admin");
            string title = "i12 edit " + Guid.NewGuid().ToString("N");
            int id = Add(browser, title, "1", "X\r\nY", "3\r\n4");

            string form = browser.Get("Admin/Vote_Add.aspx?id=" + id);
            // The loaded form shows type 1 checked and the time span of 5 filled in.
            Assert.Contains("value=\"1\" checked", form);
            Assert.Contains("value=\"5\" name=\"tbxTimeSpan\"", form);
            // Change to single choice, a title ending in edited, an expiry date and a time span of
            // 6.
            browser.Post("Admin/Vote_Add.aspx?id=" + id, "tbxVoteTitle", title + " edited", "rblVotetype", "0", "tbxVoteOption", "X\r\nY", "tbxVoteCount", "3\r\n4", "tbxExpiresDate", "01/01/2020 00:00:00", "chkIsExpires", "on", "tbxTimeSpan", "6");
            // The query returns VoteType only if every edited field was stored, so 0 also proves
            // the type change; a missed field gives no row and null.
            Assert.Equal(0, site.Sql("select VoteType from sfzVote where ID=@p0 and VoteTitle like '%edited' and TimeSpan=6 and AddTime > '2000' and ExpiresDate like '2020-01-01%'", id));

            // the list holds every vote, expired ones too, and its search finds one by title
            browser.Get("Admin/Vote.aspx");
            string list = browser.Post("Admin/Vote.aspx", "key", title, "search1", "搜索");
            // Exactly one edit link shows that the search returned only this vote.
            Assert.Single(Regex.Matches(list, "Vote_Add.aspx\\?id="));
            // The delete link after the title is a __doPostBack call with its control id
            // HTML-quoted by &#39;; the lazy match takes the first one, and posting that id as
            // __EVENTTARGET deletes the vote.
            string target = Regex.Match(list, title + " edited[\\s\\S]*?__doPostBack\\(&#39;([^&]+)&#39;").Groups[1].Value;
            browser.Post("Admin/Vote.aspx", "__EVENTTARGET", target, "__EVENTARGUMENT", "");
            Assert.Null(site.Sql("select ID from sfzVote where ID=@p0", id));
        }

        /// <summary>Adds a vote from the admin list's add button; returns its id.</summary>
        private int Add(Browser browser, string title, string type, string options, string counts)
        {
            browser.Get("Admin/Vote.aspx");
            browser.Post("Admin/Vote.aspx", "btnAdd", "添加投票");
            Assert.Contains("添加成功", browser.Post("Admin/Vote_Add.aspx", "tbxVoteTitle", title, "rblVotetype", type, "tbxVoteOption", options, "tbxVoteCount", counts, "chkIsExpires", "on", "tbxTimeSpan", "5"));
            // The id is read back by title, so each caller must pass a title not used before.
            return Convert.ToInt32(site.Sql("select ID from sfzVote where VoteTitle=@p0", title));
        }

        /// <summary>A client with the browser's cookies and a browser's user agent (Vote.aspx checks that it takes cookies).</summary>
        private static HttpClient Client(Browser browser)
        {
            var client = new HttpClient(new HttpClientHandler { CookieContainer = browser.Cookies });
            client.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
            return client;
        }

        /// <summary>Posts the vote form that generated pages carry (with no form: the embedded GET).</summary>
        private string Cast(HttpClient client, string query, string form)
        {
            string url = site.Url + "Vote.aspx?" + query;
            // A null form sends a GET; otherwise the string is posted as already URL-encoded form
            // data, for example CheckboxGroup=0&CheckboxGroup=2.
            var r = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
            // A non-success status fails the test here, so callers check only the body.
            Assert.True(r.IsSuccessStatusCode);
            return r.Content.ReadAsStringAsync().Result;
        }

        private void AssertChart(HttpClient client, int id)
        {
            // The image is fetched with the same cookies. It must be over 1000 bytes, start with
            // FF D8 and end with FF D9, the JPEG start and end markers, so a cut-off image or an
            // error page fails.
            byte[] jpeg = client.GetByteArrayAsync(site.Url + "VoteViewImg.aspx?Id=" + id).Result;
            Assert.True(jpeg.Length > 1000 && jpeg[0] == 0xFF && jpeg[1] == 0xD8 && jpeg[jpeg.Length - 2] == 0xFF && jpeg[jpeg.Length - 1] == 0xD9);
        }
    }
}
