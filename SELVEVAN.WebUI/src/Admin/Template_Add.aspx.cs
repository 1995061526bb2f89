/*
 * Lets an admin create or edit a template file under the folder given by the "path" query value.
 * On the first request it fills the template list and, when a "Name" value is present, loads that
 * file for editing with its name locked. A later postback with no name creates a new file through
 * MakeHtml, refusing names that already exist; a postback with a name overwrites that file. Both
 * save paths answer with "ok".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using SELVEVAN.BLL;
using Evratia.Common;
namespace SELVEVAN.WebUI.Admin
{
    public class Template_Add : BaseAdmin
    {
        protected System.Web.UI.HtmlControls.HtmlForm frm_Note_Add;
        protected System.Web.UI.HtmlControls.HtmlInputSubmit btn_add;
        protected System.Web.UI.WebControls.TextBox tbxTitle;
        protected System.Web.UI.WebControls.DropDownList ddlTemplate;
        protected System.Web.UI.WebControls.TextBox tbxContent;
        MakeHtml bll = new MakeHtml();
        public string FileName;
        public string CurrPath;
        /// <summary>
        /// The empty-or-not test on the Name value picks the mode on every request, so the query
        /// string must still carry the same values when the form posts back.
        /// </summary>
        private void Page_Load(object Sender, EventArgs E)
        {
            PageBegin();
            FileName = StrHelper.GetStr(this, "Name");
            CurrPath = StrHelper.GetStr(this, "path");
            if (!Page.IsPostBack)
            {
                IsAdd();
                ddlTemplate.DataSource = tpl_Array;
                ddlTemplate.DataBind();
                ddlTemplate.Attributes.Add("", "" + tbxTitle.ClientID + "");
                ddlTemplate.Items.Add(new ListItem("", ""));
                if (FileName != "")
                {
                    IsEdit();
                    Edit();
                    btn_add.Value = "";
                }
            }
            else if (FileName == "")
            {
                IsAdd();
                Insert();
            }
            else
            {
                IsEdit();
                Update();
            }
        }
        private void Insert()
        {
            // The name is checked before the disk is touched; existence is then tested on the
            // mapped physical path, so an existing template is reported, never overwritten.
            if (!IsTemplatePath(CurrPath + tbxTitle.Text, true))
            {
                JsHelper.Alert("模板文件名无效");
            }
            else if (!File.Exists(Server.MapPath(CurrPath + tbxTitle.Text)))
            {
                bll.MakeFile(CurrPath + tbxTitle.Text, tbxContent.Text);
                Response.Write("ok");
            }
            else
            {
                JsHelper.Alert("模板文件已经存在");
            }
        }
        private void Edit()
        {
            tbxTitle.Text = FileName;
            tbxTitle.ReadOnly = true;
            ddlTemplate.Visible = false;
            // When the check fails, the function returns with the content box left empty while the
            // name box stays filled and locked.
            if (!IsTemplatePath(CurrPath + FileName, false))
            {
                JsHelper.Alert("模板文件不存在");
                return;
            }
            // The file is read as UTF-8 from the physical path that Server.MapPath resolves from
            // the virtual path.
            tbxContent.Text = File.ReadAllText(Server.MapPath(CurrPath + FileName), System.Text.Encoding.GetEncoding("utf-8"));
        }
        private void Update()
        {
            // There is no existence check here, so this write replaces whatever the file holds;
            // the path comes from the title box, which Edit filled with the requested name.
            if (!IsTemplatePath(CurrPath + tbxTitle.Text, true))
            {
                JsHelper.Alert("模板文件名无效");
                return;
            }
            bll.MakeFile(CurrPath + tbxTitle.Text, tbxContent.Text);
            Response.Write("ok");
        }
        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs before the base OnInit, so any handlers it wires exist
            // before the page raises its own Init events.
            base.OnInit(e);
        }

        /// <summary>
        ///        设计器支持所需的方法 - 不要使用代码编辑器修改
        ///        此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
