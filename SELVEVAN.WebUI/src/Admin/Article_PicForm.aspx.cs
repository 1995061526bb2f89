/*
 * Runs the picture dialog: it stores an image either fetched from a remote address or uploaded
 * through fu1. It can apply a watermark and make a thumbnail. It then writes a script that hands
 * the result to the parent page and closes the dialog. Page_Load disables the watermark option
 * when the configured watermark type is 0. btnSave_ServerClick picks one of four upload calls and
 * formats UploadHelper's result array for the parent, escaping every value with JsEncode.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Evratia.Common;
using SELVEVAN.Model;
using SELVEVAN.BLL;

namespace SELVEVAN.WebUI.Admin
{
    public class Article_PicForm : BaseAdmin
    {
        protected HtmlForm UploadPicForm;
        protected HtmlInputHidden checkfrom;
        protected TextBox tbxTitle;
        protected FileUpload fu1;
        protected TextBox tbxRemate;
        protected HtmlInputCheckBox chkWater;
        protected HtmlInputCheckBox chkThumbnail;
        protected HtmlButton btnSave;

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
            if (!Page.IsPostBack)
            {
                // A configured watermark type of 0 leaves the checkbox unchecked and disabled. The
                // save handler sends type 0 whenever the box is unchecked.
                if (xml_Upload_WaterType == 0)
                {
                    chkWater.Checked = false;
                    chkWater.Disabled = true;
                }
            }
        }
        private static string JsEncode(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
            foreach (char c in s)
            {
                if (c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c < 0x20 || c == '\u2028' || c == '\u2029')
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
        protected void btnSave_ServerClick(object sender, EventArgs e)
        {
            string Title = tbxTitle.Text;
            string filename = xml_Upload_Folder + "/";
            string tempfilename = xml_Upload_Folder + "/temp/";
            string[] res;
            // A checkfrom value of "2" selects the uploaded file in fu1. Any other value fetches
            // the image from the address typed in tbxRemate.
            if (checkfrom.Value != "2")
            {
                if (chkWater.Checked)
                {
                    res = UploadHelper.SaveRemoteImg(tbxRemate.Text, filename, xml_Upload_DefaultPicSize, xml_Upload_DefaultPicType, chkThumbnail.Checked, xml_Upload_SmallW, xml_Upload_SmallH, xml_Upload_SmallType, xml_Upload_WaterType, xml_Upload_WaterText, xml_Upload_WaterPhoto);
                }
                else
                {
                    // Passing 0 in place of the configured watermark type leaves the image without
                    // a watermark.
                    res = UploadHelper.SaveRemoteImg(tbxRemate.Text, filename, xml_Upload_DefaultPicSize, xml_Upload_DefaultPicType, chkThumbnail.Checked, xml_Upload_SmallW, xml_Upload_SmallH, xml_Upload_SmallType, 0, xml_Upload_WaterText, xml_Upload_WaterPhoto);
                }
            }
            else
            {
                if (chkWater.Checked)
                {
                    res = UploadHelper.UploadFile(fu1, filename, xml_Upload_DefaultPicSize, xml_Upload_DefaultPicType, chkThumbnail.Checked, xml_Upload_SmallW, xml_Upload_SmallH, xml_Upload_SmallType, xml_Upload_WaterType, xml_Upload_WaterText, xml_Upload_WaterPhoto);
                }
                else
                {
                    res = UploadHelper.UploadFile(fu1, filename, xml_Upload_DefaultPicSize, xml_Upload_DefaultPicType, chkThumbnail.Checked, xml_Upload_SmallW, xml_Upload_SmallH, xml_Upload_SmallType, 0, xml_Upload_WaterText, xml_Upload_WaterPhoto);
                }
            }
            // On success, res[1] to res[3] are passed along. On failure, res[1] carries the
            // message that is shown.
            if (res[0] == "Success")
            {
                if (chkThumbnail.Checked)
                {
                    // The parent receives title|path|res[1]|res[2]|res[3]. The path is res[5] when
                    // a thumbnail was made, and the temp folder otherwise.
                    string Pic = Title + "|" + res[5] + "|" + res[1] + "|" + res[2] + "|" + res[3];
                    Response.Write("<script>");
                    Response.Write("parent.LoadPic('" + JsEncode(Pic) + "');");
                    Response.Write("$.close();");
                    Response.Write("</script>");
                    Response.End();
                    return;
                }
                else
                {
                    string Pic = Title + "|" + tempfilename + "|" + res[1] + "|" + res[2] + "|" + res[3];
                    Response.Write("<script>");
                    Response.Write("parent.LoadPic('" + JsEncode(Pic) + "');");
                    Response.Write("$.close();");
                    Response.Write("</script>");
                    Response.End();
                    return;
                }
            }
            else
            {
                Response.Write("<script>");
                Response.Write("alert('" + JsEncode(res[1]) + "');");
                Response.Write("$.close();");
                Response.Write("</script>");
                // Unlike the success branches, the response is not ended here, so the page's
                // normal output follows the alert script.
                return;
            }
        }
    }
}
