/*
 * Loads six XML settings files under /glb into the admin configuration form and writes the form
 * back into them. On the first request Page_Load fills three list controls through
 * CtrlHelper.BindCtrl. It then opens one file after another with a single XmlDocument and copies
 * the first matching element of each tag into its control. btnSave_Click walks the same files,
 * overwrites those elements from the controls and saves each file at once, then calls
 * BaseGlobal.LoadSiteMessage and answers with a script that reloads the main frame and shows a
 * tip. Both handlers report any other exception through JsHelper.Alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Evratia.Common;
using SELVEVAN.BLL;

namespace SELVEVAN.WebUI.Admin
{
    public partial class Config : BaseAdmin
    {
        /// <summary>
        /// Calls PageBegin on every request before anything else, and fills the form from disk only
        /// when the page is first shown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin();
            // IsPostBack is false only on the first request, so the files are read once; on a
            // postback such as the save button the controls keep the values the browser sent, and
            // btnSave_Click reads those, not the files.
            if (!IsPostBack)
            {
                string funcname, funcvalue;
                funcname = "站点配置";
                funcvalue = "C309572237C5,C5D1C6,";
                // Each list is bound before any XML is read, because the FindByValue lookups below
                // can only select items that already exist; binding after the lookups would leave
                // these lists without a matching selection. The two strings are passed to BindCtrl
                // as they are, and the items come from that call.
                CtrlHelper.BindCtrl(funcvalue, funcname, Folder_IndexFile);
                funcname = "站点配置";
                funcvalue = "C2020812405C5,C1BU,MY,";
                CtrlHelper.BindCtrl(funcvalue, funcname, Folder_FileExt);
                // Admin_Theme is filled here and selected from AdminSetting.xml further down.
                funcname = "网站配置"; funcvalue = "C1816410098C5,C5BU,";
                CtrlHelper.BindCtrl(funcvalue, funcname, Admin_Theme);
                // Everything from the first Load to the last control sits in one try: a missing
                // file, malformed XML or a missing tag stops loading at that point, leaves the
                // remaining controls at their markup defaults and shows the exception text in an
                // alert.
                try
                {
                    // One XmlDocument is reused for every file; each Load replaces its whole
                    // content, so root has to be taken from DocumentElement again after every
                    // Load, as the lines below do.
                    XmlDocument doc = new XmlDocument();
                    // With the resolver set to null the parser does not fetch external DTDs or
                    // entities referenced by the files.
                    doc.XmlResolver = null;
                    XmlElement root = null;
                    // The condition is always true, so the block always runs exactly as if the
                    // braces were absent; doc and root are declared outside it and stay in use
                    // after it.
                    if (1 == 1)     //XML节点配置   SiteSetting.xml
                    {
                        // The path starts with "/", so MapPath resolves it from the site root
                        // rather than from the Admin folder this page lives in.
                        doc.Load(HttpContext.Current.Server.MapPath("/glb/SiteSetting.xml"));
                        root = doc.DocumentElement;
                        // GetElementsByTagName searches all descendants and [0] takes the first
                        // match in document order; when the tag is absent the indexer yields null
                        // and reading InnerText throws, which the catch reports.
                        WebSite_WebName.Text = root.GetElementsByTagName("WebName")[0].InnerText;
                        WebSite_WebTitle.Text = root.GetElementsByTagName("WebTitle")[0].InnerText;
                        WebSite_WebUrl.Text = root.GetElementsByTagName("WebUrl")[0].InnerText;
                        WebSite_WebLogo.Text = root.GetElementsByTagName("WebLogo")[0].InnerText;
                        // TextBox controls expose Text while HtmlInputText, HtmlInputPassword and
                        // HtmlTextArea expose Value; the property used on each line follows the
                        // field's declared type at the end of the class.
                        WebSite_WebMaster.Value = root.GetElementsByTagName("WebMaster")[0].InnerText;
                        WebSite_WebMasterEmail.Value = root.GetElementsByTagName("WebMasterEmail")[0].InnerText;
                        WebSite_MailServer.Value = root.GetElementsByTagName("MailServer")[0].InnerText;
                        WebSite_MailUserName.Value = root.GetElementsByTagName("MailUserName")[0].InnerText;
                        // The stored mail password is put into the password input; on save an
                        // empty box leaves the stored value unchanged.
                        WebSite_MailUserPass.Value = root.GetElementsByTagName("MailUserPass")[0].InnerText;
                        WebSite_ICP.Text = root.GetElementsByTagName("ICP")[0].InnerText;
                        WebSite_ICPUrl.Text = root.GetElementsByTagName("ICPUrl")[0].InnerText;
                        WebSite_MetaKeyWords.Value = root.GetElementsByTagName("MetaKeyWords")[0].InnerText;
                        WebSite_MetaDescription.Value = root.GetElementsByTagName("MetaDescription")[0].InnerText;
                        // WebSite_AYSN is emptied on each first load and btnSave_Click does not
                        // write it to any file.
                        WebSite_AYSN.Value = "";
                        doc.Load(HttpContext.Current.Server.MapPath("/glb/AdminSetting.xml"));
                        root = doc.DocumentElement;
                        // CookiesVar and CookiesTime are copied as plain text; nothing in this
                        // page parses or checks them.
                        Admin_CookiesVar.Text = root.GetElementsByTagName("CookiesVar")[0].InnerText;
                        Admin_CookiesTime.Text = root.GetElementsByTagName("CookiesTime")[0].InnerText;
                        // FindByValue returns null when no item carries the stored value,
                        // IndexOf(null) returns -1, and SelectedIndex = -1 clears the selection; a
                        // DropDownList such as this one then reports its first item as selected.
                        Admin_Theme.SelectedIndex = Admin_Theme.Items.IndexOf(Admin_Theme.Items.FindByValue(root.GetElementsByTagName("Theme")[0].InnerText));
                        doc.Load(HttpContext.Current.Server.MapPath("/glb/BBSSetting.xml"));
                        root = doc.DocumentElement;
                        // PageSize and ContentLen are copied as text and saved back the same way;
                        // this page does not check that they hold numbers.
                        BBS_PageSize.Value = root.GetElementsByTagName("PageSize")[0].InnerText;
                        // The stored flag passes through StrHelper.ToNum and then
                        // Convert.ToBoolean, which maps a numeric zero to false and any other
                        // number to true, so the file must keep a value ToNum can read as a
                        // number.
                        BBS_CheckTF.Checked = Convert.ToBoolean(StrHelper.ToNum(root.GetElementsByTagName("CheckTF")[0].InnerText));
                        BBS_ContentLen.Value = root.GetElementsByTagName("ContentLen")[0].InnerText;
                        BBS_BadWords.Value = root.GetElementsByTagName("BadWords")[0].InnerText;
                        doc.Load(HttpContext.Current.Server.MapPath("/glb/FolderSetting.xml"));
                        root = doc.DocumentElement;
                        // Folder_Install is a TextBox, while the other folder paths are
                        // HtmlInputText controls, hence Text here and Value below.
                        Folder_Install.Text = root.GetElementsByTagName("InstallPath")[0].InnerText;
                        Folder_Template.Value = root.GetElementsByTagName("TemplatePath")[0].InnerText;
                        Folder_www.Value = root.GetElementsByTagName("WwwPath")[0].InnerText;
                        Folder_html.Value = root.GetElementsByTagName("HtmlPath")[0].InnerText;
                        Folder_Announce.Value = root.GetElementsByTagName("AnnouncePath")[0].InnerText;
                        Folder_WebControls.Value = root.GetElementsByTagName("WebControlsPath")[0].InnerText;
                        // Folder_IndexFile is a RadioButtonList and Folder_FileExt a DropDownList;
                        // both were bound at the top and are selected by stored value the same way
                        // as Admin_Theme.
                        Folder_IndexFile.SelectedIndex = Folder_IndexFile.Items.IndexOf(Folder_IndexFile.Items.FindByValue(root.GetElementsByTagName("IndexFile")[0].InnerText));
                        Folder_FileExt.SelectedIndex = Folder_FileExt.Items.IndexOf(Folder_FileExt.Items.FindByValue(root.GetElementsByTagName("FileExt")[0].InnerText));
                    }
                    // The RSS file is read outside the grouped block but with the same doc and
                    // inside the same try, so a failure here also stops the upload settings from
                    // loading.
                    doc.Load(HttpContext.Current.Server.MapPath("/glb/RssSetting.xml"));
                    root = doc.DocumentElement;
                    Rss_TF.Checked = Convert.ToBoolean(StrHelper.ToNum(root.GetElementsByTagName("TF")[0].InnerText));
                    // Rss_Code is not bound in this method; the lookup only finds items the list
                    // already holds, and with no match a RadioButtonList shows no option chosen.
                    Rss_Code.SelectedIndex = Rss_Code.Items.IndexOf(Rss_Code.Items.FindByValue(root.GetElementsByTagName("Code")[0].InnerText));
                    Rss_ChannelNum.Value = root.GetElementsByTagName("ChannelNum")[0].InnerText;
                    Rss_DescriptNum.Value = root.GetElementsByTagName("DescriptNum")[0].InnerText;

                    if (1 == 1)     //XML节点配置   UploadSetting.xml
                    {
                        // UploadSetting.xml is the last file read, so any earlier failure leaves
                        // all of these upload controls unfilled.
                        doc.Load(HttpContext.Current.Server.MapPath("/glb/UploadSetting.xml"));
                        root = doc.DocumentElement;
                        Upload_Folder.Text = root.GetElementsByTagName("UploadFolder")[0].InnerText;
                        Upload_DefaultFileSize.Text = root.GetElementsByTagName("DefaultFileSize")[0].InnerText;
                        Upload_DefaultFileType.Text = root.GetElementsByTagName("DefaultFileType")[0].InnerText;
                        txt_DefaultPicSize.Value = root.GetElementsByTagName("DefaultPicSize")[0].InnerText;
                        txt_DefaultPicType.Value = root.GetElementsByTagName("DefaultPicType")[0].InnerText;

                        // ddl_SmallType and ddl_WaterType are HtmlSelect controls, selected here
                        // through their Items like the server lists but read back on save through
                        // Value.
                        ddl_SmallType.SelectedIndex = ddl_SmallType.Items.IndexOf(ddl_SmallType.Items.FindByValue(root.GetElementsByTagName("SmallType")[0].InnerText));
                        txt_SmallW.Value = root.GetElementsByTagName("SmallW")[0].InnerText;
                        txt_SmallH.Value = root.GetElementsByTagName("SmallH")[0].InnerText;

                        ddl_WaterType.SelectedIndex = ddl_WaterType.Items.IndexOf(ddl_WaterType.Items.FindByValue(root.GetElementsByTagName("WaterType")[0].InnerText));
                        txt_WaterPhoto.Value = root.GetElementsByTagName("WaterPhoto")[0].InnerText;
                        txt_WaterText.Value = root.GetElementsByTagName("WaterText")[0].InnerText;
                    }
                }
                catch (Exception ex) { JsHelper.Alert(ex.Message); }
            }
        }

        /// <summary>
        /// Writes the six files in the order SiteSetting, AdminSetting, BBSSetting, FolderSetting,
        /// RssSetting, UploadSetting; each is loaded, has only the named elements overwritten, and
        /// is saved with everything else as it was loaded.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Every doc.Save writes at once, so an exception part way, for example a missing
            // PageSize tag in BBSSetting.xml, leaves SiteSetting.xml and AdminSetting.xml already
            // updated, the later files untouched, and only the alert shown.
            try
            {

                if (1 == 1)     //XML节点配置   SiteSetting.xml
                {
                    // A fresh XmlDocument with no resolver, as in Page_Load; it is scoped to this
                    // block, which is why the upload block declares its own doc and root.
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(HttpContext.Current.Server.MapPath("/glb/SiteSetting.xml"));
                    XmlElement root = doc.DocumentElement;

                    // Setting InnerText replaces the element's children with one text node, and
                    // saving escapes markup characters, so an entry such as a<b is stored as text,
                    // not as markup.
                    root.GetElementsByTagName("WebName")[0].InnerText = WebSite_WebName.Text;
                    root.GetElementsByTagName("WebTitle")[0].InnerText = WebSite_WebTitle.Text;
                    root.GetElementsByTagName("WebUrl")[0].InnerText = WebSite_WebUrl.Text;
                    root.GetElementsByTagName("WebLogo")[0].InnerText = WebSite_WebLogo.Text;
                    root.GetElementsByTagName("WebMaster")[0].InnerText = WebSite_WebMaster.Value;
                    root.GetElementsByTagName("WebMasterEmail")[0].InnerText = WebSite_WebMasterEmail.Value;
                    root.GetElementsByTagName("MailServer")[0].InnerText = WebSite_MailServer.Value;
                    root.GetElementsByTagName("MailUserName")[0].InnerText = WebSite_MailUserName.Value;
                    // Only a non-empty entry replaces the stored password; a blank box leaves the
                    // MailUserPass element exactly as loaded.
                    if (WebSite_MailUserPass.Value != "") root.GetElementsByTagName("MailUserPass")[0].InnerText = WebSite_MailUserPass.Value;
                    root.GetElementsByTagName("ICP")[0].InnerText = WebSite_ICP.Text;
                    root.GetElementsByTagName("ICPUrl")[0].InnerText = WebSite_ICPUrl.Text;
                    root.GetElementsByTagName("MetaKeyWords")[0].InnerText = WebSite_MetaKeyWords.Value;
                    root.GetElementsByTagName("MetaDescription")[0].InnerText = WebSite_MetaDescription.Value;
                    // The file goes back to the same mapped path it came from, and this must
                    // happen before the next Load replaces doc's content.
                    doc.Save(HttpContext.Current.Server.MapPath("/glb/SiteSetting.xml"));


                    doc.Load(HttpContext.Current.Server.MapPath("/glb/AdminSetting.xml"));
                    root = doc.DocumentElement;
                    root.GetElementsByTagName("CookiesVar")[0].InnerText = Admin_CookiesVar.Text;
                    root.GetElementsByTagName("CookiesTime")[0].InnerText = Admin_CookiesTime.Text;
                    // SelectedValue is the chosen item's value, the same value Page_Load looked up
                    // with FindByValue, so an unchanged form writes back what it read.
                    root.GetElementsByTagName("Theme")[0].InnerText = Admin_Theme.SelectedValue;
                    doc.Save(HttpContext.Current.Server.MapPath("/glb/AdminSetting.xml"));

                    doc.Load(HttpContext.Current.Server.MapPath("/glb/BBSSetting.xml"));
                    root = doc.DocumentElement;
                    root.GetElementsByTagName("PageSize")[0].InnerText = BBS_PageSize.Value;
                    // CtrlHelper.TF's result is stored through Convert.ToString, and Page_Load
                    // reads it back with StrHelper.ToNum, so the written form must stay readable
                    // by that method.
                    root.GetElementsByTagName("CheckTF")[0].InnerText = Convert.ToString(CtrlHelper.TF(BBS_CheckTF));
                    root.GetElementsByTagName("ContentLen")[0].InnerText = BBS_ContentLen.Value;
                    root.GetElementsByTagName("BadWords")[0].InnerText = BBS_BadWords.Value;
                    doc.Save(HttpContext.Current.Server.MapPath("/glb/BBSSetting.xml"));

                    doc.Load(HttpContext.Current.Server.MapPath("/glb/FolderSetting.xml"));
                    root = doc.DocumentElement;
                    root.GetElementsByTagName("InstallPath")[0].InnerText = Folder_Install.Text;
                    root.GetElementsByTagName("TemplatePath")[0].InnerText = Folder_Template.Value;
                    root.GetElementsByTagName("WwwPath")[0].InnerText = Folder_www.Value;
                    root.GetElementsByTagName("HtmlPath")[0].InnerText = Folder_html.Value;
                    root.GetElementsByTagName("AnnouncePath")[0].InnerText = Folder_Announce.Value;
                    root.GetElementsByTagName("WebControlsPath")[0].InnerText = Folder_WebControls.Value;
                    // For the RadioButtonList, SelectedValue is an empty string when no option is
                    // chosen, and that empty string is what gets stored.
                    root.GetElementsByTagName("IndexFile")[0].InnerText = Folder_IndexFile.SelectedValue;
                    root.GetElementsByTagName("FileExt")[0].InnerText = Folder_FileExt.SelectedValue;
                    doc.Save(HttpContext.Current.Server.MapPath("/glb/FolderSetting.xml"));

                    doc.Load(HttpContext.Current.Server.MapPath("/glb/RssSetting.xml"));
                    root = doc.DocumentElement;
                    root.GetElementsByTagName("TF")[0].InnerText = Convert.ToString(CtrlHelper.TF(Rss_TF));
                    root.GetElementsByTagName("Code")[0].InnerText = Rss_Code.SelectedValue;
                    root.GetElementsByTagName("ChannelNum")[0].InnerText = Rss_ChannelNum.Value;
                    root.GetElementsByTagName("DescriptNum")[0].InnerText = Rss_DescriptNum.Value;
                    doc.Save(HttpContext.Current.Server.MapPath("/glb/RssSetting.xml"));
                }

                // Always true like the other grouping condition; this block builds its own
                // XmlDocument because the one above is out of scope here.
                if (1 == 1)     //XML节点配置   UploadSetting.xml
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(HttpContext.Current.Server.MapPath("/glb/UploadSetting.xml"));
                    XmlElement root = doc.DocumentElement;
                    root.GetElementsByTagName("UploadFolder")[0].InnerText = Upload_Folder.Text;
                    root.GetElementsByTagName("DefaultFileSize")[0].InnerText = Upload_DefaultFileSize.Text;
                    root.GetElementsByTagName("DefaultFileType")[0].InnerText = Upload_DefaultFileType.Text;
                    root.GetElementsByTagName("DefaultPicSize")[0].InnerText = txt_DefaultPicSize.Value;
                    root.GetElementsByTagName("DefaultPicType")[0].InnerText = txt_DefaultPicType.Value;

                    // HtmlSelect.Value gives the selected option's value, mirroring the
                    // FindByValue lookup used when the page was filled.
                    root.GetElementsByTagName("SmallType")[0].InnerText = ddl_SmallType.Value;
                    root.GetElementsByTagName("SmallW")[0].InnerText = txt_SmallW.Value;
                    root.GetElementsByTagName("SmallH")[0].InnerText = txt_SmallH.Value;

                    root.GetElementsByTagName("WaterType")[0].InnerText = ddl_WaterType.Value;
                    root.GetElementsByTagName("WaterPhoto")[0].InnerText = txt_WaterPhoto.Value;

                    root.GetElementsByTagName("WaterText")[0].InnerText = txt_WaterText.Value;
                    doc.Save(HttpContext.Current.Server.MapPath("/glb/UploadSetting.xml"));
                }
                // Reached only when every save above succeeded, since any exception jumps to a
                // catch before this line.
                BaseGlobal.LoadSiteMessage();
                // The script reloads the document in the frame named main of the top window and
                // calls jBox.tip on the parent window, so it needs this page to be shown inside
                // such frames with jBox loaded in the parent.
                Response.Write("<script>top.frames['main'].document.location.reload();parent.jBox.tip('站点配置已经成功更新','success');</script>");
                // Response.End stops the page right after the script by raising
                // ThreadAbortException; the empty catch below swallows it so the general catch
                // does not turn it into an error alert.
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex) { JsHelper.Alert(ex.Message); }
        }

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// InitializeComponent runs before base.OnInit so anything it wires up is in place when the
        /// Init event fires; its body is empty, so the call has no effect.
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
        }

        #endregion

        /// <summary>
        /// ASP.NET assigns each server control in the markup to the protected field with the same
        /// ID; a control renamed in the markup without its field, or a field whose type differs
        /// from the markup control, breaks the Text and Value accesses in the handlers.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// btnSave 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSave;

        /// <summary>
        /// Button2 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button2;

        /// <summary>
        /// WebSite_WebName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox WebSite_WebName;

        /// <summary>
        /// WebSite_WebTitle 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox WebSite_WebTitle;

        /// <summary>
        /// WebSite_WebUrl 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox WebSite_WebUrl;

        /// <summary>
        /// WebSite_WebLogo 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox WebSite_WebLogo;

        /// <summary>
        /// WebSite_WebMaster 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText WebSite_WebMaster;

        /// <summary>
        /// WebSite_WebMasterEmail 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText WebSite_WebMasterEmail;

        /// <summary>
        /// WebSite_MailServer 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText WebSite_MailServer;

        /// <summary>
        /// WebSite_MailUserName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText WebSite_MailUserName;

        /// <summary>
        /// WebSite_MailUserPass 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword WebSite_MailUserPass;

        /// <summary>
        /// WebSite_ICP 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox WebSite_ICP;

        /// <summary>
        /// WebSite_ICPUrl 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox WebSite_ICPUrl;

        /// <summary>
        /// WebSite_MetaKeyWords 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTextArea WebSite_MetaKeyWords;

        /// <summary>
        /// WebSite_MetaDescription 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTextArea WebSite_MetaDescription;

        /// <summary>
        /// WebSite_AYSN 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText WebSite_AYSN;

        /// <summary>
        /// Admin_CookiesVar 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox Admin_CookiesVar;

        /// <summary>
        /// Admin_CookiesTime 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox Admin_CookiesTime;

        /// <summary>
        /// Admin_Theme 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList Admin_Theme;

        /// <summary>
        /// BBS_PageSize 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText BBS_PageSize;

        /// <summary>
        /// BBS_CheckTF 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox BBS_CheckTF;

        /// <summary>
        /// BBS_ContentLen 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText BBS_ContentLen;

        /// <summary>
        /// BBS_BadWords 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTextArea BBS_BadWords;

        /// <summary>
        /// Folder_Install 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox Folder_Install;

        /// <summary>
        /// Folder_Template 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText Folder_Template;

        /// <summary>
        /// Folder_www 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText Folder_www;

        /// <summary>
        /// Folder_html 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText Folder_html;

        /// <summary>
        /// Folder_Announce 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText Folder_Announce;

        /// <summary>
        /// Folder_WebControls 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText Folder_WebControls;

        /// <summary>
        /// Folder_IndexFile 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButtonList Folder_IndexFile;

        /// <summary>
        /// Folder_FileExt 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList Folder_FileExt;

        /// <summary>
        /// Rss_TF 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox Rss_TF;

        /// <summary>
        /// Rss_Code 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButtonList Rss_Code;

        /// <summary>
        /// Rss_ChannelNum 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText Rss_ChannelNum;

        /// <summary>
        /// Rss_DescriptNum 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText Rss_DescriptNum;

        /// <summary>
        /// Upload_Folder 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox Upload_Folder;

        /// <summary>
        /// Upload_DefaultFileSize 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox Upload_DefaultFileSize;

        /// <summary>
        /// Upload_DefaultFileType 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox Upload_DefaultFileType;

        /// <summary>
        /// txt_DefaultPicSize 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_DefaultPicSize;

        /// <summary>
        /// txt_DefaultPicType 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_DefaultPicType;

        /// <summary>
        /// ddl_SmallType 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddl_SmallType;

        /// <summary>
        /// txt_SmallW 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_SmallW;

        /// <summary>
        /// txt_SmallH 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_SmallH;

        /// <summary>
        /// ddl_WaterType 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddl_WaterType;

        /// <summary>
        /// txt_WaterPhoto 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_WaterPhoto;

        /// <summary>
        /// txt_WaterText 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_WaterText;
    }
}
