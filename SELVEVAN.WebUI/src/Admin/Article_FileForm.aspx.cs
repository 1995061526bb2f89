/*
 * Handles an admin upload form. When Save is clicked, it passes the fu1 file control to
 * UploadHelper.UploadFile along with the upload folder plus "/file/", the default size limit and
 * the allowed file types. It then answers by writing script blocks into the response. On success,
 * the script calls the parent window's SetImgViewAfterUpload with the returned file name and
 * resets the form. On failure, it shows an alert built from the title, the path box and the result
 * fields, resets the form and ends the response.
 */
using System;
using System.Web;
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
    public partial class Article_FileForm : BaseAdmin
    {
        public Article_FileForm()
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin("文件管理");
            if (Page.IsPostBack)
            {
                // Page_Load runs before the click handler, so on every postback the path box is
                // overwritten with the upload folder, and the FilePath read in btnSave_ServerClick
                // is that folder rather than typed text.
                tbxSmallPic.Text = xml_Upload_Folder + "/file/";
            }
        }

        protected void btnSave_ServerClick(object sender, EventArgs e)
        {
            string title = tbxTitle.Text;
            string FilePath = this.tbxSmallPic.Text;
            //后台上传文件
            //文件保存目录路径相关于网站根目录
            string fileUrl = xml_Upload_Folder + "/file/";
            //上传，参数按顺序为：上传控件名，目录文件名，大小限制，允许类型
            //结果 Array(0) = "Success" Array(1) = FileName Array(2) = FilesUrl  Array(3) = Err;
            string[] jg = Evratia.Common.UploadHelper.UploadFile(fu1, fileUrl, xml_Upload_DefaultFileSize, xml_Upload_DefaultFileType, true, true);
            if (jg[0] == "Success")
            {
                Response.Write("<script>;</script>");
                Response.Write("<script language=javascript>parent.SetImgViewAfterUpload('" + jg[1] + "');</script>");
                Response.Write("<script>;</script>");
                Response.Write("<script language=javascript>document.Uploadform.reset();</script>");
                return;
            }

            string err = title + "，" + FilePath + "，" + jg[1] + "，" + jg[2] + "，" + jg[3];
            Response.Write("<script>;</script>");
            // JavaScriptStringEncode escapes quotes and line breaks in the message so they cannot
            // end the alert's string literal.
            Response.Write("<script>alert('上传失败：" + HttpUtility.JavaScriptStringEncode(err) + "');</script>");
            Response.Write("<script>;</script>");
            //必须清除，否则不起作用
            Response.Write("<script language=javascript>document.Uploadform.reset();</script>");
            Response.End();
        }
    }

}
