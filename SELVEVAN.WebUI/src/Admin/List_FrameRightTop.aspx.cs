/*
 * Requires an admin login and maps a channel number to the form used to add content in that
 * channel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Evratia.Common;
using SELVEVAN.Model;
using SELVEVAN.BLL;

namespace SELVEVAN.WebUI.Admin
{
    public class List_FrameRightTop : BaseAdmin
    {
        SELVEVAN.BLL.ClassBLL classBLL = new SELVEVAN.BLL.ClassBLL();
        public string treetxt = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
        }
        /// <summary>
        /// Channel 1 gives the article form and channel 2 the product form; any other value gives
        /// "". The result ends in "catid=", so a category id is meant to follow.
        /// </summary>
        public string GetUrl(int ChannelID)
        {
            if (ChannelID == 1) { return "/Article_AddForm.aspx?catid="; }
            else if (ChannelID == 2) { return "/Product_AddForm.aspx?catid="; }
            else return "";
        }
    }
}
