/*
 * Drives the admin account pages through signed-in Browser sessions against the shared site,
 * checking both rendered HTML and rows in AC_User and AY_FUNCROLE. The helpers chain together:
 * AddRole creates a role and reads its ID from the rights page the browser lands on, and AddUser
 * creates a user with a given role and reads his ID back by name. The first test then signs that
 * user in with a second Browser to see which pages he may reach. Every post follows a Get of the
 * same page, as an ASP.NET postback answers a form the server rendered first.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace SELVEVAN.Tests
{
    /// <summary>
    /// The "site" xUnit collection hands every class in it the one Site instance its constructor
    /// receives, and keeps those classes from running in parallel.
    /// </summary>
    [Collection("site")]
    public class AccountTests
    {
        private readonly Site site;

        public AccountTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// Naming prefix of the check boxes in the first row of the role's function grid; the tests
        /// append 0, 1, 2 to tick boxes by position.
        /// </summary>
        private const string Grp = "dgd_RoleFunc$ctl01$CheckGrp$";

        // The naming prefix of the Role.aspx grid row that shows the role name.
        private static string RoleRow(string html, string name)
        {
            // The lazy .*? with Singleline stops at the first postback link after the cell holding
            // the name, so the capture is that row's prefix, e.g. dg_Role$ctl03. The name goes
            // into the pattern unescaped, and a miss yields an empty string.
            return Regex.Match(html, ">" + name + "</td>.*?__doPostBack\\(&#39;(dg_Role\\$ctl\\d+)\\$", RegexOptions.Singleline).Groups[1].Value;
        }

        // Adds a role on Role.aspx and opens its rights page; returns the role's ID.
        private string AddRole(Browser admin, string name)
        {
            admin.Get("Admin/Accounts/Role.aspx");
            // The answer to the add post is the refreshed list, which RoleRow searches for the new
            // name.
            string html = admin.Post("Admin/Accounts/Role.aspx", "tbx_RoleName", name, "tbx_Description", "i14", "btn_RoleAdd", "添加角色");
            // Raising the row's $ctl01 postback opens the role's rights page; the ID is then read
            // from the URL the browser ends on.
            admin.Post("Admin/Accounts/Role.aspx", "__EVENTTARGET", RoleRow(html, name) + "$ctl01");
            // Cutting the length of "?RoleID=" off the query leaves the ID, e.g. "?RoleID=7" gives
            // "7"; this holds only while RoleID is the first and only parameter.
            return admin.Location.Query.Substring("?RoleID=".Length);
        }

        // Adds a user outside the admin group on User_Add.aspx; returns the user's ID.
        private string AddUser(Browser admin, string name, string role)
        {
            admin.Get("Admin/Accounts/User_Add.aspx");
            // Finding the name in the answer is the only check that the add worked before the
            // database lookup.
            Assert.Contains(name, admin.Post("Admin/Accounts/User_Add.aspx", "htbx_UserName", name, "htbx_Password", "pw1", "htbx_Nickname", name + "nick", "ddl_Role", role, "hbtn_add", "添 加"));
            // The lookup is by name, so the test names must be unique in the shared database.
            return site.Sql("select UserID from AC_User where UserName=@p0", name).ToString();
        }

        [Fact]
        public void UserOutsideTheAdminGroupReachesOnlyTheFunctionsOfHisRoles()
        {
            var admin = new Browser(site);
            admin.SignIn("admin", "admin");
            string role = AddRole(admin, "i14编辑");
            string page = "Admin/Accounts/Role_Func.aspx?RoleID=" + role;
            // admin.Html still holds the rights page AddRole opened, and the function's ID is read
            // from its drop-down option.
            string func = Regex.Match(admin.Html, "<option value=\"(\\d+)\">友情链接</option>").Groups[1].Value;
            admin.Post(page, "RoleFuncDrop", func, "AddFunc", "添加功能");
            // Ticks the first three permission boxes of the function's row; the stored RightFlag
            // for the role must then be 2.
            admin.Post(page, Grp + "0", "访问", Grp + "1", "查看", Grp + "2", "添加", "FuncRightOK", "保存权限");
            Assert.Equal(2, site.Sql("select RightFlag from AY_FUNCROLE where RoleID=@p0", role));

            string uid = AddUser(admin, "i14writer", role);
            admin.Get("Admin/Accounts/User_Role.aspx?uid=" + uid);
            // Grants the role on the user's role page; the answer lists the role name once the
            // grant lands.
            Assert.Contains(">i14编辑</td>", admin.Post("Admin/Accounts/User_Role.aspx?uid=" + uid, "ddl_Role", role, "btn_RoleAdd", "添加角色"));

            // A second Browser keeps the user's cookies apart from the admin's.
            var user = new Browser(site);
            Assert.Contains("frame_index.aspx", user.SignIn("i14writer", "pw1"));
            // The user may open the add form of the function.
            Assert.Contains("rblLinkType", user.Get("Admin/Link_Add.aspx"));
            user.Get("Admin/Link_Add.aspx?id=1");
            // Opening an existing link to edit sends him to the error page with t=4 and the
            // function name; the URL is unescaped because that name comes back percent-encoded.
            Assert.EndsWith("Error.aspx?t=4&m=友情链接", System.Uri.UnescapeDataString(user.Location.AbsoluteUri));
            // On his own rights page the boxes are disabled, box 2 ticked and box 3 not.
            Assert.Matches("CheckGrp\\$2\" disabled=\"disabled\" checked=\"checked\".*CheckGrp\\$3\" disabled=\"disabled\" value", user.Get("Admin/Accounts/User_Func.aspx"));
            user.Get("Admin/Accounts/User.aspx");
            // The user list lies outside his role's functions, so it redirects to the error page.
            Assert.EndsWith("Error.aspx?t=4", user.Location.ToString());

            admin.Get(page);
            // Deleting the function row by its image button (posted .x/.y coordinates) takes the
            // right away at once: the user's next request is already refused.
            admin.Post(page, "dgd_RoleFunc$ctl01$DelBtn.x", "1", "dgd_RoleFunc$ctl01$DelBtn.y", "1");
            user.Get("Admin/Link_Add.aspx");
            Assert.EndsWith("Error.aspx?t=4&m=友情链接", System.Uri.UnescapeDataString(user.Location.AbsoluteUri));

            admin.Post(page, "RoleFuncDrop", func, "AddFunc", "添加功能");
            // The function is added back and removed again with the row check box and the bulk
            // delete button; the row must vanish and no AY_FUNCROLE row remain for the role.
            string html = admin.Post(page, "dgd_RoleFunc$ctl01$Check", "on", "BtnFuncDel", "删除所选");
            Assert.Contains("删除成功", html);
            Assert.DoesNotContain("dgd_RoleFunc$ctl01$Check", html);
            Assert.Null(site.Sql("select FuncID from AY_FUNCROLE where RoleID=@p0", role));
        }

        [Fact]
        public void UserChangesHisPasswordOnlyWithTheOldOne()
        {
            var admin = new Browser(site);
            admin.SignIn("admin", "admin");
            // The user gets role "1"; only his password matters here.
            AddUser(admin, "i14pwd", "1");

            var user = new Browser(site);
            user.SignIn("i14pwd", "pw1");
            user.Get("Admin/Accounts/User_Pwd.aspx");
            // A wrong old password makes the change fail even though both new entries agree.
            Assert.Contains("修改失败", user.Post("Admin/Accounts/User_Pwd.aspx", "tbx_Password", "bad", "tbx_Password1", "pw2", "tbx_Password2", "pw2", "btn_Password", "修 改"));
            // The form is fetched again before the second attempt.
            user.Get("Admin/Accounts/User_Pwd.aspx");
            // Success answers with a script that closes the window.
            Assert.Contains("window.close()", user.Post("Admin/Accounts/User_Pwd.aspx", "tbx_Password", "pw1", "tbx_Password1", "pw2", "tbx_Password2", "pw2", "btn_Password", "修 改"));
            // Fresh browsers prove that only the new password signs in afterwards.
            Assert.DoesNotContain("frame_index.aspx", new Browser(site).SignIn("i14pwd", "pw1"));
            Assert.Contains("frame_index.aspx", new Browser(site).SignIn("i14pwd", "pw2"));
        }

        [Fact]
        public void AdminEditsAndDeletesRolesAndUsers()
        {
            var admin = new Browser(site);
            admin.SignIn("admin", "admin");
            string role = AddRole(admin, "i14旧名");
            string uid = AddUser(admin, "i14gone", role);

            string row = RoleRow(admin.Get("Admin/Accounts/Role.aspx"), "i14旧名");
            // The row's $ctl00 link puts it into edit mode.
            admin.Post("Admin/Accounts/Role.aspx", "__EVENTTARGET", row + "$ctl00");
            // In edit mode $ctl00 and $ctl01 are the name and description boxes and $ctl02 saves
            // them.
            string html = admin.Post("Admin/Accounts/Role.aspx", "__EVENTTARGET", row + "$ctl02", row + "$ctl00", "i14新名", row + "$ctl01", "i14");
            Assert.Contains(">i14新名</td>", html);
            // Deletes the role through the row's image button.
            admin.Post("Admin/Accounts/Role.aspx", row + "$btn_Del.x", "1", row + "$btn_Del.y", "1");
            Assert.DoesNotContain("i14新名", admin.Get("Admin/Accounts/Role.aspx"));

            admin.Get("Admin/Accounts/User_Add.aspx?ID=" + uid);
            // One edit changes nickname, lock and role together.
            admin.Post("Admin/Accounts/User_Add.aspx?ID=" + uid, "htbx_Nickname", "i14改了", "Locked", "on", "ddl_Role", "1", "hbtn_add", "修 改");
            // The SQL joins the three columns with ||, so a single string checks them all: the new
            // nickname, Locked 1 and RoleID 1.
            Assert.Equal("i14改了 1 1", site.Sql("select Nickname||' '||Locked||' '||RoleID from AC_User where UserID=@p0", uid));

            admin.Get("Admin/Accounts/User.aspx");
            // Searching by name narrows the list, so the admin row must be gone.
            html = admin.Post("Admin/Accounts/User.aspx", "key", "i14gone", "btn_Search", "搜索");
            Assert.DoesNotContain(">admin</td>", html);
            // Takes the postback target of the first data row's delete link.
            string del = Regex.Match(html, "__doPostBack\\(&#39;(dgd_User\\$ctl01\\$ctl\\d+)&#39;").Groups[1].Value;
            Assert.DoesNotContain(">i14gone</td>", admin.Post("Admin/Accounts/User.aspx", "__EVENTTARGET", del, "key", "i14gone"));
            Assert.Null(site.Sql("select UserID from AC_User where UserID=@p0", uid));
            // The edit URL with the deleted ID still renders the user form.
            Assert.Contains("name=\"htbx_UserName\"", admin.Get("Admin/Accounts/User_Add.aspx?ID=" + uid));
        }

        [Fact]
        public void UserListPagesThroughAllUsers()
        {
            // Eleven extra users are inserted so the list has a second page.
            for (int i = 0; i < 11; i++) site.Sql("insert into AC_User (UserName, Password) values (@p0, 'x')", "i14page" + i);
            var admin = new Browser(site);
            admin.SignIn("admin", "admin");
            admin.Get("Admin/Accounts/User.aspx");
            // Pages by raising the Pager postback with argument 2.
            string html = admin.Post("Admin/Accounts/User.aspx", "__EVENTTARGET", "Pager", "__EVENTARGUMENT", "2");
            Assert.Contains("当前为第2页", html);
            // The test expects the admin row on page 2, after the added users.
            Assert.Contains(">admin</td>", html);
        }
    }
}
