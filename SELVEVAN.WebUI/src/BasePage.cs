/*
 * Gives every page that derives from it ready access to site-wide settings. As each page object is
 * built, every field initializer calls SELVEVAN.BLL.BaseGlobal.Setting() and stores one property
 * of the result in a public field. The field name is the property name with an xml_ or tpl_
 * prefix. The fields are grouped by the settings they mirror: site identity and mail, admin
 * cookies and theme, BBS, folders, RSS, templates and uploads. Because they are public instance
 * fields, derived pages and their markup read them directly, and no method has to be called first.
 */
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Wuqi.Webdiyer;
using Evratia.Common;
using SELVEVAN.Model;
using SELVEVAN.BLL;

namespace SELVEVAN.WebUI
{
    /// <summary>
    /// In C#, instance field initializers run before the Page base constructor. All values are
    /// therefore in place before any lifecycle event such as Init or Load. If Setting() throws,
    /// constructing the page fails.
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        /// <summary>
        /// Each initializer calls Setting() on its own, and no result is kept in a local. Building
        /// one page therefore makes one Setting() call for every field declared below.
        /// </summary>
        public string xml_WebSite_WebName = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_WebName;
        public string xml_WebSite_WebTitle = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_WebTitle;
        public string xml_WebSite_WebUrl = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_WebUrl;
        public string xml_WebSite_WebLogo = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_WebLogo;
        public string xml_WebSite_WebMaster = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_WebMaster;
        public string xml_WebSite_WebMasterEmail = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_WebMasterEmail;
        public string xml_WebSite_MailServer = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_MailServer;
        public string xml_WebSite_MailUserName = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_MailUserName;
        public string xml_WebSite_MailUserPass = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_MailUserPass;
        public string xml_WebSite_ICP = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_ICP;
        public string xml_WebSite_ICPUrl = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_ICPUrl;
        public string xml_WebSite_MetaKeyWords = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_MetaKeyWords;
        public string xml_WebSite_MetaDescription = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_MetaDescription;
        public string xml_WebSite_AYSN = SELVEVAN.BLL.BaseGlobal.Setting().WebSite_AYSN;

        /// <summary>
        /// The int cookie time is passed through as stored and carries no unit in this class. Code
        /// that uses it must apply the unit BaseGlobal's settings define.
        /// </summary>
        public string xml_Admin_CookiesVar = SELVEVAN.BLL.BaseGlobal.Setting().Admin_CookiesVar;
        public int xml_Admin_CookiesTime = SELVEVAN.BLL.BaseGlobal.Setting().Admin_CookiesTime;
        public string xml_Admin_Theme = SELVEVAN.BLL.BaseGlobal.Setting().Admin_Theme;

        /// <summary>
        /// The BBS values, including the ones ending in TF, are plain ints with no range check
        /// here. A zero or negative page size reaches derived pages unchanged.
        /// </summary>
        public int xml_BBS_PageSize = SELVEVAN.BLL.BaseGlobal.Setting().BBS_PageSize;
        public int xml_BBS_CheckTF = SELVEVAN.BLL.BaseGlobal.Setting().BBS_CheckTF;
        public int xml_BBS_VerificTF = SELVEVAN.BLL.BaseGlobal.Setting().BBS_VerificTF;
        public int xml_BBS_ContentLen = SELVEVAN.BLL.BaseGlobal.Setting().BBS_ContentLen;
        public string xml_BBS_BadWords = SELVEVAN.BLL.BaseGlobal.Setting().BBS_BadWords;

        public string xml_Folder_Install = SELVEVAN.BLL.BaseGlobal.Setting().Folder_Install;
        public string xml_Folder_Template = SELVEVAN.BLL.BaseGlobal.Setting().Folder_Template;
        public string xml_Folder_www = SELVEVAN.BLL.BaseGlobal.Setting().Folder_www;
        public string xml_Folder_html = SELVEVAN.BLL.BaseGlobal.Setting().Folder_html;
        public string xml_Folder_Announce = SELVEVAN.BLL.BaseGlobal.Setting().Folder_Announce;
        public string xml_Folder_SkinName = SELVEVAN.BLL.BaseGlobal.Setting().Folder_SkinName;
        public string xml_Folder_WebControls = SELVEVAN.BLL.BaseGlobal.Setting().Folder_WebControls;
        public string xml_Folder_IndexFile = SELVEVAN.BLL.BaseGlobal.Setting().Folder_IndexFile;
        public string xml_Folder_FileExt = SELVEVAN.BLL.BaseGlobal.Setting().Folder_FileExt;
        public string xml_Folder_IndexName = SELVEVAN.BLL.BaseGlobal.Setting().Folder_IndexName;

        /// <summary>
        /// These fields are spelled xml_RSS_ while the properties they read are spelled Rss_.
        /// Search for both spellings when renaming.
        /// </summary>
        public int xml_RSS_TF = SELVEVAN.BLL.BaseGlobal.Setting().Rss_TF;
        public string xml_RSS_Code = SELVEVAN.BLL.BaseGlobal.Setting().Rss_Code;
        public int xml_RSS_ChannelNum = SELVEVAN.BLL.BaseGlobal.Setting().Rss_ChannelNum;
        public int xml_RSS_DescriptNum = SELVEVAN.BLL.BaseGlobal.Setting().Rss_DescriptNum;

        
        /// <summary>
        /// tpl_Array is the only array field. It holds whatever array Setting() returns for that
        /// property.
        /// </summary>
        public string[] tpl_Array = SELVEVAN.BLL.BaseGlobal.Setting().tpl_Array;
        public string tpl_Header = SELVEVAN.BLL.BaseGlobal.Setting().tpl_Header;
        public string tpl_Footer = SELVEVAN.BLL.BaseGlobal.Setting().tpl_Footer;
        public string tpl_Index = SELVEVAN.BLL.BaseGlobal.Setting().tpl_Index;
        public string tpl_Announce = SELVEVAN.BLL.BaseGlobal.Setting().tpl_Announce;
    
        /// <summary>
        /// The upload sizes and the thumbnail width and height are ints taken without validation.
        /// The file type strings are stored as given and are not split or parsed here.
        /// </summary>
        public string xml_Upload_Folder = SELVEVAN.BLL.BaseGlobal.Setting().Upload_Folder;
        public int xml_Upload_DefaultFileSize = SELVEVAN.BLL.BaseGlobal.Setting().Upload_DefaultFileSize;
        public string xml_Upload_DefaultFileType = SELVEVAN.BLL.BaseGlobal.Setting().Upload_DefaultFileType;
        public int xml_Upload_DefaultPicSize = SELVEVAN.BLL.BaseGlobal.Setting().Upload_DefaultPicSize;
        public string xml_Upload_DefaultPicType = SELVEVAN.BLL.BaseGlobal.Setting().Upload_DefaultPicType;
        public string xml_Upload_SmallType = SELVEVAN.BLL.BaseGlobal.Setting().Upload_SmallType;
        public int xml_Upload_SmallW = SELVEVAN.BLL.BaseGlobal.Setting().Upload_SmallW;
        public int xml_Upload_SmallH = SELVEVAN.BLL.BaseGlobal.Setting().Upload_SmallH;
        public int xml_Upload_WaterType = SELVEVAN.BLL.BaseGlobal.Setting().Upload_WaterType;
        public string xml_Upload_WaterPhoto = SELVEVAN.BLL.BaseGlobal.Setting().Upload_WaterPhoto;
        public string xml_Upload_WaterText = SELVEVAN.BLL.BaseGlobal.Setting().Upload_WaterText;

    }
}
