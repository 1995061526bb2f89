namespace SELVEVAN.WebUI
{
    public partial class DownFile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
