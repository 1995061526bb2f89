/*
 * Saves an admin-supplied image, taken either from an uploaded file or from a remote address, into
 * the configured upload folder through UploadHelper, then replies with an inline script. The
 * hidden checkfrom field picks the source, and the watermark checkbox picks whether the configured
 * watermark type or zero is passed. Both helpers return a string array: "Success" in the first
 * item, and a message or saved value in the second.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin
{
    public class UploadPicForm : BaseAdmin
    {
        protected HtmlInputHidden checkfrom;
        protected FileUpload fu1;
        protected TextBox tbxRemate;
        protected HtmlInputCheckBox chkWater;
        protected HtmlInputCheckBox chkThumbnail;
        protected HtmlButton btnSave;

        public UploadPicForm()
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
            if (this.Page.IsPostBack == false)
            {
                // A watermark type of zero is what the save calls pass when watermarking is off,
                // so on first load the box is unchecked and disabled.
                if (xml_Upload_WaterType == 0)
                {
                    chkWater.Checked = false;
                    chkWater.Disabled = true;
                }
            }
        }

        protected void btnSave_ServerClick(object sender, System.EventArgs e)
        {
            string _uploadDir;
            string[] res;

            _uploadDir = xml_Upload_Folder + "/";

            // Only the exact value "formSelect" uses the posted file; any other value, including
            // empty, takes the address typed in tbxRemate.
            if (checkfrom.Value != "formSelect")
            {
                if (chkWater.Checked == false)
                {
                    res = UploadHelper.SaveRemoteImg(tbxRemate.Text, _uploadDir, xml_Upload_DefaultPicSize, xml_Upload_DefaultPicType, chkThumbnail.Checked, xml_Upload_SmallW, xml_Upload_SmallH, xml_Upload_SmallType, 0, xml_Upload_WaterText, xml_Upload_WaterPhoto);
                }
                else
                {
                    res = UploadHelper.SaveRemoteImg(tbxRemate.Text, _uploadDir, xml_Upload_DefaultPicSize, xml_Upload_DefaultPicType, chkThumbnail.Checked, xml_Upload_SmallW, xml_Upload_SmallH, xml_Upload_SmallType, xml_Upload_WaterType, xml_Upload_WaterText, xml_Upload_WaterPhoto);
                }
            }
            else
            {
                if (chkWater.Checked == false)
                {
                    res = UploadHelper.UploadFile(fu1, _uploadDir, xml_Upload_DefaultPicSize, xml_Upload_DefaultPicType, chkThumbnail.Checked, xml_Upload_SmallW, xml_Upload_SmallH, xml_Upload_SmallType, 0, xml_Upload_WaterText, xml_Upload_WaterPhoto);
                }
                else
                {
                    res = UploadHelper.UploadFile(fu1, _uploadDir, xml_Upload_DefaultPicSize, xml_Upload_DefaultPicType, chkThumbnail.Checked, xml_Upload_SmallW, xml_Upload_SmallH, xml_Upload_SmallType, xml_Upload_WaterType, xml_Upload_WaterText, xml_Upload_WaterPhoto);
                }
            }

            Response.Write("<script language=\"JavaScript\">");
            if (res[0] != "Success")
            {
                Response.Write("alert('" + JsString(res[1]) + "');");
                Response.Write("");
                Response.Write("</script>");

                // Response.End stops the page here, so only the alert reaches the browser.
                Response.End();
            }
            else
            {
                // The value is appended to the parent window's photos_label field, so repeated
                // uploads accumulate there.
                Response.Write("parent.photos_label.value += '" + JsString(res[1]) + "';");
                Response.Write("alert('上传成功');");
                Response.Write("</script>");
            }
        }

        private static string JsString(string s)
        {
            if (s == null)
            {
                return "";
            }
            // Backslashes are escaped first so later-added ones are not doubled; angle brackets
            // become \x3c and \x3e so text like "</script>" cannot close the block. Example: it's
            // becomes it\'s.
            return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                .Replace("\r", "\\r").Replace("\n", "\\n")
                .Replace("<", "\\x3c").Replace(">", "\\x3e");
        }
    }
}
