/*
 * Lists articles in an admin grid, filtered by query-string values, and applies bulk operations to
 * the rows ticked in that grid. Init_Data builds a WHERE fragment from the qid, ClassID, Status,
 * Top and IsRecommend parameters, asks ArticleBLL for one page of rows and binds them to dgArticle
 * and the pager. Each button handler first calls IsDel, collects the ticked keys through SeletedID
 * as a pipe-separated string, acts on each key and then calls Init_Data again so the grid shows
 * the result. queryId is read in Page_Load on every request, which runs before any postback event
 * handler.
 */
namespace SELVEVAN.WebUI.Admin
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Evratia.Common;
    using SELVEVAN.BLL;
    using SELVEVAN.Model;
    using FredCK.FCKeditorV2;
	#endregion
    public class Article : BaseAdmin
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.DataGrid dgArticle;

        protected System.Web.UI.WebControls.TextBox ClassName;

        protected System.Web.UI.HtmlControls.HtmlInputHidden hfClassID;

        protected System.Web.UI.WebControls.Button btn_Move;
        protected System.Web.UI.WebControls.DropDownList ddl_Action;
        protected System.Web.UI.WebControls.Button btnAction;
        protected System.Web.UI.WebControls.Button btn_DelAll;

        protected Wuqi.Webdiyer.AspNetPager Pager;

        private SELVEVAN.BLL.ArticleBLL articleBll = new SELVEVAN.BLL.ArticleBLL();
        private SELVEVAN.BLL.ClassBLL classBll = new SELVEVAN.BLL.ClassBLL();
        /// <summary>
        /// Comma-separated class IDs from ClassIDByParentID, set and used only inside Init_Data.
        /// </summary>
        private string classIds;
        /// <summary>
        /// Raw qid query-string value, refreshed on every request so that postback handlers calling
        /// Init_Data keep the same title filter.
        /// </summary>
        private string queryId;

        private void Page_Load(object Sender, System.EventArgs E)
        {
            PageBegin("Admin/Article.aspx.cs");
            if (!IsPostBack)
            {
                //让删除按钮带有提示
                btn_DelAll.Attributes.Add("onClick", "return window.confirm('确认是否删除?');");
                ddl_Action.Items.Add(new ListItem("修改是否推荐", "elite"));
                ddl_Action.Items.Add(new ListItem("修改是否置顶", "top"));
                CtrlHelper.Pager(10, 10, Pager);
            }
            queryId = StrHelper.GetStr(this, "qid");
            // Only the first request binds here; on postback the handler that fired rebinds after
            // its own work, so the list is not queried twice.
            if (!IsPostBack)
                Init_Data();
        }
        public void Init_Data()
        {
            string sql = "";

            // A missing, "0" or empty qid means no title filter, and the always-true 1=1 lets
            // every later clause begin with "and". Otherwise the URL-decoded qid must equal Title
            // exactly, with single quotes doubled, e.g. O'Neil becomes O''Neil.
            if (queryId == null || queryId == "0" || queryId == "") sql += "  1=1 ";
            else sql += " Title = '" + Server.UrlDecode(queryId).Replace("'", "''") + "' ";

            int classId = StrHelper.GetNum(this, "ClassID");
            classIds = classBll.ClassIDByParentID(classId);

            // Each numeric filter is added only when nonzero, so 0 means that column is not
            // filtered; e.g. Status=1 appends " and IsPass=1".
            if (StrHelper.GetNum(this, "Status") != 0)
                sql += " and IsPass=" + StrHelper.GetNum(this, "Status");


            if (StrHelper.GetNum(this, "Top") != 0)
                sql += " and IsTop=" + StrHelper.GetNum(this, "Top");


            if (StrHelper.GetNum(this, "IsRecommend") != 0)
                sql += " and IsElite=" + StrHelper.GetNum(this, "IsRecommend");

            // Leading and trailing commas are trimmed before the IN list, e.g. ",3,7," becomes
            // "3,7".
            if (classIds != "")
                sql = sql + " and classid in (" + classIds.Trim(',') + ")";

            // Element 0 of the result is cast to IList as the page's rows and element 1 is parsed
            // as the total count, which BindCtrl uses together with the pager.
            Object[] list = articleBll.GetList(sql, Pager.CurrentPageIndex, Pager.PageSize);
            CtrlHelper.BindCtrl(StrHelper.ToNum(list[1].ToString()), (IList)list[0], dgArticle, Pager);
        }

        protected void search1_Click(Object Sender, System.EventArgs E)
        {
            Init_Data();
        }


        protected void Pager_PageChanged(object src, System.EventArgs e)
        {
            Init_Data();
        }

        protected void btn_Move_Click(object sender, System.EventArgs e)
        {
            IsDel();
            // Redirect with a single argument ends the request, so nothing after it runs when no
            // row is ticked.
            if (SeletedID() == "")
            {
                Response.Redirect("Error.aspx?t=3&m=" + Server.UrlEncode("请选择您要移动的文章！"));
                return;
            }
            int classId = StrHelper.ToNum(hfClassID.Value);
            // hfClassID is set on the client; a value of zero only shows an alert, and execution
            // still falls through to Init_Data.
            if (classId == 0)
            {
                JsHelper.Alert("请先选择栏目！");
            }
            else if (classBll.HaveChild(classId))
            {
                Response.Redirect("Error.aspx?t=3&m=" + Server.UrlEncode("您所移动到的栏目含有子栏目，不允许直接向外链栏目添加文章！"));
            }
            else
            {
                // Each article is loaded, reassigned and saved one at a time, so a failure partway
                // through leaves the earlier ones already moved.
                foreach (string id in SeletedID().Split('|'))
                {
                    ArticleModel model = articleBll.GetModel(StrHelper.ToNum(id));
                    model.ClassID = classId;
                    articleBll.Update(model);
                }
            }
            Init_Data();
        }
        protected void btnAction_Click(object sender, System.EventArgs e)
        {
            IsDel();
            string action = ddl_Action.SelectedItem.Value;
            // An empty action value returns without rebinding the grid.
            if (action == "")
            {
                return;
            }
            else if (SeletedID() == "")
            {
                Response.Redirect("Error.aspx?t=3&m=" + Server.UrlEncode("请选择您要操作的文章！"));
            }
            else
            {
                foreach (string id in SeletedID().Split('|'))
                    articleBll.Action(action, id, 0);
                // The alert is registered against UpdatePanel1 so that it is sent with the
                // partial-page response.
                ScriptManager.RegisterClientScriptBlock(UpdatePanel1, typeof(UpdatePanel), "clientScript", "alert('操作成功！');", true);
                Init_Data();
            }
        }

        protected void btn_DelAll_Click(object sender, System.EventArgs e)
        {
            IsDel();
            // With nothing ticked, SeletedID returns "", and Split('|') on that yields one empty
            // ID, so Action is still called once with "".
            foreach (string id in SeletedID().Split('|'))
                articleBll.Action("del", id, 0);
            Init_Data();
        }
        /// <summary>
        /// Joins the DataKeys of rows whose IsSelected checkbox is ticked, using "|" as the
        /// separator, e.g. keys 4 and 9 give "4|9". The trailing separator is cut off, and no
        /// ticked rows gives "". DataKeys[i] lines up with Items[i] because both follow the bound
        /// rows.
        /// </summary>
        private string SeletedID()
        {
            string ids = "";
            for (int i = 0; i < dgArticle.Items.Count; i++)
            {
                if (((CheckBox)dgArticle.Items[i].FindControl("IsSelected")).Checked == true)
                {
                    ids = ids + dgArticle.DataKeys[i].ToString() + "|";
                }
            }
            if (ids != "")
            {
                ids = ids.Substring(0, ids.Length - 1);
            }
            return ids;
        }

		
		
		
		
		
		#region Web 窗体设计器生成的代码

        /// <summary>
        /// InitializeComponent hooks btnAction.Click and Pager.PageChanged before base.OnInit runs.
        /// </summary>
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
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            this.Pager.PageChanged += new System.EventHandler(this.Pager_PageChanged);
        }
        #endregion
    }
}
