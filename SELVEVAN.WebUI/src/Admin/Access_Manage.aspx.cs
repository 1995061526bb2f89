/*
 * Runs an admin page for a file-based Access database, where every path is a virtual path that
 * Server.MapPath turns into a physical one. Page_Load fills the text boxes from configuration on
 * the first request. Backup copies the database file into a folder, and restore copies a chosen
 * file over a target. Compacting goes through the JRO.JetEngine COM object into a temporary file
 * that then replaces the original, and CompactAccessDB can hand the result to DownFile to stream
 * it to the browser. Outcomes are reported through JsHelper.Alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SELVEVAN.BLL;
using Evratia.Common;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

namespace SELVEVAN.WebUI.Admin
{
    public partial class Access : BaseAdmin
    {
        /// <summary>
        /// Read from configuration each time a page instance is built; they serve only as the
        /// first-request defaults for the text boxes.
        /// </summary>
        public string ConnectionAccess = ConfigHelper.GetStr("ConnectionAccess");
       public string BKFolder = ConfigHelper.GetStr("BKFolder");
            public string BKName = ConfigHelper.GetStr("BKName");
        

        /// <summary>
        /// Copies the database file named in txtDB to the folder and file name typed into the
        /// backup boxes, overwriting a backup of the same name.
        /// </summary>
        public void btnBackup_ServerClick(object sender, EventArgs e)
        {
            //备份函数 只允许系统管理员操作
          
                string DB = txtDB.Value.ToString();
                // This local hides the BKFolder field, so the posted text-box value is used rather
                // than the configured default.
                string BKFolder = txtBKFolder.Value.ToString();
                //检测是否存在目录
                FsoHelper.CreateFolder(BKFolder);
                string BKName = txtBKName.Value.ToString();
                bool fileExists = System.IO.File.Exists(Server.MapPath(DB));

                // The body returns on its first pass, so this runs at most once: a missing source
                // file ends the handler before any copy is tried.
                while (fileExists == false)
                {
                    JsHelper.Alert("数据库不存在!备份失败!");
                    return;
                }
                try
                {
                    // With folder "Backup" and name "db.bak", the target is
                    // Server.MapPath("Backup/db.bak"); true lets File.Copy replace an existing
                    // file.
                    System.IO.File.Copy(Server.MapPath(DB), Server.MapPath(BKFolder + @"/" + BKName), true);
                    JsHelper.Alert("数据库备份成功!");
                }
                catch (System.IO.IOException ioe)
                {
                    // Only IOException is caught here, and the alert shows the full exception
                    // text, stack included; other exceptions propagate out of the handler.
                    JsHelper.Alert(ioe.ToString());
                }
           
        }
        /// <summary>
        /// Copies the file in txtRestorePath over the file in txtDestPath, overwriting it, so the
        /// live database is replaced by the chosen backup.
        /// </summary>
        public void btnRestore_ServerClick(object sender, EventArgs e)
        {
            //还原函数 只允许系统管理员操作
            string RP = txtRestorePath.Value.ToString();
            string DP = txtDestPath.Value.ToString();
            bool fileExists = System.IO.File.Exists(Server.MapPath(RP));

            if (fileExists)
            {
                try
                {
                    System.IO.File.Copy(Server.MapPath(RP), Server.MapPath(DP), true);
                    JsHelper.Alert("数据库还原成功！");
                }
                catch (System.IO.IOException ioe)
                {
                    JsHelper.Alert(ioe.ToString());
                }
            }
            else
            {
                JsHelper.Alert("还原数据库不存在,还原失败");
            }
        }
        /// <summary>
        /// PageBegin runs on every request before anything else.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin();
            // Defaults are set only on the first request, so values the user edited survive
            // postbacks.
            if (!Page.IsPostBack)
            {


                txtDB.Value = ConnectionAccess;
                txtBKFolder.Value = BKFolder;
                txtBKName.Value = BKName;
                //'压缩路径
                txtCompressPath.Value = BKFolder + "/" + BKName;
                //'还原数据库路径
                txtRestorePath.Value = BKFolder + "/" + BKName;
                //'还原目标数据库
                txtDestPath.Value = ConnectionAccess;

            }
        }
        /// <summary>
        /// Compacts the file in txtCompressPath and then streams it to the client; the success path
        /// shows no alert because the response carries the file.
        /// </summary>
        private void btnDown_Click(object sender, System.EventArgs e)
        {
            //压缩并下载
            string DB = txtCompressPath.Value.ToString();
            if (System.IO.File.Exists(Server.MapPath(DB)) == true)
            {
                try
                {
                    // CompactAccessDB catches every Exception itself and reports it with its own
                    // alert, so failures inside it surface there rather than in this catch.
                    CompactAccessDB(DB, true);
                }
                catch (Exception ex)
                {
                    JsHelper.Alert("压缩数据库失败！" + ex.Message);
                    return;
                }
                return;
            }
            else
            {
                JsHelper.Alert("您输入的数据库不存在！");
            }
           
        }
        private void btnCompress_Click(object sender, System.EventArgs e)
        {
            //压缩
            string DB = txtCompressPath.Value.ToString();
            if (System.IO.File.Exists(Server.MapPath(DB)) == true)
            {
                try
                {
                    CompactAccessDB(DB, false);
                    JsHelper.Alert("压缩数据库成功！");
                }
                catch (Exception ex)
                {
                    JsHelper.Alert("压缩数据库失败！" + ex.Message);
                    return;
                }
            }
            else
            {
                JsHelper.Alert("您输入的数据库不存在！");
                return;
            }
        }
        /// <summary>
        /// Streams a physical file to the current response in 10000-byte chunks as a binary
        /// attachment, stopping early if the client disconnects.
        /// </summary>
        public void DownFile(string filePath)
        {
            int bufferSize;
            long startPos;


            //文件对象，得到在服务器端所在的虚拟路径
            FileInfo fi = new FileInfo(filePath);
            Stream myStream = null;
            //设置缓冲字节流
            byte[] buffer = new Byte[10000];
            //获取文件名称，不带路径
            string fileName = Path.GetFileName(filePath);

            try
            {
                myStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                // Counts the bytes still to send; it starts at the full length and drops by each
                // chunk read.
                startPos = myStream.Length;
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                // The file name is URL-encoded as UTF-8 so non-ASCII names can travel in the
                // header.
                HttpContext.Current.Response.AddHeader("Content-Disposition", "filename=" + HttpUtility.UrlEncode(fileName, Encoding.UTF8));
                HttpContext.Current.Response.AddHeader("Content-Length", fi.Length.ToString());
                HttpContext.Current.Response.AddHeader("Content-Transfer-Encoding", "binary");

                #region 分段向客户端输出数据

                // A 25000-byte file is read as 10000, 10000 and 5000 bytes, leaving 15000, 5000
                // and then 0, which ends the loop.
                while (startPos > 0)
                {
                    //查看客户端是否还处于连接状态
                    if (HttpContext.Current.Response.IsClientConnected != true)
                    {
                        break;
                    }
                    bufferSize = myStream.Read(buffer, 0, 10000);
                    HttpContext.Current.Response.OutputStream.Write(buffer, 0, bufferSize);
                    // Flushing after each chunk sends it right away instead of buffering the whole
                    // file in the response.
                    HttpContext.Current.Response.Flush();
                    buffer = new Byte[10000];
                    startPos -= bufferSize;
                }
                #endregion
            }
            catch (Exception ex)
            {

                // The error text goes into the same response, after any chunks already sent.
                HttpContext.Current.Response.Write("下载失败:" + ex.Message);
            }
            finally
            {
                if (myStream != null)
                {
                    myStream.Close();
                }

            }
        }
        /// <summary>
        /// Compacts the database into a sibling temporary file, deletes the original, then moves
        /// the compacted copy into its place; when backup is true it also downloads the result.
        /// </summary>
        public void CompactAccessDB(string SourcePath, bool backup)
        {
            try
            {

                string strConnOld;
                string sourcePath = SourcePath;

                strConnOld = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Server.MapPath(sourcePath);
                string destPath = Server.MapPath(sourcePath);

                string tmp = Path.GetFileName(destPath);
                // For D:\site\data\db.mdb the temporary path becomes D:\site\data\tmpcp_db.mdb.
                string tmpPath = destPath.Replace(tmp, "tmpcp_" + tmp);
                object objJRO = null;
                // Late binding by ProgID needs JRO registered on the server, but no compile-time
                // reference.
                objJRO = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                object[] args = new object[2];
                args[0] = strConnOld;
                args[1] = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + tmpPath;
                // CompactDatabase takes the source connection string first and the destination
                // second, and writes the compacted copy to tmpPath.
                objJRO.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, objJRO, args);
                // The delete must come first, because File.Move fails if the destination already
                // exists.
                System.IO.File.Delete(destPath);
                System.IO.File.Move(tmpPath, destPath);
                // Releases the COM reference right away instead of waiting for garbage collection.
                Marshal.ReleaseComObject(objJRO);
                objJRO = null;
                if (backup == true)
                {
                    DownFile(destPath);
                }
            }
            catch (Exception ex)
            {
                JsHelper.Alert("压缩数据库ERR!" + ex.Message);
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches the handlers, including Page_Load, before base.OnInit, so
        /// they are in place before the Load event fires.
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            btnBackup.ServerClick += new System.EventHandler(this.btnBackup_ServerClick);
            this.btnCompress.ServerClick += new System.EventHandler(this.btnCompress_Click);
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            btnRestore.ServerClick += new System.EventHandler(this.btnRestore_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
