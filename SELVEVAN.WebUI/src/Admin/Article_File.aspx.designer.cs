namespace SELVEVAN.WebUI.Admin
{
    public partial class Article_File
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.RadioButtonList ddlSort;
        protected global::System.Web.UI.WebControls.TextBox tbxKeyword;
        protected global::System.Web.UI.WebControls.Button search1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DataGrid article_list;
        protected global::System.Web.UI.WebControls.Button btnAction;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
