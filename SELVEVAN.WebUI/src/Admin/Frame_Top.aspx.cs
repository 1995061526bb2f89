/*
 * Builds the admin frame's top menu after a login check. MenuHtml walks each menu group from
 * MenuBLL and its items, building two strings at once: an HTML list of groups, each followed by a
 * hidden list of its items, and a JavaScript object sideMenus keyed by group ID that holds only
 * the entries CheckAuth allows. Both are written into ltlMenu as one script block followed by the
 * list markup. That markup is produced only on the first request, not on postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using System.Text;
namespace SELVEVAN.WebUI.Admin
{
    /// <summary>
    /// 后台顶部页
    /// </summary>
    public class Frame_Top : BaseAdmin
    {
        protected HtmlHead Head1;
        protected HtmlForm Form1;
        protected Literal ltlMenu;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before any menu markup or title is produced.
            CheckLogin();
            if (!Page.IsPostBack)
            {
                ltlMenu.Text = MenuHtml();
                Page.Header.Title = xml_WebSite_WebTitle + "内容管理系统";
            }
        }


        /// <summary>
        /// 菜单
        /// </summary>
        /// <returns></returns>

        public string MenuHtml()
        {
            StringBuilder sb = new StringBuilder("<ul class=\"menu\">");
            // sb holds the visible list markup and sb1 the sideMenus script; both are appended to
            // in the same loop so their group order matches.
            StringBuilder sb1 = new StringBuilder("var sideMenus = {");
            MenuBLL bll = new MenuBLL("menu");
            MenuGroup[] groups = bll.GetMenuGroup();//取菜单组
            for (int j = 0; j < groups.Length; j++)
            {
                MenuGroup group = groups[j];

                // Each group becomes an entry such as 'a':{o:'a',m:[...]}, and its m array lists
                // the side-menu links.
                sb1.Append("'" + group.ID + "':{o:'" + group.ID + "',m:[");

                sb.Append("<li menugroupid=\"" + group.ID + "\">");
                sb.Append("<span><a href=\"javascript://\">" +
                            group.Text + "</a></span></li>");
                MenuItem[] items = bll.GetMenuItemOfMenuGroupID(group.ID);
                #region 菜单类
                // The group's item list is opened lazily, at the first item whose text is not "-",
                // so separators never open it.
                bool _hidden = false;
                for (int i = 0; i < items.Length; i++)
                {
                    MenuItem item = items[i];
                    // An item whose text is "-" is a separator: it adds an empty {t:''} side entry
                    // when CheckAuth on "-" is above zero, and nothing to the list markup.
                    if (item.Text == "-")
                    {
                        if (CheckAuth(item.Text) > 0)
                        {
                            sb1.Append("{t:''},");
                        }
                    }
                    else
                    {
                        if (CheckAuth(item.Text) > 0)
                        {
                            sb1.Append("{t:'<img src=\"images/ico6.gif\"/> <a target=\"main\" href=\"" + item.URL + "\">" + item.Text + "</a>'},");
                        }
                        if (!_hidden)
                        {
                            sb.Append("<ul id=\"menu" + group.ID + "\" style=\"display:none\">");
                            _hidden = true;
                        }

                        // An item whose "view" and "details" checks both return 0 is still
                        // emitted, but with display:none.
                        if ((CheckAuth(item.Text, "view") == 0) && (CheckAuth(item.Text, "details") == 0))
                        {
                            sb.Append("<li menuitemid=\"" + item.ID +
                                        "\" style=\"display:none\"><a href=\"javascript://\" onclick=\"linkTo('" +
                                        item.URL + "')\" target=\"main\">" + item.Text +
                                        "</a></li>");
                        }
                        else
                        {


                            sb.Append("<li menuitemid=\"" + item.ID +
                                        "\"><a href=\"javascript://\" onclick=\"linkTo('" +
                                        item.URL + "')\" target=\"main\">" + item.Text +
                                        "</a></li>");
                        }
                    }
                }
                #endregion

                sb.Append("</ul>");

                sb1.Append("]},");

            }


            sb.Append("</ul>");
            if (groups.Length > 0)
            {
                // This removes the comma after the last group. For groups a and b, the script ends
                // as ...]},'b':{...]}};.
                sb1.Remove(sb1.Length - 1, 1);
            }
            sb1.Append("};");

            // The script comes before the list markup in the output.
            return string.Format("<script>{0}</script>{1}", sb1, sb);
        }


 

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // The designer setup runs before the base page's initialization.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
