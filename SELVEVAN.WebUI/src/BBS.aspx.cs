/*
 * Public guestbook page. On first load it sets the master page's title and stylesheet literals,
 * configures the pager and binds one page of all messages to a repeater; changing the page rebinds
 * it. BBS_TitleCheck and BBS_ReplyCheck turn a message's fields into table-row HTML. They hide
 * content that is blocked or awaiting review, and show a reply block only when one exists.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
namespace SELVEVAN.WebUI
{
    public class BBS : BasePage
    {
        protected Repeater bbs_show;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        BBSBLL bbsBLL = new BBSBLL();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                ((Literal)Master.FindControl("Literal1")).Text = "<title>" + xml_WebSite_WebTitle + "</title>";
                ((Literal)Master.FindControl("Literal2")).Text = "<link href='" + xml_Folder_Install + "CSS/System/Default.css' rel='stylesheet' type='text/css' />\r\n<link href='/CSS/System/BBS.css' rel='stylesheet' type='text/css' /><meta content='" + xml_WebSite_WebTitle + "' name='description'/>\r\n";
                CtrlHelper.Pager(xml_BBS_PageSize, 10, Pager);
                DataBindChannel();
            }
        }
        public void DataBindChannel()
        {
            // Page size is reset from xml_BBS_PageSize on every bind, so the query below always
            // asks for that many rows.
            Pager.PageSize = xml_BBS_PageSize;
            object[] Bbss = bbsBLL.GetList("", Pager.CurrentPageIndex, Pager.PageSize);
            // Bbss[1] is the record count; it is set on the pager here and also passed to
            // BindCtrl.
            Pager.RecordCount = StrHelper.ToNum(Bbss[1].ToString());
            CtrlHelper.BindCtrl(StrHelper.ToNum(Bbss[1].ToString()), (BBSModel[])Bbss[0] , bbs_show , Pager);
        }
        protected void Pager_PageChanged(object src, EventArgs e)
        {
            DataBindChannel();
        }
        public string BBS_TitleCheck(string title, string Content, int IsPass, int IsHidden)
        {
            // Title and content are HTML-encoded; this string is kept only when the message is
            // neither hidden nor pending.
            string str = "<tr><td class='content2'>" + HttpUtility.HtmlEncode(title) + "</td></tr><tr><td >" + HttpUtility.HtmlEncode(Content);
            if (IsHidden == 0)
            {
                if (IsPass == 0)
                    str = "贴子正在审核中……";
            }
            else
            {
                // Hidden wins over pending: IsHidden 1 with IsPass 0 still yields the blocked
                // notice.
                str = "贴子已屏蔽";
            }
            string html = "";
            // The chosen text sits in its own row, and the extra closing tags follow it.
            html += "<tr><td class='content2' height='80' align='center' valign='bottom'>" + str + "</td></tr>";
            html += "</td></tr>";
            return html;
        }
        public string BBS_ReplyCheck(string Reply, string ReplyTime, int IsReply)
        {
            string str = "";
            // A reply block needs both a non-empty Reply and IsReply equal to 1. A null Reply
            // passes the first test and renders an empty reply cell.
            if (Reply != "" && IsReply == 1)
            {
                str = "<table class='table_td' border='0' cellpadding='5' cellspacing='1' width='100%'>";
                str += "<tr><td width='100' valign='top' class='content5' rowspan='2'><b>[版主回复]</b></td>";
                str += "<td  class='content5'>" + Reply + "</td></tr><tr>";
                str += "<td align='right' class='content5'>" + ReplyTime + "</td></tr></table>";
            }
            return str;
        }

        /// <summary>
        /// Handlers are attached before base.OnInit raises Init, ready for the paging event raised
        /// later.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            Pager.PageChanged += new EventHandler(Pager_PageChanged);
        }
    }
}
