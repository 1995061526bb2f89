namespace SELVEVAN.WebUI.Admin
{
    public partial class BBS_Write
    {
        protected System.Web.UI.HtmlControls.HtmlTitle html_title;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden editID;
        protected System.Web.UI.WebControls.Literal ltlTitle;
        protected System.Web.UI.WebControls.Label lbl_Title;
        protected System.Web.UI.WebControls.Label lbl_NickName;
        protected System.Web.UI.WebControls.Label lbl_Email;
        protected System.Web.UI.WebControls.Label lbl_Homepage;
        protected System.Web.UI.WebControls.Label lbl_QQ;
        protected System.Web.UI.WebControls.Label lbl_Msg;
        protected System.Web.UI.WebControls.Image face;
        protected System.Web.UI.WebControls.Image img_pic;
        protected FredCK.FCKeditorV2.FCKeditor tbxReply;
        protected System.Web.UI.WebControls.CheckBox chkIsPass;
        protected System.Web.UI.WebControls.CheckBox chkIsHidden;
        protected System.Web.UI.HtmlControls.HtmlInputSubmit btn_BBS_Write;
    }
}
