/*
 * Builds the left-hand admin menu as one HTML string in treetxt on the first request, with one
 * block per row returned by ClassBrowse. Each block has a title bar showing ClassName with a
 * toggle image, followed by a hidden submenu. The submenu links to the manage and add pages for
 * that ClassID, opening them in the frame named main. GetUrl maps a channel number to a page name.
 */
using System;
using System.Data;

using System.Web;

using Evratia.Common;
using SELVEVAN.Model;
using SELVEVAN.BLL;

namespace SELVEVAN.WebUI.Admin
{
    public partial class Frame_Menu : BaseAdmin
    {
        private ClassBLL bll = new ClassBLL();
        /// <summary>
        /// Holds the generated HTML; it stays empty on postbacks because it is filled only when
        /// IsPostBack is false.
        /// </summary>
        public string treetxt = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Passes "LeftMenu" to PageBegin before any menu HTML is built.
            PageBegin("LeftMenu");
            if (!IsPostBack) {
                string EndStr = "";
                DataTable dt;
                dt = bll.ClassBrowse();
                treetxt = treetxt + "	<tr>" + "\r\n";
                treetxt = treetxt + "  <td>" + "\r\n";
                // With a null table, only the outer row and cell wrapper is emitted.
                if (dt != null) {
                    foreach (DataRow dr in dt.Rows) {
                        treetxt = treetxt + "<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" class=\"Left_Lbg\">" + "\r\n";
                        treetxt = treetxt + "  <tr height=\"30\">";
                        treetxt = treetxt + "    <td class='Left_T' align=\"left\"><img height=\"30\" src=\"images/Menu-titlebg1.gif\" align=\"absmiddle\" width=\"158\" />";
                        treetxt = treetxt + "	<div class='Left_Tx'>" + dr["ClassName"].ToString() + "</div>";
                        // Element ids are keyed by ClassID: for ClassID 5 they are img5, submenu5
                        // and Lmenu_5_0, and showsubmenu receives 5.
                        treetxt = treetxt + "	<div class='Left_Tt' onclick=\"showsubmenu(" + dr["ClassID"].ToString() + ")\">";
                        treetxt = treetxt + "      <img src='Images/Menu-add.gif' width='9' height='28' id='img" + dr["ClassID"].ToString() + "'  onclick='showsubmenu(\"" + dr["ClassID"].ToString() + "\")' align='absmiddle'/></div>";
                        treetxt = treetxt + "    </td>";
                        treetxt = treetxt + "  </tr>";
                        treetxt = treetxt + "</table>";

                        treetxt = treetxt + "<div id='submenu" + dr["ClassID"].ToString() + "' class='Left_Ldiv'>";

                        //子菜单
                        treetxt = treetxt + "	<tr id='Lmenu_" + dr["ClassID"].ToString() + "_0' style='display:none'>" + "\r\n";
                        treetxt = treetxt + "  <td bgcolor=\"#FFFFFF\">" + "\r\n";

                        treetxt = treetxt + "<div class=\"p4\">";
                        treetxt = treetxt + "<ul>";
                        // The manage link passes the id as ClassID, while the add link passes the
                        // same id as ddl.
                        treetxt = treetxt + "<li><a href=\"Article.aspx?ClassID=" + dr["ClassID"].ToString() + "\" target=\"main\">管 理</a></li>";
                        treetxt = treetxt + "<li><a href=\"Article_Add.aspx?ddl=" + dr["ClassID"].ToString() + "\" target=\"main\">添 加</a></li>";
                        treetxt = treetxt + "<li><a href='#'>操 作</a></li>";
                        treetxt = treetxt + "</ul>";
                        treetxt = treetxt + "</div>";

                        treetxt = treetxt + "   </td>" + "\r\n";
                        treetxt = treetxt + " </tr>" + "\r\n";
                        //子菜单
                        treetxt = treetxt + "</div>";
                        EndStr = "";
                    }
                    // Empties the table's rows once the HTML is built.
                    dt.Clear();
                }
                treetxt = treetxt + "  </td>" + "\r\n";
                treetxt = treetxt + " </tr>" + "\r\n";
            }
        }
        /// <summary>
        /// Returns "Admin_Article" for 1, "Admin_Proct" for 2 and "Admin_Channel" for any other
        /// value, such as 0 or 7.
        /// </summary>
        public string GetUrl(int ChannelID)
        {
            string url;
            switch (ChannelID)
            {

                case 1: url = "Admin_Article"; break;
                case 2: url = "Admin_Proct"; break;
                default: url = "Admin_Channel"; break;
            }
            return url;
        }


}





}
