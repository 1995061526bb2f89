/*
 * Adds or edits announcements through one admin form. The "mid" request value picks the mode: zero
 * means add, anything else is the ID of the record to edit. On first load the form is filled,
 * either from the stored record or with the current time. On postback the form values are saved
 * through AnnounceBLL, and MakeHtml writes the announcement's file when chkMake is ticked. A wait
 * indicator is shown during the save and cleared once it succeeds.
 */
using System;
using Evratia.Common;
using SELVEVAN.BLL;
using SELVEVAN.Model;

namespace SELVEVAN.WebUI.Admin
{
    public class Announce_Add : BaseAdmin
    {
        protected System.Web.UI.HtmlControls.HtmlHead HEAD1;
        protected System.Web.UI.HtmlControls.HtmlForm frm_Note_Add;
        protected System.Web.UI.HtmlControls.HtmlInputSubmit btn_add;
        protected System.Web.UI.WebControls.TextBox tbxTitle;
        protected System.Web.UI.WebControls.TextBox tbxAddTime;
        protected System.Web.UI.WebControls.CheckBox chkIsPass;
        protected System.Web.UI.WebControls.CheckBox chkMake;
        private AnnounceBLL _bll = new AnnounceBLL();
        private MakeHtml _make = new MakeHtml();
        protected FredCK.FCKeditorV2.FCKeditor tbxContent;
        #region 载入窗体
        /// <summary>
        /// PageBegin runs before any branch, so it applies to both the add and edit paths and to
        /// postbacks alike.
        /// </summary>
        private void Page_Load(object Sender, System.EventArgs E)
        {
            PageBegin("Announce");
            if (this.Page.IsPostBack)
            {
                // The same "mid" value sets the mode on every request, so a postback goes down the
                // path the first load chose.
                if (StrHelper.GetNum(Page,"mid") == 0)
                {
                    IsAdd();
                    Insert();
                }
                else
                {
                    IsEdit();
                    Update(StrHelper.GetNum(Page, "mid"));
                }
            }
            if (!this.Page.IsPostBack)
            {
                if (StrHelper.GetNum(Page, "mid") != 0)
                {
                    IsEdit();
                    Edit(StrHelper.GetNum(Page, "mid"));
                    // In edit mode only the button label changes; the add path keeps the label
                    // from the markup.
                    btn_add.Value = "@{Resources_Stats.Update}";
                }
                else
                {
                    IsAdd();
                    // The default time comes from DateTime.Now.ToString(), so Convert.ToDateTime
                    // can read it back on postback unless the user edits it into a form it can't
                    // parse.
                    tbxAddTime.Text = DateTime.Now.ToString();
                }
                tbxAddTime.Attributes.Add("Class", "and-form-mm");
            }
        }
        #endregion
        #region 添加
        /// <summary>
        /// Builds a new model from the form, saves it, and only when chkMake is ticked writes the
        /// announcement file for it.
        /// </summary>
        private void Insert()
        {
            JsHelper.PlasesWait(true, "@{Resources_Stats.Announce}");
            int ID = 0;
            AnnounceModel model = new AnnounceModel();
            model.Title = StrHelper.BadChar(tbxTitle.Text);
            model.Content = tbxContent.Value;
            model.Author = EmpName;
            // Convert.ToDateTime throws a FormatException if the text can't be parsed as a date.
            model.AddTime = Convert.ToDateTime(tbxAddTime.Text);
            model.IsPass = CtrlHelper.TF(chkIsPass);
            // FilePath is built once, at insert, from two parts of the current time joined
            // together; Update never sets it.
            model.FilePath = DateHelper.YearMonth(DateTime.Now) + DateHelper.DDHHSS(DateTime.Now);
            if (_bll.Insert(model))
            {
                if (chkMake.Checked)
                {
                    // Insert returns only a bool, so the ID used for the file comes from GetMaxID
                    // after the save.
                    ID = _bll.GetMaxID();
                    model = _bll.GetDetail(ID);
                    _make.MakeAnnounceFile(ID);
                    JsHelper.PlasesWait(false, "");
                    Response.Write("<a href=\"Announce_Add.aspx\">@{Resources_Stats.ContinueToAdd}</a>");
                }
                else
                {
                    JsHelper.PlasesWait(false, "");
                    Response.Write("<a href=\"Announce_Add.aspx\">@{Resources_Stats.ContinueToAdd}</a>");
                }
            }
            else
            {
                JsHelper.Alert("@{Resources_JScript.AddSucceed}  ");
            }
        }
        #endregion
        #region 根信息
        /// <summary>
        /// Fills the controls from the stored record; if GetDetail returns null, the form is left
        /// blank.
        /// </summary>
        private void Edit(int ID)
        {
            AnnounceModel model = _bll.GetDetail(ID);
            if (model != null)
            {
                tbxTitle.Text = StrHelper.BadChar(model.Title);
                tbxContent.Value = model.Content;
                tbxAddTime.Text = model.AddTime.ToString();
                chkIsPass.Checked = Convert.ToBoolean(model.IsPass);
            }
        }

        #endregion

        #region 修改
        /// <summary>
        /// The model carries only ID, Title, Content, AddTime and IsPass. Author and FilePath are
        /// not set here.
        /// </summary>
        private void Update(int ID)
        {
            JsHelper.PlasesWait(true, "@{Resources_Stats.Announce}");

            AnnounceModel model = new AnnounceModel();
            model.ID = ID;
            model.Title = StrHelper.BadChar(tbxTitle.Text);
            model.Content = tbxContent.Value;
            model.AddTime = Convert.ToDateTime(tbxAddTime.Text);
            model.IsPass = CtrlHelper.TF(chkIsPass);
            if (_bll.Update(model))
            {
                if (chkMake.Checked)
                {
                    _make.MakeAnnounceFile(ID);
                    JsHelper.PlasesWait(false, "");
                    Response.Write("<a href=\"Announce_Add.aspx\">@{Resources_Stats.ContinueToAdd}</a>");
                }
                else
                {
                    JsHelper.PlasesWait(false, "");
                    Response.Write("<a href=\"Announce_Add.aspx\">@{Resources_Stats.ContinueToAdd}</a>");
                }
            }
            else
            {
                JsHelper.Alert("@{Resources_JScript.ModifySuccess}");
            }
        }
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, as in the designer-generated order.
        /// </summary>
        override protected void OnInit(EventArgs E)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(E);
        }

        /// <summary>
        ///  Designer 支持所需的方法 - 不要使用代码编辑器 
        ///  修改此方法的内容。
        /// </summary> 
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
