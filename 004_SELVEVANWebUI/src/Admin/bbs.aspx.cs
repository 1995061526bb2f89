using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Evratia.Common;
using SELVEVAN.BLL;
using SELVEVAN.Model;

namespace SELVEVAN.WebUI.Admin
{
    public class BBS : BaseAdmin
    {
        protected HtmlHead Head1;
        protected HtmlForm Form1;
        protected ScriptManager ScriptManager1;
        protected Literal ltlTitle;
        protected RadioButtonList ddlSort;
        protected TextBox tbxKeyword;
        protected Button search1;
        protected UpdatePanel UpdatePanel1;
        protected DataGrid article_list;
        protected DropDownList ddlAction;
        protected Button btnAction;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        private readonly BBSBLL bll = new BBSBLL();

        private void Page_Load(object Sender, EventArgs E)
        {
            PageBegin("留言本管理");
            if (!this.Page.IsPostBack)
            {
                CtrlHelper.BindCtrl("类别查询", "BBS_TYPE", this.ddlAction);
                CtrlHelper.Pager(xml_BBS_PageSize, 8, this.Pager);
                Init_Data();
            }
        }

        private void Init_Data()
        {
            string Keyword = "";
            string Str = Evratia.Common.StrHelper.BadChar(this.tbxKeyword.Text);
            int sValue = Evratia.Common.StrHelper.ToNum(this.ddlSort.SelectedValue);

            if (sValue != 0 && Str != "")
            {
                switch (sValue)
                {
                    case 1:
                        Keyword = "IP='" + SqlEscape(Str) + "'";
                        break;
                    case 2:
                        Keyword = "NickName='" + SqlEscape(Str) + "'";
                        break;
                    case 3:
                        Keyword = "title='" + SqlEscape(Str) + "'";
                        break;
                }
            }

            object[] objArray2 = bll.GetList(Keyword, this.Pager.CurrentPageIndex, this.Pager.PageSize);
            CtrlHelper.BindCtrl(Evratia.Common.StrHelper.ToNum(objArray2[1].ToString()), (BBSModel[])objArray2[0], this.article_list, this.Pager);
        }

        private static string SqlEscape(string value)
        {
            return value.Replace("'", "''");
        }

        private void search1_Click(object Sender, EventArgs E)
        {
            Init_Data();
        }

        private void Pager_PageChanged(object src, EventArgs e)
        {
            Init_Data();
        }

        protected void btnAction_Click(object sender, EventArgs e)
        {
            string item;

            IsDel();
            if ((item = this.ddlAction.SelectedItem.Value) == "")
            {
                ScriptManager.RegisterClientScriptBlock(this.UpdatePanel1, typeof(UpdatePanel), "message", "alert('请选择操作类型！');", true);
                return;
            }

            string ID = "";
            for (int num = 0; num < this.article_list.Items.Count; num++)
            {
                if (((CheckBox)this.article_list.Items[num].FindControl("check")).Checked)
                {
                    ID += this.article_list.DataKeys[num].ToString() + ",";
                    bll.Action(item, this.article_list.DataKeys[num].ToString());
                }
            }

            if (ID != "")
            {
                ID = ID.Substring(0, ID.Length - 1);
                Init_Data();
                ScriptManager.RegisterClientScriptBlock(this.UpdatePanel1, typeof(UpdatePanel), "message", "alert('" + this.ddlAction.SelectedItem.Text + "成功！');", true);
            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(this.UpdatePanel1, typeof(UpdatePanel), "message", "alert('还没选择记录！')", true);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.search1.Click += new EventHandler(this.search1_Click);
            this.btnAction.Click += new EventHandler(this.btnAction_Click);
            this.Pager.PageChanged += new EventHandler(this.Pager_PageChanged);
        }
    }
}
