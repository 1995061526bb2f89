/*
 * Checks the admin sign-in cycle. After a good login every frame page answers, a wrong captcha or
 * password leaves no admin cookie, and after logout the frames send the browser back to the login
 * page.
 */
using Xunit;

namespace SELVEVAN.Tests
{
    [Collection("site")]
    public class AdminTests
    {
        private readonly Site site;

        public AdminTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void SignInReachesEveryFrameAndSignOutEndsIt()
        {
            var browser = new Browser(site);
            Assert.Contains("frame_index.aspx", browser.SignIn("admin", "admin"));
            // Once login succeeds the captcha cookie is gone, and the admin cookie must not carry
            // UserID=1 or IsManageGroup=1 as plain pairs.
            Assert.Null(browser.Cookie("CheckCode"));
            Assert.DoesNotMatch("(UserID|IsManageGroup)=1(&|$)", browser.Cookie("SELVEVANAdmin"));
            Assert.Contains("Frame_Top.aspx", browser.Get("Admin/frame_index.aspx"));
            Assert.Contains("Article_Add.aspx", browser.Get("Admin/Frame_Top.aspx"));
            Assert.Contains("showsubmenu", browser.Get("Admin/Frame_Menu.aspx"));
            Assert.Contains(">admin<", browser.Get("Admin/Frame_DeskTop.aspx"));
            // The desktop's test button must answer with a number in the showtest element.
            Assert.Matches("id=\"showtest\">[0-9.]+", browser.Post("Admin/Frame_DeskTop.aspx", "Testbtn", "CPU"));
            browser.Get("Admin/Frame_Bottom.aspx");
            browser.Get("Admin/List_FrameRightTop.aspx");
            browser.Get("Admin/Tag.aspx");
            Assert.Contains("非法操作", browser.Get("Admin/Error.aspx?t=4&m=x"));
            // A template folder that does not exist must give an error page that echoes the
            // requested URL HTML-encoded (&amp;) and shows no exception type.
            string error = browser.Get("Admin/Template_List.aspx?path=/Template/gone/&a=1");
            Assert.Contains("Template_List.aspx?path=/Template/gone/&amp;a=1", error);
            Assert.DoesNotContain("DirectoryNotFoundException", error);

            // Logout answers with the login page.
            Assert.Contains("Admin_Login.aspx", browser.Get("Admin/Admin_Logout.aspx"));
            // Afterwards the top frame answers with script that moves the whole window to the
            // login page.
            Assert.Contains("top.location='/Admin/Admin_Login.aspx'", browser.Get("Admin/Frame_Top.aspx"));
        }

        [Fact]
        public void WrongCaptchaOrPasswordIsRefused()
        {
            var browser = new Browser(site);
            browser.Get("Gif.aspx");
            // The captcha cookie must not hold the four-digit code in plain form.
            Assert.DoesNotMatch("^[0-9]{4}$", browser.Cookie("CheckCode"));
            browser.Get("Admin/Admin_Login.aspx");
            // Prefixing "x" to the real code makes the captcha wrong while the name and password
            // are right, so only the captcha check can refuse it.
            Assert.Contains("验证码错误", browser.Post("Admin/Admin_Login.aspx", "tbxUserName", "admin", "tbxPassword", "admin", "tbxPasscode", "x" + browser.Captcha(), "btnLogin.x", "1", "btnLogin.y", "1"));
            Assert.DoesNotContain("frame_index.aspx", browser.SignIn("admin", "wrong"));
            // A failed password must leave no admin cookie.
            Assert.Null(browser.Cookie("SELVEVANAdmin"));
            // Without that cookie the frame page redirects by script to the login page.
            Assert.Contains("top.location='/Admin/Admin_Login.aspx'", browser.Get("Admin/frame_index.aspx"));
        }
    }
}
