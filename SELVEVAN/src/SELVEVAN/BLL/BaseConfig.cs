using Evratia.Common;

namespace SELVEVAN.BLL
{
    /// <summary>
    /// 基本配置
    /// </summary>
    public class BaseConfig
    {
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_WebName = BaseGlobal.Setting().WebSite_WebName;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_WebTitle = BaseGlobal.Setting().WebSite_WebTitle;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_WebUrl = BaseGlobal.Setting().WebSite_WebUrl;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_WebLogo = BaseGlobal.Setting().WebSite_WebLogo;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_WebMaster = BaseGlobal.Setting().WebSite_WebMaster;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_WebMasterEmail = BaseGlobal.Setting().WebSite_WebMasterEmail;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_MailServer = BaseGlobal.Setting().WebSite_MailServer;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_MailUserName = BaseGlobal.Setting().WebSite_MailUserName;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_MailUserPass = BaseGlobal.Setting().WebSite_MailUserPass;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_ICP = BaseGlobal.Setting().WebSite_ICP;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_ICPUrl = BaseGlobal.Setting().WebSite_ICPUrl;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_MetaKeyWords = BaseGlobal.Setting().WebSite_MetaKeyWords;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_MetaDescription = BaseGlobal.Setting().WebSite_MetaDescription;
        /// <summary>
        /// 基本信息	
        /// </summary>
        public string xml_WebSite_AYSN = BaseGlobal.Setting().WebSite_AYSN;

        /// <summary>
        /// 后台设置
        /// </summary>
        public string xml_Admin_CookiesVar = BaseGlobal.Setting().Admin_CookiesVar;
        /// <summary>
        /// 后台设置
        /// </summary>
        public int xml_Admin_CookiesTime = BaseGlobal.Setting().Admin_CookiesTime;
        /// <summary>
        /// 后台设置
        /// </summary>
        public string xml_Admin_Theme = BaseGlobal.Setting().Admin_Theme;

        /// <summary>
        /// 文章中心
        /// </summary>
        public int xml_BBS_PageSize = BaseGlobal.Setting().BBS_PageSize;
        /// <summary>
        /// 文章中心
        /// </summary>
        public int xml_BBS_CheckTF = BaseGlobal.Setting().BBS_CheckTF;
        /// <summary>
        /// 文章中心
        /// </summary>
        public int xml_BBS_VerificTF = BaseGlobal.Setting().BBS_VerificTF;
        /// <summary>
        /// 文章中心
        /// </summary>
        public int xml_BBS_ContentLen = BaseGlobal.Setting().BBS_ContentLen;
        /// <summary>
        /// 文章中心
        /// </summary>
        public string xml_BBS_BadWords = BaseGlobal.Setting().BBS_BadWords;

        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_Install = BaseGlobal.Setting().Folder_Install;
        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_Template = BaseGlobal.Setting().Folder_Template;
        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_www = BaseGlobal.Setting().Folder_www;
        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_html = BaseGlobal.Setting().Folder_html;
        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_Announce = BaseGlobal.Setting().Folder_Announce;
        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_SkinName = BaseGlobal.Setting().Folder_SkinName;
        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_WebControls = BaseGlobal.Setting().Folder_WebControls;
        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_IndexFile = BaseGlobal.Setting().Folder_IndexFile;
        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_FileExt = BaseGlobal.Setting().Folder_FileExt;
        /// <summary>
        /// 模板与生成
        /// </summary>
        public string xml_Folder_IndexName = BaseGlobal.Setting().Folder_IndexName;

        /// <summary>
        /// Rss
        /// </summary>
        public int xml_RSS_TF = BaseGlobal.Setting().Rss_TF;
        /// <summary>
        /// Rss
        /// </summary>
        public string xml_RSS_Code = BaseGlobal.Setting().Rss_Code;
        /// <summary>
        /// Rss
        /// </summary>
        public int xml_RSS_ChannelNum = BaseGlobal.Setting().Rss_ChannelNum;
        /// <summary>
        /// Rss
        /// </summary>
        public int xml_RSS_DescriptNum = BaseGlobal.Setting().Rss_DescriptNum;
        /// <summary>
		/// 模板
        /// </summary>
		public string[] tpl_Array = BaseGlobal.Setting().tpl_Array;

        /// <summary>
        /// 模板
        /// </summary>
        public string tpl_Header = BaseGlobal.Setting().tpl_Header;
        /// <summary>
        /// 模板
        /// </summary>
        public string tpl_Footer = BaseGlobal.Setting().tpl_Footer;
        /// <summary>
        /// 模板
        /// </summary>
        public string tpl_Index = BaseGlobal.Setting().tpl_Index;
        /// <summary>
        /// 模板
        /// </summary>
        public string tpl_Announce = BaseGlobal.Setting().tpl_Announce;

        /// <summary>
        /// 通用上传
        /// </summary>
        public string xml_Upload_Folder = BaseGlobal.Setting().Upload_Folder;
        /// <summary>
        /// 通用上传
        /// </summary>
        public int xml_Upload_DefaultFileSize = BaseGlobal.Setting().Upload_DefaultFileSize;
        /// <summary>
        /// 通用上传
        /// </summary>
        public string xml_Upload_DefaultFileType = BaseGlobal.Setting().Upload_DefaultFileType;
        /// <summary>
        /// 通用上传
        /// </summary>
        public int xml_Upload_DefaultPicSize = BaseGlobal.Setting().Upload_DefaultPicSize;
        /// <summary>
        /// 通用上传
        /// </summary>
        public string xml_Upload_DefaultPicType = BaseGlobal.Setting().Upload_DefaultPicType;
        /// <summary>
        /// 通用上传
        /// </summary>
        public string xml_Upload_SmallType = BaseGlobal.Setting().Upload_SmallType;
        /// <summary>
        /// 通用上传
        /// </summary>
        public int xml_Upload_SmallW = BaseGlobal.Setting().Upload_SmallW;
        /// <summary>
        /// 通用上传
        /// </summary>
        public int xml_Upload_SmallH = BaseGlobal.Setting().Upload_SmallH;
        /// <summary>
        /// 通用上传
        /// </summary>
        public int xml_Upload_WaterType = BaseGlobal.Setting().Upload_WaterType;
        /// <summary>
        /// 通用上传
        /// </summary>
        public string xml_Upload_WaterPhoto = BaseGlobal.Setting().Upload_WaterPhoto;
        /// <summary>
        /// 通用上传
        /// </summary>
        public string xml_Upload_WaterText = BaseGlobal.Setting().Upload_WaterText;

        /// <summary>
        /// Every public field above is filled by its initializer, which calls BaseGlobal.Setting()
        /// once per field. Initializers run in the order they are written, before this constructor
        /// body. Each new BaseConfig therefore makes one settings call per field and keeps the
        /// values read at that moment. A settings change made later does not reach an instance that
        /// already exists, so create a new instance to see current values. If any getter throws,
        /// the exception comes out of the constructor and no instance is returned. The fields are
        /// public and not readonly, so a caller can overwrite them. Assigning an int or string
        /// field changes only that instance and leaves what Setting() returns unchanged. tpl_Array
        /// holds an array reference, so writing into its elements is not covered by that rule. When
        /// you add a setting, add one field with its getter call here. Keep the int or string type
        /// the getter returns, because the initializer must match the field type to compile.
        /// </summary>
        public BaseConfig()
        {
        }
    }
}
