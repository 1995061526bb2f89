/*
 * Lists the files of a template folder in a repeater. On a first, non-postback request it can also
 * delete or rename one file in that folder before listing. Page_Load reads the folder and file
 * name from the request into CurrPath and FileName, runs any requested action, then calls InitData
 * to build and bind the listing. The delete and rename helpers read CurrPath for their return
 * address, so it must be set before they run. Both helpers vet paths with IsTemplatePath and
 * report outcomes through JsHelper.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Evratia.Common;
using SELVEVAN.BLL;

namespace SELVEVAN.WebUI.Admin
{
    public class Template_List : BaseAdmin
    {
        /// <summary>
        /// Folder path from the request, set on every load before any action or listing runs; del
        /// and FileReName append it to their return address as ?path=.
        /// </summary>
        public string CurrPath;
        public string FileName;
        protected System.Web.UI.HtmlControls.HtmlForm myForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hfSkin;
        protected System.Web.UI.WebControls.Repeater rp1;

        //显示,查询列表的方法,和单项删除
        private void Page_Load(object Sender,EventArgs E)
        {
             PageBegin();//页面检测
           CurrPath = StrHelper.GetStr(this, "path");
           FileName = StrHelper.GetStr(this, "fname");
           // Actions and the listing only run on the first request, not on postbacks.
           if(!this.Page.IsPostBack)
           {
                // Delete reads action straight from the query string, while rename below reads it
                // through StrHelper.GetStr.
                if (Request.QueryString["action"] == "delete")
                {
                    //删除记录
                    del(CurrPath + FileName);
                }
                // A separate if rather than else, so both actions are tested in turn; after either
                // one, the folder listing is still built.
                if (StrHelper.GetStr(this, "action") == "rename")
                {
                    // 1、获取原文件名称；2、获取新的名称；3、重命名；
                    FileReName(CurrPath + FileName, CurrPath + StrHelper.GetStr(this, "newname2"));
                }
                InitData(CurrPath);
           }
           
        }


        #region 添加修改专用方法

        #region 重命名
        /// <summary>
        /// 文件重命名
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        public void FileReName(string oldName, string newName)
        {
            try
            {
                // Checks run in order: the source must pass IsTemplatePath and exist on disk, the
                // target must pass IsTemplatePath with true, and the target must not already
                // exist, so a name clash is reported before File.Move is reached.
                if (!IsTemplatePath(oldName, false) || !System.IO.File.Exists(Server.MapPath(oldName)))
                {
                    JsHelper.Alert("抱歉,原文件不存在，请重试！");
                    return;
                }
                if (!IsTemplatePath(newName, true))
                {
                    JsHelper.Alert("抱歉,新文件名不是模板文件，请重试！");
                    return;
                }
                if (System.IO.File.Exists(Server.MapPath(newName)))
                {
                    JsHelper.Alert("抱歉,已经存在相同名称的文件，请重试！");
                    return;
                }
                System.IO.File.Move(Server.MapPath(oldName), Server.MapPath(newName));
                JsHelper.AlertUrl("文件重命名操作成功，页面将返回！", "?path=" + CurrPath);
            }
            catch (Exception ex)
            {
                // Any exception from MapPath or File.Move is reported with its message, using the
                // same ?path= return address as a success.
                JsHelper.AlertUrl("重命名文件[" + oldName + "]出现错误: " + ex.Message, "?path=" + CurrPath);
            }
        }
        #endregion

        #region 删除
        private void del(string filename)
        {
            try
            {
                //判断文件是否存在
                if (IsTemplatePath(filename, false) && System.IO.File.Exists(Server.MapPath(filename)))
                {
                    System.IO.File.Delete(Server.MapPath(filename));
                    JsHelper.AlertUrl("文件删除成功!", "?path=" + CurrPath);
                }
                else
                {
                    JsHelper.Alert("对不起,文件不存在,请重试!");
                }
            }
            catch (Exception E)
            {
                JsHelper.AlertUrl("抱歉删除文件[" + filename + "]失败，失败原因：" + E.Message, "?path=" + CurrPath);
            }
        }
        #endregion


       #endregion

        #region 列表专用方法
        /*************************列表API专用代码**********************/
        private void InitData(string CurrPath)
        {
            DataTable tb = new DataTable();
            DataRow rs;
            DataView myView;
            //创建列标题
            tb.Columns.Add("filename",Type.GetType("System.String"));
            tb.Columns.Add("path",Type.GetType("System.String"));//路径
            tb.Columns.Add("filesize",Type.GetType("System.String"));//文件大小
            tb.Columns.Add("lastwrite", Type.GetType("System.String"));//最后修改时间
            tb.Columns.Add("issys", Type.GetType("System.Boolean"));//系统文件
            //获取文件数组,调用FsoHelper类的SortFile方法取得排序后的文件数组
            FileInfo[] fs = FsoHelper.SortFile(CurrPath, "files");
            foreach (FileInfo fl in fs)
            {
                rs = tb.NewRow();
                rs["filename"] = fl.Name;
                rs["path"] = CurrPath;
                // Size in whole kilobytes by integer division: 1500 bytes gives 1, and files under
                // 1024 bytes show 0.
                rs["filesize"] = fl.Length / 1024;
                rs["lastwrite"] = fl.LastWriteTime;
                // Flag from a case-insensitive match of the file name against tpl_Array.
                rs["issys"] = IsSystem(fl.Name);
                tb.Rows.Add(rs);
            }
            myView = tb.DefaultView;//获取默认视图
            //筛选排序
            myView.Sort = "issys DESC,filename";
            //绑定数据
            CtrlHelper.BindCtrl(myView, rp1);
            
        }

        //根据是否为系统模板返回对应的图标
        public string IsSystem(bool TF)
        {
            // Maps the issys flag to one of two icon img tags.
            if (TF == true)
                return "<img src='images/sys_tagd.gif' alt='系统模板' />";
            return "<img src='images/sys_tage.gif' alt='非系统模板' />";
        }

        //用于绑定数据的判断特殊模板
        public bool IsSystem(string name)
        {
            // Compares lowercased names one by one and stops at the first match; an empty
            // tpl_Array yields false.
            bool Jude = false;
            for (int i = 0; i < tpl_Array.Length; i++)
            {
                if (name.ToLower() == tpl_Array[i].ToLower())
                {
                    Jude = true;
                    break;
                }
            }
            return Jude;
        }
        #endregion
        
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so designer wiring is in place before
            // the base class raises Init.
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
