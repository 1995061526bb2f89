namespace SELVEVAN.WebUI.Admin
{
    public partial class Frame_Menu
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
