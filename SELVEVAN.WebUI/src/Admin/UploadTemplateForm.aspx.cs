/*
 * Uploads template files from an admin page. Page_Load reads the "Dir" value into CurrPath on
 * every request, and on first load a non-empty directory unticks and disables the extract
 * checkbox. On save, an empty CurrPath sends a rar or zip package to the template folder with
 * replacing and extraction on; otherwise the file goes to CurrPath, with neither, only if
 * IsTemplatePath accepts that path. Each outcome writes scripts that re-enable the parent page's
 * buttons and show an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Evratia.Common;
namespace SELVEVAN.WebUI.Admin
{
    public class UploadTemplateForm : BaseAdmin
    {
        /// <summary>
        /// Set again on every request in Page_Load, which runs before the click handler, so the
        /// save handler always sees this request's Dir value.
        /// </summary>
        public string CurrPath;
        protected FileUpload fu1;
        protected HtmlInputCheckBox chkExtract;
        protected HtmlButton btnSave;

        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin();
            //上传至当前栏目的生成的模版目录 ~/a/,最终定位到模版路径~/selvevan_template/a/
            CurrPath = StrHelper.GetStr(this, "Dir");
            // Checkbox state is set only on the first load; postbacks keep whatever state was
            // posted.
            if (!this.Page.IsPostBack)
            {
                if (CurrPath != "") //如果不为空,则上传至指定的目录当中
                {
                    chkExtract.Checked = false;
                    chkExtract.Disabled = true; //不允许解压缩
                }
            }
        }


        protected void btnSave_ServerClick(object sender, EventArgs e)
        {
            //上传路径存放的目录
            string strPath= xml_Upload_Folder + "/selvevan_template/";
            string[] strReturn;
            if (CurrPath == "")
            {
                //上传文件 isCover:true允许替换同名文件,false不允许替换 isExtract是否解压,ture解压 false不
                strReturn = UploadHelper.UploadFile(fu1, strPath, xml_Upload_DefaultFileSize, "rar,zip", true, true); //允许上传.rar扩展名.上传的是模版包,必须允许解压缩
                // The first element is the status text; anything other than "Success" counts as
                // failure.
                if (strReturn[0] != "Success")
                {
                    // On failure both buttons are re-enabled so the user can retry, and the save
                    // button's title is left alone.
                    Response.Write("<script type='text/javascript'>parent.document.getElementById('btnSave').disabled=false</script>");
                    Response.Write("<script type='text/javascript'>parent.document.getElementById('btnCancel').disabled=false</script>");
                    Response.Write("<script type='text/javascript'>alert('上传失败')</script>");
                    return;
                }
                Response.Write("<script type='text/javascript'>window.parent.document.getElementById('btnSave').disabled=false</script>");
                // The second element of the upload result becomes the save button's tooltip.
                Response.Write("<script type='text/javascript'>window.parent.document.getElementById('btnSave').title='" + strReturn[1] + "'</script>");
                Response.Write("<script type='text/javascript'>window.parent.document.getElementById('btnCancel').disabled=false</script>");
                Response.Write("<script type='text/javascript'>alert('上传成功,如果与图片替换同名,请刷新!')</script>");
            }
            else
            { //可以不允许解压
                // If IsTemplatePath rejects CurrPath, a made-up {"Error", ""} result sends control
                // to the failure branch without any file being saved.
                strReturn = IsTemplatePath(CurrPath, false) ? UploadHelper.UploadFile(fu1, CurrPath, xml_Upload_DefaultFileSize, "rar,zip,htm,js,png,jpg,png,gif,css", false, false) : new string[] { "Error", "" };
                if (strReturn[0] != "Success")
                {
                      Response.Write("<script type='text/javascript'>parent.document.getElementById('btnSave').disabled=false</script>");
                      Response.Write("<script type='text/javascript'>parent.document.getElementById('btnCancel').disabled=false</script>");
                      Response.Write("<script type='text/javascript'>alert('上传失败')</script>");
                    return;
                }
                Response.Write("<script type='text/javascript'>window.parent.document.getElementById('btnSave').disabled=false</script>");
                Response.Write("<script type='text/javascript'>window.parent.document.getElementById('btnSave').title='" + strReturn[1] + "'</script>");
                Response.Write("<script type='text/javascript'>alert('上传成功,文件已保存至" + CurrPath + "')</script>");
                Response.Write("<script type='text/javascript'>window.parent.document.getElementById('btnCancel').disabled=false</script>");
            }
        }
    }
}
