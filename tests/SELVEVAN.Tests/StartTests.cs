/*
 * Smoke-checks that the running site answers: an anonymous browser fetches the error page and the
 * admin sign-in page and finds a marker in each.
 */
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class StartTests
    {
        private readonly Site site;

        public StartTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void ErrorPageAndSignInPageAnswer()
        {
            var browser = new Browser(site);
            Assert.Contains("-> 出错页面", browser.Get("Error.aspx"));
            Assert.Contains("tbxUserName", browser.Get("Admin/Admin_Login.aspx"));
        }
    }
}
