/*
 * Admin page for replying to one guestbook message. On first load it reads the message by the id
 * query value, shows its fields HTML-encoded in labels, and keeps its ID in a hidden field. The
 * submit handler builds a fresh BBSModel holding only the reply, reply time, pass and hidden flags
 * plus that ID. It passes this model to BBSBLL.Reply and returns to bbs.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SELVEVAN.Model;
using SELVEVAN.BLL;

namespace SELVEVAN.WebUI.Admin
{
    public partial class BBS_Write : BaseAdmin
    {
        /// <summary>
        /// The first load overwrites this field with the result of GetModel; the submit handler
        /// builds its own BBSModel instead.
        /// </summary>
        BBSModel model = new BBSModel();
        BBSBLL bBSManager = new BBSBLL();
        /// <summary>
        ///  
        /// 功能描述　  : 留言回复
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {

            PageBegin("0x142");
            if (this.Page.IsPostBack == false)
            {
                IsDel();
                #region 编辑
                // GetNum reads the id query value as a number, which is turned into a string and
                // then back into an int for GetModel.
                string ID = Evratia.Common.StrHelper.GetNum(this.Page,"id").ToString();
                model = bBSManager.GetModel(Convert.ToInt32(ID));
                // A missing message leaves the labels empty and editID unset.
                if (model != null)
                {
                    editID.Value = ID;
                    lbl_Title.Text = HttpUtility.HtmlEncode(model.Title);
                    lbl_NickName.Text = HttpUtility.HtmlEncode(model.NickName);
                    lbl_Email.Text = HttpUtility.HtmlEncode(model.Email);
                    lbl_Homepage.Text = HttpUtility.HtmlEncode(model.Homepage);
                    lbl_QQ.Text = HttpUtility.HtmlEncode(model.QQ.ToString());
                    lbl_Msg.Text = HttpUtility.HtmlEncode(model.Msg);
                    // The reply goes back into the editor unencoded, unlike the read-only labels.
                    tbxReply.Value = model.Reply;
                    chkIsPass.Checked = Convert.ToBoolean(model.IsPass);
                    chkIsHidden.Checked = Convert.ToBoolean(model.IsHidden);

                    // The image paths are built from the stored values; for example, a Face of 3
                    // gives ../BBS_Face/s_3.gif.
                    face.ImageUrl = "../BBS_Face/s_" + model.Face + ".gif";
                    img_pic.ImageUrl = "../BBS_Pic/" + model.Pic + ".gif";
                }

                #endregion
            }
        }
        
        protected void btn_BBS_Write_ServerClick(object sender, System.EventArgs e)
        {
            #region 修改
                    BBSModel bBSModel = new BBSModel();
                    bBSModel.Reply = tbxReply.Value;
                    // ReplyTime is the current time, sent through a string round trip that drops
                    // the fractions of a second.
                    bBSModel.ReplyTime = Convert.ToDateTime(DateTime.Now.ToString());
                    bBSModel.IsPass = Evratia.Common.CtrlHelper.TF(chkIsPass);
                    bBSModel.IsHidden = Evratia.Common.CtrlHelper.TF(chkIsHidden);
                    // The ID comes from the hidden field filled on first load; an empty value
                    // makes Convert.ToInt32 throw.
                    bBSModel.ID = Convert.ToInt32(editID.Value);
                    bBSManager.Reply(bBSModel);
            #endregion

            // After saving, the page always returns to the message list.
            Response.Redirect("bbs.aspx");


        }

      
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // The button handler is attached before base.OnInit runs.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_BBS_Write.ServerClick += new System.EventHandler(this.btn_BBS_Write_ServerClick);

        }
        #endregion
    }
}
