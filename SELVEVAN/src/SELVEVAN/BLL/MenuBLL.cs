/*
 * Builds the back-office menu from an XML file under /glb. The constructor loads
 * /glb/{menuName}.xml once, and both methods walk that same document. Groups are the group
 * elements found at any depth below the root. Items are the item elements inside the group whose
 * id matches. A missing attribute comes back as an empty string rather than null.
 */
using System;
using System.Collections;
using System.Web;
using System.Xml;

namespace SELVEVAN.BLL
{
    /// <summary>
    /// 后台菜单,读取 /glb/{menuName}.xml
    /// </summary>
    public class MenuBLL
    {
        private XmlDocument xmldoc = new XmlDocument();

        public MenuBLL(string menuName)
        {
            // Load throws on a missing file or malformed XML, so a bad menu name fails here rather
            // than in the getters.
            xmldoc.Load(HttpContext.Current.Server.MapPath("/glb/" + menuName + ".xml"));
        }
        /// <summary>
        /// 取菜单组
        /// </summary>
        public MenuGroup[] GetMenuGroup()
        {
            ArrayList list = new ArrayList();
            foreach (XmlElement node in xmldoc.DocumentElement.GetElementsByTagName("group"))
            {
                MenuGroup group = new MenuGroup();
                group.ID = node.GetAttribute("id");
                group.Text = node.GetAttribute("text");
                list.Add(group);
            }
            return (MenuGroup[])list.ToArray(typeof(MenuGroup));
        }
        /// <summary>
        /// 取菜单组下的菜单项
        /// </summary>
        public SELVEVAN.MenuItem[] GetMenuItemOfMenuGroupID(string id)
        {
            ArrayList list = new ArrayList();
            foreach (XmlElement node in xmldoc.DocumentElement.GetElementsByTagName("group"))
            {
                // An unknown id yields an empty array. If several groups share an id, their items
                // are all returned in document order.
                if (node.GetAttribute("id") != id)
                {
                    continue;
                }
                // GetElementsByTagName searches all descendants, so item elements nested deeper
                // inside the group are included too.
                foreach (XmlElement child in node.GetElementsByTagName("item"))
                {
                    SELVEVAN.MenuItem item = new SELVEVAN.MenuItem();
                    item.ID = child.GetAttribute("id");
                    item.Text = child.GetAttribute("text");
                    item.URL = child.GetAttribute("url");
                    list.Add(item);
                }
            }
            return (SELVEVAN.MenuItem[])list.ToArray(typeof(SELVEVAN.MenuItem));
        }
    }

    public class MenuGroup
    {
        public string ID { get; set; }
        public string Text { get; set; }
    }
}

namespace SELVEVAN
{
    /// <summary>
    /// 菜单项(放在 SELVEVAN 命名空间,以免与 System.Web.UI.WebControls.MenuItem 同名冲突)
    /// </summary>
    public class MenuItem
    {
        public string ID { get; set; }
        public string Text { get; set; }
        public string URL { get; set; }
    }
}
