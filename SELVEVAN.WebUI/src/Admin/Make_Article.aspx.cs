/*
 * Regenerates static HTML pages from an admin page. It can build article pages for a date range or
 * for every approved article, class pages for one selected class or for the rows of
 * classBLL.GetList(0) or GetList(1), and announcement pages. Each handler turns on the
 * JsHelper.PlasesWait indicator first. Before each MakeHtml call it writes a numbered progress
 * line and flushes it, so progress shows while generation runs. At the end it turns the indicator
 * off and alerts the count. The article handlers first pass each value in column 1 of
 * articleBLL.mdate_init to FsoHelper.CreateFolder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Evratia.Common;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using System.Data.SqlClient;
namespace SELVEVAN.WebUI.Admin
{
    public class Make_Article : BaseAdmin
    {
        protected HtmlForm Form1;
        protected DropDownList ddl_ClassID;
        protected Button btn_Class;
        protected Button btnParentClass;
        protected Button btn_ClassAll;
        protected TextBox txtBegin;
        protected TextBox txtEnd;
        protected Button btn_Show;
        protected Button btn_ShowAll;
        protected Button btnAnnounce;

        ArticleBLL articleBLL = new ArticleBLL();
        ClassBLL classBLL = new ClassBLL();
        SELVEVAN.BLL.MakeHtml bll_Html = new SELVEVAN.BLL.MakeHtml();
        AnnounceBLL announceBLL = new AnnounceBLL();
        protected void Page_Load(object sender, EventArgs e)
        {           
            // PageBegin and IsDel run on every request, postbacks included. The defaults below are
            // filled only on the first load.
            PageBegin();
            IsDel();
            if (IsPostBack) return;


            // The default range is the last seven days, written with DateTime.ToString in the
            // current culture. btn_Show_Click reads it back with Convert.ToDateTime, which throws
            // FormatException on text that does not parse.
            txtBegin.Text = DateTime.Now.AddDays(-7).ToString();
            txtEnd.Text = DateTime.Now.ToString();
            // The drop-down takes its values from ClassID and its text from ClassName in
            // classBLL.ddlBind(0).
            CtrlHelper.BindCtrl("ClassID", "ClassName", classBLL.ddlBind(0), ddl_ClassID);
        }
        protected void btn_Show_Click(object sender, EventArgs e)
        {     
                JsHelper.PlasesWait(true, "");
                DataSet DsClassType = articleBLL.mdate_init();
                foreach (DataRow dr in DsClassType.Tables[0].Rows)
                {

                    FsoHelper.CreateFolder(dr[1].ToString());
                }
                DateTime t_Begin = Convert.ToDateTime(txtBegin.Text.Trim());
                DateTime t_End = Convert.ToDateTime(txtEnd.Text.Trim());
                // MinMax reuses the DsClassType variable. Each row's column 0 is the article ID
                // passed to MakeArticleFile, column 2 is printed as the progress label, and
                // columns 2 and 3 must convert to integers.
                DsClassType = articleBLL.MinMax(t_Begin,t_End);
                // i starts at 1 and rises only after a page is generated, so i - 1 is the count.
                // For example, with three rows and one skipped, i ends at 3 and the alert reports
                // 2.
                int i =1;
                    foreach (DataRow dr in DsClassType.Tables[0].Rows)
                    {
                        // Rows whose column 2 or 3 is negative are skipped and left out of the
                        // count.
                        if (Convert.ToInt32(dr[2]) < 0 || Convert.ToInt32(dr[3]) < 0) continue;
                        Response.Write("<font color='red'>" + i + "</font>." + dr[2].ToString() + "<br>");
                        Response.Flush(); 
                        bll_Html.MakeArticleFile(Convert.ToInt32(dr[0]));
                        i++;
                    }
            
                JsHelper.PlasesWait(false, "");
                DsClassType.Clear();
                JsHelper.Alert("成功生成" + (i - 1) + "个页面");

        }
        protected void btn_ShowAll_Click(object sender, EventArgs e)
        {
            JsHelper.PlasesWait(true, "");
            // Only articles with IsPass=1 are loaded, highest ID first. None are skipped, so the
            // alert count equals article.Length.
            SELVEVAN.Model.ArticleModel[] article = articleBLL.GetList("select * from Article where IsPass=1 order by ID desc,AddTime desc");
            DataSet DsClassType = articleBLL.mdate_init();
            foreach (DataRow dr in DsClassType.Tables[0].Rows)
            {
                FsoHelper.CreateFolder(dr[1].ToString());
            }
            for (int i = 0; i < article.Length; i++)
            {
                Response.Write("<font color='red'>" + (i + 1) + "</font>." + article[i].Title + "<br>");
                Response.Flush();
                bll_Html.MakeArticleFile(article[i].ID);
            }
            JsHelper.PlasesWait(false, "");
            DsClassType.Clear();
            JsHelper.Alert("成功生成" + article.Length + "个页面");
        }

        
        protected void btn_ClassAll_Click(object sender, EventArgs e)
        {
            JsHelper.PlasesWait(true, "");
            DataSet DsClassType = classBLL.GetList (0);
            int classNum=0;
            // As in btn_Show_Click, i starts at 1 and rises after each class, so the alert reports
            // i - 1.
            int i = 1;
            foreach (DataRow dr in DsClassType.Tables[0].Rows)
            {
                classNum = Convert.ToInt32(dr[0]);
                Response.Flush();
                Response.Write(" 第" + i + "个分类生成完毕 OK！" + "<br>"); 
                Response.Flush(); 
                bll_Html.MakeArticleClass(classNum);
                i++;
            }
            JsHelper.PlasesWait(false, "");
            JsHelper.Alert("成功生成" + (i-1) + "个栏目页面");
        }
        protected void btnParentClass_Click(object sender, EventArgs e)
        {
            JsHelper.PlasesWait(true, "");
            int classNum = 0;
            // Here i starts at 0 and rises at the top of each pass. The alert therefore uses i
            // directly: two rows give 2.
            int i = 0;
            DataSet DsClassType = classBLL.GetList (1);
            foreach (DataRow dr in DsClassType.Tables[0].Rows)
            {   
                i++;
                classNum = Convert.ToInt32(dr[0]);
                 Response.Flush();
                 Response.Write(" 第" + i + "个分类生成完毕 OK！" + "<br>"); 
                 Response.Flush(); 
                 bll_Html.MakeArticleClass(classNum);

            }
            JsHelper.PlasesWait(false, "");
            JsHelper.Alert("成功生成" + i + "个栏目页面");
        }
        protected void btn_Class_Click(object sender, EventArgs e)
        {
            JsHelper.PlasesWait(true, "");
 
            if (CtrlHelper.GetCtrlSelValue(ddl_ClassID).ToString() == null)
            {
                JsHelper.PlasesWait(false, "");
                JsHelper.Alert("请选择您要生成的栏目");

                return;
            }
            else
            {
                
                // A SelectedValue that is not an integer makes Convert.ToInt32 throw before any
                // page is generated.
                int classNum = Convert.ToInt32( ddl_ClassID.SelectedValue.ToString() );
 
                bll_Html.MakeArticleClass(classNum);

                JsHelper.PlasesWait(false, "");
                JsHelper.Alert("OK！"); 
                return;
            }  
        }

        protected void btnAnnounce_Click(object sender, EventArgs e)
        {
            JsHelper.PlasesWait(true, "");
            // Only announcements with isPass=1 are loaded. The progress line shows just the
            // number, with no title.
            AnnounceModel[] announce = announceBLL.GetList("select * from tb_Announce where isPass=1 order by ID desc,AddTime desc");
            for (int i = 0; i < announce.Length; i++)
            {
                Response.Flush();
                Response.Write("<font color='red'>" + (i + 1) + "</font>. ");
                Response.Flush(); 
                bll_Html.MakeAnnounceFile(announce[i].ID);
            }
            JsHelper.PlasesWait(false, "");
            JsHelper.Alert("OK！");  
            return;
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
