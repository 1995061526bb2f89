namespace SELVEVAN.WebUI.Admin
{
    public partial class Vote_Add
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden edit_id;
        protected System.Web.UI.HtmlControls.HtmlInputSubmit btn_add;
        protected System.Web.UI.HtmlControls.HtmlInputText tbxVoteTitle;
        protected System.Web.UI.WebControls.RadioButtonList rblVotetype;
        protected System.Web.UI.WebControls.TextBox tbxStartDate;
        protected System.Web.UI.WebControls.TextBox tbxExpiresDate;
        protected System.Web.UI.WebControls.CheckBox chkIsExpires;
        protected System.Web.UI.WebControls.TextBox tbxTimeSpan;
        protected System.Web.UI.HtmlControls.HtmlTextArea tbxVoteOption;
        protected System.Web.UI.HtmlControls.HtmlTextArea tbxVoteCount;
    }
}
