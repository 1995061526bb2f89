/*
 * Admin page for adding and editing a link record with name, URL, logo, type and approval flag. On
 * first request it sets the page up in add mode. When a nonzero id is supplied, it switches to
 * edit mode, loads that record into the inputs and relabels the submit button. On postback the
 * same id decides the action: zero inserts a new record built from the inputs, and anything else
 * updates the record with that id. Both writes end by sending a script that shows a message and
 * reloads the page without an id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using SELVEVAN.WebUI;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin
{
    /// <summary>
    /// 后台友情链接类
    /// </summary>
    public class Link_Add : BaseAdmin
    {  
        protected HtmlInputSubmit hbtn_add;
        protected HtmlInputText txtName;
        protected HtmlInputText txtUrl;
        protected HtmlInputText txtLogo;
        protected RadioButtonList rblLinkType;
        protected HtmlInputCheckBox chkIsPass;

        private LinkBLL linkBll = new LinkBLL();
        /// <summary>
        /// Filled only by Edit; Insert and Update declare their own local models, which hide this
        /// field.
        /// </summary>
        private LinkModel LinkInfo = new LinkModel();

        private void Page_Load(object sender, EventArgs e)
        {
            this.PageBegin("友情链接");

            if (!Page.IsPostBack)
            {
                this.IsAdd();
                if (StrHelper.GetNum(Page, "id") != 0)
                {
                    this.IsEdit();
                    this.Edit(StrHelper.GetNum(Page, "id"));
                    hbtn_add.Value = "确认修改";
                }             
            }
            else
            {
                // Insert or update is chosen only by the id, not by which control posted, so any
                // postback with no id adds a new record.
                if (StrHelper.GetNum(Page, "id") == 0)
                {
                    this.IsAdd();
                    this.Insert();
                }
                else
                {
                    this.IsEdit();
                    this.Update(StrHelper.GetNum(Page, "id"));
                }
            }

        }
      
        private void Edit(int ID)
        {
            this.LinkInfo = linkBll.GetDetail(ID);
            // A missing record leaves the inputs blank while the page stays in edit mode with the
            // id kept.
            if (this.LinkInfo == null)
            {
                return;
            }

            this.txtName.Value = this.LinkInfo.Name;
            this.txtUrl.Value = this.LinkInfo.Url;
            this.txtLogo.Value = this.LinkInfo.Logo;
            // Selects the radio item whose value equals LinkType as text; with no match IndexOf
            // gives -1, which clears the selection.
            this.rblLinkType.SelectedIndex = this.rblLinkType.Items.IndexOf(this.rblLinkType.Items.FindByValue(this.LinkInfo.LinkType.ToString()));
            this.chkIsPass.Checked = CtrlHelper.TF(this.LinkInfo.IsPass.ToString());  

        }
        private void Insert()
        {
            LinkModel LinkInfo = new LinkModel();
            LinkInfo.Name = this.txtName.Value;
            LinkInfo.Url = this.txtUrl.Value;
            LinkInfo.Logo = this.txtLogo.Value;
            // A radio item must be checked, since SelectedItem is null when none is selected.
            LinkInfo.LinkType = StrHelper.ToNum(rblLinkType.SelectedItem.Value);
            LinkInfo.IsPass = CtrlHelper.TF(this.chkIsPass);
            linkBll.Insert(LinkInfo);
            // Reloading without an id returns the page to add mode with empty inputs.
            Response.Write("<script>alert('数据添加成功！');location.href='Link_Add.aspx';</script>");
        }
        private void Update(int ID)
        {
            LinkModel LinkInfo = new LinkModel();
            LinkInfo.Name = this.txtName.Value;
            LinkInfo.Url = this.txtUrl.Value;
            LinkInfo.Logo = this.txtLogo.Value;
            LinkInfo.LinkType = StrHelper.ToNum(rblLinkType.SelectedItem.Value);
            LinkInfo.IsPass = CtrlHelper.TF(this.chkIsPass);
            // The id comes from the request, not from the posted form fields.
            LinkInfo.ID = ID;
            linkBll.Update(LinkInfo);
            // Like Insert, this sends the page back to add mode rather than keeping the edited
            // record open.
            Response.Write("<script>alert('数据修改成功！');location.href='Link_Add.aspx';</script>");
        }        

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
        }
        #endregion
    }
}
