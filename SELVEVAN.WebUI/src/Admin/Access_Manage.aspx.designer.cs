namespace SELVEVAN.WebUI.Admin
{
    public partial class Access
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDB;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtBKFolder;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtBKName;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btnBackup;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btnRename;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCompressPath;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btnCompress;
        protected global::System.Web.UI.WebControls.Button btnDown;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtRestorePath;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDestPath;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btnRestore;
    }
}
