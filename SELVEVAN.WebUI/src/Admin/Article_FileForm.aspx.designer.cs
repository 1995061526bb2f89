namespace SELVEVAN.WebUI.Admin
{
    public partial class Article_FileForm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm UploadFileForm;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden checkfrom;

        protected global::System.Web.UI.WebControls.TextBox tbxTitle;

        protected global::System.Web.UI.WebControls.TextBox tbxSmallPic;

        protected global::System.Web.UI.WebControls.FileUpload fu1;

        protected global::System.Web.UI.HtmlControls.HtmlButton btnSave;
    }
}
