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
using System.IO;
using System.Data.SqlClient;
using SELVEVAN.Model.Accounts;
using SELVEVAN.BLL.Accounts;
using System.Data.Sql;

namespace SELVEVAN.WebUI
{
    public partial class DownFile : BasePage
    {
        private SELVEVAN.BLL.UpfileBLL upfileBll = new SELVEVAN.BLL.UpfileBLL();

        protected void Page_Load(object sender, EventArgs e)
        {
            int id = StrHelper.GetNum(this, "ID");
            SELVEVAN.Model.UpfileModel upfilemodel = upfileBll.GetModel(id);
            // An unknown ID gets a script alert that steps back in the browser history, and the
            // response ends.
            if (upfilemodel == null)
            {
                Response.Write("<Script language=javascript>alert('资料编号不正确！');history.go(-1);</Script>");
                Response.End();
                return;
            }
            // Runs before the file is checked, so it is called even when the file turns out to be
            // missing.
            upfileBll.DownNum(id);
            string filename = upfilemodel.Filename;
            if (filename.StartsWith(xml_Upload_Folder))
            {
                // Names under the upload folder are mapped to disk paths; any other name is
                // treated as a URL.
                this.ToDownFile(Server.MapPath(filename));
            }
            else
            {
                Response.Redirect(filename);
                Response.End();
            }
        }

        public void ToDownFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                Response.Write("<Script language=javascript>alert('该文件不存在！');history.go(-1);</Script>");
                Response.End();
            }
            else
            {
                string fileName = Path.GetFileName(filePath);
                FileInfo fileInfo = new FileInfo(filePath);
                Stream stream = null;
                byte[] buffer = new byte[10000];
                try
                {
                    stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    long dataToRead = stream.Length;

                    System.Web.HttpContext.Current.Response.ContentType = "application/octet-stream";
                    // The name is URL-encoded as UTF-8 so that non-ASCII file names survive in the
                    // header.
                    System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + System.Web.HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8));
                    System.Web.HttpContext.Current.Response.AddHeader("Content-Length", fileInfo.Length.ToString());
                    System.Web.HttpContext.Current.Response.AddHeader("Connection", "Keep-Alive");
                    // Each pass subtracts the bytes actually read, e.g. a 25000-byte file goes out
                    // as 10000, 10000 and 5000.
                    while (dataToRead > 0)
                    {
                        if (System.Web.HttpContext.Current.Response.IsClientConnected)
                        {
                            int length = stream.Read(buffer, 0, 10000);
                            System.Web.HttpContext.Current.Response.OutputStream.Write(buffer, 0, length);
                            // Flushing each chunk sends it at once instead of buffering the whole
                            // file in memory.
                            System.Web.HttpContext.Current.Response.Flush();
                            buffer = new byte[10000];
                            dataToRead = dataToRead - length;
                        }
                        else
                        {
                            // Setting a negative value ends the loop when the client has gone.
                            dataToRead = -1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error text is written into the same response, after any bytes already
                    // sent.
                    System.Web.HttpContext.Current.Response.Write("Error:" + ex.Message);
                }
                finally
                {
                    if (stream != null)
                    {
                        // Closing in finally releases the file handle on every exit path from the
                        // try block.
                        stream.Close();
                    }
                }
            }
        }
    }
}
