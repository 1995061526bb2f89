/*
 * Guestbook posting page. On first load it fills the master page's header and breadcrumb literals
 * and binds the face and picture lists from image files on disk. On submit it checks the typed
 * code against a code held in an encrypted cookie, then checks the required fields, a length limit
 * and a bad-word list. If all checks pass, it stores one BBSModel through BBSBLL. A failed check
 * shows every collected message in one alert and stores nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;

namespace SELVEVAN.WebUI
{
    public class BBS_Write : BasePage
    {
        protected TextBox tbx_Title;
        protected CheckBox chkIsHidden;
        protected TextBox tbx_NickName;
        protected TextBox tbx_Email;
        protected TextBox tbx_Homepage;
        protected TextBox tbx_QQ;
        protected RadioButtonList rbl_Face;
        protected HtmlSelect rbl_Pic;
        protected HtmlInputHidden pic;
        protected TextBox tbx_Msg;
        protected TextBox tbxPasscode;
        protected HtmlInputSubmit btn_BBS_Write;
        protected HtmlInputReset Submit2;

        private BBSModel modTool = new BBSModel();
        private BBSBLL xbllTools = new BBSBLL();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //头部  菜单选中
                ((Literal)Master.FindControl("HeadLiteral")).Text = "<script type=\"text/javascript\">chkshow2('" + xml_WebSite_WebTitle + "')</script>";
                //网站地图/导航信息
                ((Literal)Master.FindControl("ltrPosition")).Text = "<a href=\"../" + xml_Folder_Install + "\">首页</a>&nbsp;-&nbsp;<a href=\"BBS.aspx\">" + xml_WebSite_WebTitle + "</a>&nbsp;-&nbsp;发表留言";

                //QQ表情 循环绑定
                var di = new DirectoryInfo(Server.MapPath(AEnum.BBS.BBS_Face.ToString()));
                // Each .gif file in the face folder becomes one radio item, and index 0 is
                // selected as the default.
                rbl_Face.DataSource = di.GetFiles("*.gif");
                rbl_Face.DataBind();
                rbl_Face.SelectedIndex = 0;
                //用户图像 循环绑定
                di = new DirectoryInfo(Server.MapPath(AEnum.BBS.BBS_Pic.ToString()));
                // This list takes every file in its folder, whatever the extension; on submit the
                // picture is read from the hidden pic field, not from this select.
                rbl_Pic.DataSource = di.GetFiles("*.*");
                rbl_Pic.DataBind();
                rbl_Pic.SelectedIndex = 0;
            }
        }

        protected void btn_BBS_Write_ServerClick(object sender, EventArgs e)
        {
            String BBScode = StrHelper.BadChar(tbxPasscode.Text);

            //数据过滤
            String Title = StrHelper.BadChar(tbx_Title.Text);
            String NickName = StrHelper.BadChar(tbx_NickName.Text);
            String Email = StrHelper.BadChar(tbx_Email.Text);
            String Homepage = StrHelper.BadChar(tbx_Homepage.Text);
            int QQ = StrHelper.ToNum(tbx_QQ.Text);//数据过滤
            String Msg = StrHelper.BadChar(tbx_Msg.Text);
            // Path.GetFileNameWithoutExtension drops any folder and the extension, and then s_ is
            // removed, so a value ending in s_12.gif gives 12.
            int _QQ_Face = StrHelper.ToNum(Path.GetFileNameWithoutExtension(rbl_Face.SelectedItem.Value).Replace("s_", ""));
            int Pic = StrHelper.ToNum(Path.GetFileNameWithoutExtension(pic.Value));

            String Message = "";
            if (ValidateHelper.IsBlank(BBScode))
            {
                Message += "\\n※ 验证码不能为空!";
            }
            // A missing CheckCode cookie counts as a wrong code. Otherwise the typed code must
            // equal the decrypted cookie value exactly, with case included.
            if (Request.Cookies["CheckCode"] == null || BBScode != EncryptHelper.Decrypt(Request.Cookies["CheckCode"].Value.ToString()))
            {
                Message += "\\n※ 验证码错误,请重输!";
            }
            if (ValidateHelper.IsBlank(NickName))
            {
                Message += "\\n※ 请输入昵称";
            }
            if (ValidateHelper.IsBlank(Email))
            {
                Message += "\\n※ 请输入电子邮箱";
            }
            if (ValidateHelper.IsBlank(Msg))
            {
                Message += "\\n※ 请输入留言内容";
            }
            if (StrHelper.Length(Msg) > xml_BBS_ContentLen)
            {
                Message += "\\n※ 留言内容已超过最大值" + xml_BBS_ContentLen + "，请精简下您的留言内容";
            }
            // The bad-word setting is a |-separated list. Empty entries are skipped, and matching
            // is a case-insensitive substring test on Msg, so each matched word adds the same
            // message once more.
            string[] BadWords = xml_BBS_BadWords.Split('|');
            for (int i = 0; i <= BadWords.Length - 1; i++)
            {
                if (BadWords[i] != "" && Msg.ToLower().IndexOf(BadWords[i].ToLower()) >= 0)
                {
                    Message += "\\n※ 你要加入的内容里面含有不被允许的字符!";
                }
            }
            if (!ValidateHelper.IsBlank(Message))
            {
                JsHelper.Alert(Message);
                return;
            }
            // This line is reached only when every check passed. An Expires in the past makes the
            // browser drop CheckCode, so a later post without a new code fails the cookie check
            // above.
            Response.Cookies["CheckCode"].Expires = DateTime.Now.AddDays(-1);

            modTool = new BBSModel();
            modTool.Title = Title;
            modTool.NickName = NickName;
            modTool.Email = Email;
            modTool.Homepage = Homepage;
            modTool.QQ = QQ.ToString();
            modTool.Msg = Msg;
            modTool.Face = _QQ_Face;
            modTool.Pic = Pic;
            modTool.IP = StrHelper.IP(this);
            // DateTime.ToString() writes the general format, which has no fractions of a second,
            // so the stored time is cut to whole seconds.
            modTool.AddTime = Convert.ToDateTime(DateTime.Now.ToString());
            modTool.IsReply = 0;
            modTool.Reply = "";
            modTool.ReplyTime = Convert.ToDateTime(DateTime.Now.ToString());
            modTool.IsHidden = CtrlHelper.TF(chkIsHidden);
            // When xml_BBS_CheckTF is 1, the entry is stored with IsPass 0 and the user is told to
            // wait for review; any other value stores it with IsPass 1.
            if (xml_BBS_CheckTF == 1)
            {
                modTool.IsPass = 0;
                xbllTools.Insert(modTool);
                JsHelper.AlertUrl("留言成功，请等待管理员审核", "BBS.aspx");
            }
            else
            {
                modTool.IsPass = 1;
                xbllTools.Insert(modTool);
                JsHelper.AlertUrl("留言成功", "BBS.aspx");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            btn_BBS_Write.ServerClick += new EventHandler(btn_BBS_Write_ServerClick);
        }
    }
}
