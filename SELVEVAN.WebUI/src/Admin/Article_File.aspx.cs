/*
 * Lists uploaded files page by page, with an optional keyword search on a field picked from a
 * radio list. Init_Data builds a LIKE filter and asks UpfileBLL.GetList for one page, which comes
 * back as an array of UpfileModel plus a total count that drive the grid and pager. Search, page
 * changes and grid commands all rebind through Init_Data. The delete button gathers the keys of
 * checked rows into a comma list and reports the result with a client alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SELVEVAN.Model;
using Evratia.Common;
using SELVEVAN.BLL;
using System.Data.SqlClient;
using SELVEVAN.Model.Accounts;
using SELVEVAN.BLL.Accounts;
using System.Data.Sql;

namespace SELVEVAN.WebUI.Admin
{
    public partial class Article_File : BaseAdmin
    {
        SELVEVAN.BLL.UpfileBLL upfileBll = new SELVEVAN.BLL.UpfileBLL();
        private void Page_Load(object Sender, EventArgs E)
        {
            this.PageBegin("资料列表");
            if (!this.Page.IsPostBack)
            {
                // Configured only on the first request; later requests keep the pager state.
                Evratia.Common.CtrlHelper.Pager(10, 10, this.Pager);
                this.Init_Data();
            }
        }

        private void Init_Data()
        {
            string strWhere = "";
            string keyword = this.tbxKeyword.Text;
            string sortField = this.ddlSort.SelectedValue;

            // The field name goes into the SQL text as is, so it is used only when it matches one
            // of the radio list's own items.
            if ((sortField != "") && (keyword != "") && (this.ddlSort.Items.FindByValue(sortField) != null))
            {
                strWhere = sortField + " like '%" + ToLikeLiteral(keyword) + "%' ";
            }
            object[] objValue = upfileBll.GetList(strWhere, Pager.CurrentPageIndex, Pager.PageSize);

            // GetList returns the rows at index 0 and the total row count at index 1.
            Evratia.Common.CtrlHelper.BindCtrl(Evratia.Common.StrHelper.ToNum(objValue[1].ToString()), (SELVEVAN.Model.UpfileModel[])objValue[0], this.article_list, this.Pager);
        }

        /// <summary>
        /// Escapes a value for a LIKE pattern: quotes are doubled and wildcards are bracketed. "["
        /// is replaced first so the brackets added for "%" and "_" are not escaped again, e.g.
        /// "5%_a'b" becomes "5[%][_]a''b".
        /// </summary>
        private static string ToLikeLiteral(string value)
        {
            return value.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        private void search1_Click(object Sender, EventArgs E)
        {
            // The pager index is not reset, so a new search stays on the current page number.
            this.Init_Data();
        }

        private void Pager_PageChanged(object src, EventArgs e)
        {
            this.Init_Data();
        }

        private void article_list_ItemCommand(object Sender, DataGridCommandEventArgs E)
        {
            this.Init_Data();
        }
        protected void btnAction_Click(object sender, EventArgs e)
        {
            String DelIDstr = "";
            int i = 0;
            IsDel();

            CheckBox myCheckBox;

            for (i = 0; i < article_list.Items.Count; i++)
            {
                myCheckBox = (CheckBox)article_list.Items[i].FindControl("myCheckBox01");
                if (myCheckBox.Checked)
                {
                    // The row index also picks the key, e.g. checked rows with keys 7 and 9 give
                    // "7,9,".
                    DelIDstr = DelIDstr + article_list.DataKeys[i] + ",";
                }
            }
            if (DelIDstr != "")
            {
                // Drops the trailing comma, giving "7,9".
                DelIDstr = DelIDstr.Substring(0, DelIDstr.Length - 1);
                upfileBll.Del(DelIDstr);

                // Goes through ScriptManager so the alert and reload still run after a partial
                // postback inside UpdatePanel1.
                ScriptManager.RegisterClientScriptBlock(UpdatePanel1, typeof(UpdatePanel), "myscript", "alert('删除成功！');location.replace(location.href);", true);
            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(UpdatePanel1, typeof(UpdatePanel), "myscript", "alert('请选中资料！');", true);
            }
        }

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Pager.PageChanged += new System.EventHandler(this.Pager_PageChanged);
            this.search1.Click += new System.EventHandler(this.search1_Click);
            this.article_list.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.article_list_ItemCommand);
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
        }
        #endregion
    }
}
