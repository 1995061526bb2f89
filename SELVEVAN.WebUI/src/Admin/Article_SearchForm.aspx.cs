/*
 * Collects a class choice, a sort option and a keyword, then sends the browser to Article.aspx
 * with them in the query string. Page_Load fills the class drop-down from ClassBLL on the first
 * request only. Submit1_ServerClick builds the query and redirects through a written script that
 * calls location.replace, which replaces the search form in the browser history.
 */
namespace SELVEVAN.WebUI.Admin
{
    #region Using Directives
    using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Evratia.Common;
	using SELVEVAN.BLL;
	#endregion
	public class Article_SearchForm : BaseAdmin
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList ddlClassID;

        protected System.Web.UI.WebControls.RadioButtonList ddlSort;

        protected System.Web.UI.WebControls.TextBox tbxKeyWord;

        protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;

        private SELVEVAN.BLL.ClassBLL classBll = new SELVEVAN.BLL.ClassBLL();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            PageBegin("Admin/Article_SearchForm.aspx.cs");
            if (!this.Page.IsPostBack)
            {
                CtrlHelper.SetCtrl("Set", "Article", "ddl", "ClassID", "ClassName", classBll.ddlBind(0), (System.Web.UI.Control)ddlClassID);
            }
        }
        protected void Submit1_ServerClick(object sender, System.EventArgs e)
        {
            string query = "";
            int classId = StrHelper.ToNum(ddlClassID.SelectedValue);
            // A blank keyword triggers an alert, leaves query empty, and the redirect below still
            // runs with no filters.
            if (!ValidateHelper.IsBlank(tbxKeyWord.Text))
            {
                string keyword = StrHelper.BadChar(tbxKeyWord.Text);
                string sort = Server.UrlEncode(StrHelper.BadChar(ddlSort.SelectedValue));
                if (classId != 0)
                {
                    query = query + "&ClassID=" + classId.ToString();
                }
                // Sort and QID are added together, and only when both are nonempty after BadChar.
                // A class of 0 adds no ClassID; e.g. class 5 with keyword x gives
                // "&ClassID=5&Sort=...&QID=x".
                if (sort != "" && keyword != "")
                {
                    query = query + "&Sort=" + sort;
                    query = query + "&QID=" + Server.UrlEncode(keyword);
                }
            }
            else
            {
                JsHelper.Alert("关键字不能为空！");
            }
            // A nonempty query starts with "&", giving "Article.aspx?&ClassID=5...", which still
            // parses as ordinary parameters.
            Response.Write("<script>location.replace('" + "Article.aspx?" + query + "');</script>");
        }
    }
}
