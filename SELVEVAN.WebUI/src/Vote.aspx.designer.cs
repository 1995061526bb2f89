namespace SELVEVAN.WebUI
{
    public partial class Vote
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
