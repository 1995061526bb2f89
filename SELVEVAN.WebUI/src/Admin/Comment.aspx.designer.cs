namespace SELVEVAN.WebUI.Admin
{
    public partial class Comment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.RadioButtonList ddlSort;

        protected global::System.Web.UI.WebControls.TextBox tbxKeyword;

        protected global::System.Web.UI.WebControls.Button search1;

        protected global::System.Web.UI.WebControls.DataGrid article_list;

        protected global::System.Web.UI.WebControls.DropDownList ddlAction;

        protected global::System.Web.UI.WebControls.Button btnAction;

        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
