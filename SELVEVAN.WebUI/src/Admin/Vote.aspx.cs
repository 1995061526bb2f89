/*
 * Admin list of vote records. The page binds the records matching the key box into dgd_note, and
 * binds again after a search, a page change or a row command. A row is deleted through its data
 * key, and the add button sends the browser to Vote_Add.aspx. Every rebind goes through Initdata,
 * which reads key.Text again, so a search term typed earlier still filters later page changes and
 * deletions. The grid handlers are attached in InitializeComponent before base.OnInit runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Evratia.Common;
using SELVEVAN.BLL;
using SELVEVAN.Model;

namespace SELVEVAN.WebUI.Admin
{
    public class Vote : BaseAdmin
    {
        protected System.Web.UI.WebControls.TextBox key;
        protected System.Web.UI.WebControls.Button search1;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.DataGrid dgd_note;
        VoteModel _model = new VoteModel();
        VoteBLL _bll = new VoteBLL();

        #region 载入窗体
        private void Page_Load(object sender, EventArgs e)
        {
            PageBegin("Vote");

            if (!Page.IsPostBack)
            {
                Initdata();
            }
        }
        #endregion

        #region 加载数据
        private void Initdata()
        {
            CtrlHelper.BindCtrl(_bll.GetList(key.Text), dgd_note);
        }
        #endregion
        #region 搜索
        protected void search1_Click(object Sender, EventArgs E)
        {
            Initdata();
        }
        #endregion

        #region 改变当前页
        private void dgd_note_PageIndexChanged(Object Sender, DataGridPageChangedEventArgs E)
        {
            // The new index is set before Initdata binds again, so the fresh data is shown from
            // the chosen page.
            this.dgd_note.CurrentPageIndex = E.NewPageIndex;
            this.dgd_note.DataBind();
            Initdata();
        }
        #endregion
        #region dgd_note_ItemCommand

        private void dgd_note_ItemCommand(object Sender, DataGridCommandEventArgs E)
        {
            if (E.CommandName == "del")
            {
                // IsDel runs before both the delete and the rebind. The key is read from DataKeys
                // at the clicked row's ItemIndex, so clicking row 2 of the current page deletes
                // the record whose key is in DataKeys[2].
                IsDel();
                _bll.Del(StrHelper.ToNum(dgd_note.DataKeys[E.Item.ItemIndex].ToString()));
            }

            Initdata();
        }
        #endregion

        #region DataGrid ItemCreated
        private void dgd_note_ItemCreated(Object Sender, DataGridItemEventArgs E)
        {
            if (E.Item.ItemType == ListItemType.Item ||
                E.Item.ItemType == ListItemType.AlternatingItem ||
                E.Item.ItemType == ListItemType.EditItem)
            {
                // Cells[4] is the fifth column, and its first control must be the delete
                // LinkButton or the cast throws.
                TableCell tcCheckDel = E.Item.Cells[4];

                //为删除按钮添加客户端提示 
                LinkButton u_lnkDEL = (LinkButton)tcCheckDel.Controls[0];
                u_lnkDEL.Attributes.Add("onclick", "return confirm('确定要删除此项？');");
            }
        }
        #endregion
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            IsAdd();
            Response.Redirect("Vote_Add.aspx", true);
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.dgd_note.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgd_note_PageIndexChanged);
            this.dgd_note.ItemCreated += new DataGridItemEventHandler(this.dgd_note_ItemCreated);
            this.dgd_note.ItemCommand += new DataGridCommandEventHandler(this.dgd_note_ItemCommand);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
        }
        #endregion
    }
}
