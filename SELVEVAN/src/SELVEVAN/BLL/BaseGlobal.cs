/*
 * Loads site-wide settings from seven XML files under /glb into one object, which is kept in
 * ASP.NET application state and shared across requests. Setting returns the cached instance and
 * builds it through LoadSiteMessage when the key is empty. LoadSiteMessage constructs a new
 * object, whose private constructor runs LoadSiteSetting, then stores it under the key
 * "BaseGlobal". LoadSiteSetting reads the files in a fixed order because several paths are built
 * by joining values from FolderSetting.xml. Every value is exposed through a read-only property,
 * so settings change only when LoadSiteMessage stores a fresh instance.
 */
using System;
using System.Web;
using System.Xml;

namespace SELVEVAN.BLL
{
    /// <summary>
    /// The constructor is private, so code outside the class reaches these values through the
    /// instance returned by Setting.
    /// </summary>
    public class BaseGlobal
    { 
        /// <summary>
        /// Site identity, mail and meta values from SiteSetting.xml, each copied verbatim from the
        /// first element with the matching tag name.
        /// </summary>
        string _WebSite_WebName;
        string _WebSite_WebTitle;
        string _WebSite_WebUrl;
        string _WebSite_WebLogo;
        string _WebSite_WebMaster;
        string _WebSite_WebMasterEmail;
        string _WebSite_MailServer;
        string _WebSite_MailUserName;
        string _WebSite_MailUserPass;
        string _WebSite_ICP;
        string _WebSite_ICPUrl;
        string _WebSite_MetaKeyWords;
        string _WebSite_MetaDescription;
        string _WebSite_AYSN;
        /// <summary>
        /// Values from AdminSetting.xml; the cookie time is parsed to an int while loading.
        /// </summary>
        string _Admin_CookiesVar;
        int _Admin_CookiesTime;
        string _Admin_Theme;
        /// <summary>
        /// Values from BBSSetting.xml; the four ints are parsed with Convert.ToInt32, so an empty
        /// or non-numeric element makes loading throw a FormatException.
        /// </summary>
        int _BBS_PageSize;
        int _BBS_CheckTF;
        int _BBS_VerificTF;
        int _BBS_ContentLen;
        string _BBS_BadWords;
        
        /// <summary>
        /// Values from FolderSetting.xml; most are stored with the install path already prefixed,
        /// while SkinName, IndexFile and FileExt keep their raw text.
        /// </summary>
        string _Folder_IndexName;
        string _Folder_Install;
        string _Folder_Template;
        string _Folder_www;
        string _Folder_html;
        string _Folder_Announce;
        string _Folder_SkinName;
        string _Folder_WebControls;
        string _Folder_IndexFile;
        string _Folder_FileExt;
        int _Rss_TF;
        string _Rss_Code;
        int _Rss_ChannelNum;
        int _Rss_DescriptNum;
        /// <summary>
        /// Holds seven template names in a fixed index order: Item, Category, Album, Shop,
        /// Download, Movie, Page.
        /// </summary>
        string[] _tpl_Array = new string[7];
        /// <summary>
        /// Full template paths, each built from the www folder, the skin name and a file name from
        /// TemplateSetting.xml.
        /// </summary>
        string _tpl_Header;
        string _tpl_Footer;
        string _tpl_Index;
        string _tpl_Announce;

        /// <summary>
        /// Values from UploadSetting.xml; only the upload folder is prefixed with the install path.
        /// </summary>
        string _Upload_Folder;
        int _Upload_DefaultFileSize;
        string _Upload_DefaultFileType;
        int _Upload_DefaultPicSize;
        string _Upload_DefaultPicType;
        string _Upload_SmallType;
        int _Upload_SmallW;
        int _Upload_SmallH;
        int _Upload_WaterType;
        string _Upload_WaterPhoto;
        string _Upload_WaterText;

        /// <summary>
        /// Every field is filled while the object is constructed, so a missing file or element
        /// makes construction fail and nothing is cached.
        /// </summary>
        private BaseGlobal()
        {
            LoadSiteSetting(); 
        }
        /// <summary>
        /// Returns the shared settings object, creating and caching it on first use so that the XML
        /// files are read once rather than on every request.
        /// </summary>
        public static BaseGlobal Setting()
        {
            BaseGlobal m_BaseGlobal;
            // Application state returns null for a key that has never been set, which is the
            // signal to build the settings.
            if (GetCache("BaseGlobal") != null)
            {
                m_BaseGlobal = (BaseGlobal)GetCache("BaseGlobal");
            }
            else
            {
                // The new instance is read back from application state instead of being kept in a
                // local, so the caller receives whatever object is stored under the key.
                LoadSiteMessage();
                m_BaseGlobal = (BaseGlobal)GetCache("BaseGlobal");
            }
            return m_BaseGlobal;
        }
        /// <summary>
        /// Builds a fresh settings object from the XML files and replaces the cached one; later
        /// Setting calls then see the re-read values.
        /// </summary>
        public static void LoadSiteMessage()
        {
            BaseGlobal Setting = new BaseGlobal();             
            SetCache("BaseGlobal", Setting);   
        }

        /// <summary>
        /// Reads from the application-wide state of the current request, so it needs
        /// HttpContext.Current and returns null for an unknown key.
        /// </summary>
        public static object GetCache(string key)
        {
            return HttpContext.Current.Application[key];
        }
        public static void SetCache(string key, object value)
        {
            // The lock is held only around the assignment, so writes from concurrent requests to
            // application state are serialized.
            HttpContext.Current.Application.Lock();
            HttpContext.Current.Application[key] = value;
            HttpContext.Current.Application.UnLock();
        }
        /// <summary>
        /// Fills every field from the /glb files; FolderSetting.xml must be read before
        /// UploadSetting.xml and TemplateSetting.xml because their paths use _Folder_Install,
        /// _Folder_www and _Folder_SkinName.
        /// </summary>
        public void LoadSiteSetting()
        {
            XmlDocument xmldoc = new XmlDocument();
            // MapPath turns the root-relative virtual path into a physical file path on the
            // server.
            xmldoc.Load(HttpContext.Current.Server.MapPath("/glb/SiteSetting.xml"));
            XmlElement root = xmldoc.DocumentElement;
            // GetElementsByTagName searches every descendant, so [0] is the first matching element
            // anywhere in the file; when the tag is absent the indexer yields null and reading
            // InnerText throws.
            _WebSite_WebName = root.GetElementsByTagName("WebName")[0].InnerText;
            _WebSite_WebTitle = root.GetElementsByTagName("WebTitle")[0].InnerText;
            _WebSite_WebUrl = root.GetElementsByTagName("WebUrl")[0].InnerText;
            _WebSite_WebLogo = root.GetElementsByTagName("WebLogo")[0].InnerText;
            _WebSite_WebMaster = root.GetElementsByTagName("WebMaster")[0].InnerText;
            _WebSite_WebMasterEmail = root.GetElementsByTagName("WebMasterEmail")[0].InnerText;
            _WebSite_MailServer = root.GetElementsByTagName("MailServer")[0].InnerText;
            _WebSite_MailUserName = root.GetElementsByTagName("MailUserName")[0].InnerText;
            _WebSite_MailUserPass = root.GetElementsByTagName("MailUserPass")[0].InnerText;
            _WebSite_ICP = root.GetElementsByTagName("ICP")[0].InnerText;
            _WebSite_ICPUrl = root.GetElementsByTagName("ICPUrl")[0].InnerText;
            _WebSite_MetaKeyWords = root.GetElementsByTagName("MetaKeyWords")[0].InnerText;
            _WebSite_MetaDescription = root.GetElementsByTagName("MetaDescription")[0].InnerText;
            _WebSite_AYSN = "";  
            // The same XmlDocument is reused; Load replaces its contents, which is why root is
            // fetched again after each load.
            xmldoc.Load(HttpContext.Current.Server.MapPath("/glb/AdminSetting.xml"));
            root = xmldoc.DocumentElement;
            _Admin_CookiesVar = root.GetElementsByTagName("CookiesVar")[0].InnerText;
            // Convert.ToInt32 parses the element text, for example "60" gives 60.
            _Admin_CookiesTime = Convert.ToInt32(root.GetElementsByTagName("CookiesTime")[0].InnerText);
            _Admin_Theme = root.GetElementsByTagName("Theme")[0].InnerText;
            xmldoc.Load(HttpContext.Current.Server.MapPath("/glb/BBSSetting.xml"));
            root = xmldoc.DocumentElement;
            _BBS_PageSize = Convert.ToInt32(root.GetElementsByTagName("PageSize")[0].InnerText);
            _BBS_CheckTF = Convert.ToInt32(root.GetElementsByTagName("CheckTF")[0].InnerText);
            _BBS_VerificTF = Convert.ToInt32(root.GetElementsByTagName("VerificTF")[0].InnerText);
            _BBS_ContentLen = Convert.ToInt32(root.GetElementsByTagName("ContentLen")[0].InnerText);
            _BBS_BadWords = root.GetElementsByTagName("BadWords")[0].InnerText;
            // Values from this file feed several later paths, so it has to load before the upload
            // and template files.
            xmldoc.Load(HttpContext.Current.Server.MapPath("/glb/FolderSetting.xml"));
            root = xmldoc.DocumentElement;
            _Folder_SkinName = root.GetElementsByTagName("SkinName")[0].InnerText;
            _Folder_Install = root.GetElementsByTagName("InstallPath")[0].InnerText;
            // Paths are joined by plain concatenation with no separator added, for example
            // InstallPath "/" and TemplatePath "Template/" give "/Template/", so the XML values
            // must carry their own slashes.
            _Folder_Template = _Folder_Install + root.GetElementsByTagName("TemplatePath")[0].InnerText;
            _Folder_www = _Folder_Install + root.GetElementsByTagName("WwwPath")[0].InnerText;
            _Folder_html = _Folder_Install + root.GetElementsByTagName("HtmlPath")[0].InnerText;
            // Nested under the html folder rather than the install folder, for example "/" +
            // "html/" + "announce/" gives "/html/announce/".
            _Folder_Announce = _Folder_html + root.GetElementsByTagName("AnnouncePath")[0].InnerText;
            _Folder_WebControls = _Folder_Install + root.GetElementsByTagName("WebControlsPath")[0].InnerText;
            _Folder_IndexFile = root.GetElementsByTagName("IndexFile")[0].InnerText;
            _Folder_FileExt = root.GetElementsByTagName("FileExt")[0].InnerText;
            // Combines three values, for example "/" + "index" + ".html" gives "/index.html".
            _Folder_IndexName = _Folder_Install + _Folder_IndexFile + _Folder_FileExt;
            xmldoc.Load(HttpContext.Current.Server.MapPath("/glb/RssSetting.xml"));
            root = xmldoc.DocumentElement;
            _Rss_TF = Convert.ToInt32(root.GetElementsByTagName("TF")[0].InnerText);
            _Rss_Code = root.GetElementsByTagName("Code")[0].InnerText;
            _Rss_ChannelNum = Convert.ToInt32(root.GetElementsByTagName("ChannelNum")[0].InnerText);
            _Rss_DescriptNum = Convert.ToInt32(root.GetElementsByTagName("DescriptNum")[0].InnerText);
            xmldoc.Load(HttpContext.Current.Server.MapPath("/glb/UploadSetting.xml"));
            root = xmldoc.DocumentElement;
            // Relies on _Folder_Install having been set by the folder block above.
            _Upload_Folder = _Folder_Install + root.GetElementsByTagName("UploadFolder")[0].InnerText;
            _Upload_DefaultFileSize = Convert.ToInt32(root.GetElementsByTagName("DefaultFileSize")[0].InnerText);
            _Upload_DefaultFileType = root.GetElementsByTagName("DefaultFileType")[0].InnerText;
            _Upload_DefaultPicSize = Convert.ToInt32(root.GetElementsByTagName("DefaultPicSize")[0].InnerText);
            _Upload_DefaultPicType = root.GetElementsByTagName("DefaultPicType")[0].InnerText;
            _Upload_SmallType = root.GetElementsByTagName("SmallType")[0].InnerText;
            _Upload_SmallW = Convert.ToInt32(root.GetElementsByTagName("SmallW")[0].InnerText);
            _Upload_SmallH = Convert.ToInt32(root.GetElementsByTagName("SmallH")[0].InnerText);
            _Upload_WaterType = Convert.ToInt32(root.GetElementsByTagName("WaterType")[0].InnerText);
            _Upload_WaterPhoto = root.GetElementsByTagName("WaterPhoto")[0].InnerText;
            _Upload_WaterText = root.GetElementsByTagName("WaterText")[0].InnerText;
            xmldoc.Load(HttpContext.Current.Server.MapPath("/glb/TemplateSetting.xml"));
            root = xmldoc.DocumentElement;
            // The array index fixes the meaning of each slot, so code reading tpl_Array must use
            // the same order.
            _tpl_Array[0] = root.GetElementsByTagName("Item")[0].InnerText;
            _tpl_Array[1] = root.GetElementsByTagName("Category")[0].InnerText;
            _tpl_Array[2] = root.GetElementsByTagName("Album")[0].InnerText;
            _tpl_Array[3] = root.GetElementsByTagName("Shop")[0].InnerText;
            _tpl_Array[4] = root.GetElementsByTagName("Download")[0].InnerText;
            _tpl_Array[5] = root.GetElementsByTagName("Movie")[0].InnerText;
            _tpl_Array[6] = root.GetElementsByTagName("Page")[0].InnerText;
            // Combines www folder, skin and file, for example "/" + "www/" + "default/" +
            // "header.html" gives "/www/default/header.html".
            _tpl_Header = _Folder_www + _Folder_SkinName + root.GetElementsByTagName("Header")[0].InnerText;
            _tpl_Footer = _Folder_www + _Folder_SkinName + root.GetElementsByTagName("Footer")[0].InnerText;
            _tpl_Index = _Folder_www + _Folder_SkinName + root.GetElementsByTagName("Index")[0].InnerText;
            _tpl_Announce = _Folder_www + _Folder_SkinName + root.GetElementsByTagName("Announce")[0].InnerText;
        } 

        public string WebSite_WebName
        {
            get
            {
                return _WebSite_WebName;
            }
        }
        public string WebSite_WebTitle
        {
            get
            {
                return _WebSite_WebTitle;
            }
        }
        public string WebSite_WebUrl
        {
            get
            {
                return _WebSite_WebUrl;
            }
        }
        public string WebSite_WebLogo
        {
            get
            {
                return _WebSite_WebLogo;
            }
        }
        public string WebSite_WebMaster
        {
            get
            {
                return _WebSite_WebMaster;
            }
        }
        public string WebSite_WebMasterEmail
        {
            get
            {
                return _WebSite_WebMasterEmail;
            }
        }
        public string WebSite_MailServer
        {
            get
            {
                return _WebSite_MailServer;
            }
        }
        public string WebSite_MailUserName
        {
            get
            {
                return _WebSite_MailUserName;
            }
        }
        public string WebSite_MailUserPass
        {
            get
            {
                return _WebSite_MailUserPass;
            }
        }
        public string WebSite_ICP
        {
            get
            {
                return _WebSite_ICP;
            }
        }
        public string WebSite_ICPUrl
        {
            get
            {
                return _WebSite_ICPUrl;
            }
        }
        public string WebSite_MetaKeyWords
        {
            get
            {
                return _WebSite_MetaKeyWords;
            }
        }
        public string WebSite_MetaDescription
        {
            get
            {
                return _WebSite_MetaDescription;
            }
        }
        public string WebSite_AYSN
        {
            get
            {
                return _WebSite_AYSN;
            }
        }       
        public string Admin_CookiesVar
        {
            get
            {
                return _Admin_CookiesVar;
            }
        }
        /// <summary>
        /// Whole number parsed from CookiesTime in AdminSetting.xml.
        /// </summary>
        public int Admin_CookiesTime
        {
            get
            {
                return _Admin_CookiesTime;
            }
        }
        public string Admin_Theme
        {
            get
            {
                return _Admin_Theme;
            }
        }          
        public int BBS_PageSize
        {
            get
            {
                return _BBS_PageSize;
            }
        }
        /// <summary>
        /// Integer flag parsed from CheckTF in BBSSetting.xml; any integer the file holds is
        /// accepted unchanged.
        /// </summary>
        public int BBS_CheckTF 
        {
            get
            {
                return _BBS_CheckTF;
            }
        }
        public int BBS_VerificTF
        {
            get
            {
                return _BBS_VerificTF;
            }
        }
        public int BBS_ContentLen
        {
            get
            {
                return _BBS_ContentLen;
            }
        }
        public string BBS_BadWords
        {
            get
            {
                return _BBS_BadWords;
            }
        }
        /// <summary>
        /// Install path, index file name and extension joined without separators.
        /// </summary>
        public string Folder_IndexName
        {
            get
            {
                return _Folder_IndexName;
            }
        }
        public string Folder_Install
        {
            get
            {
                return _Folder_Install;
            }
        }
        public string Folder_Template
        {
            get
            {
                return _Folder_Template;
            }
        }
        public string Folder_www
        {
            get
            {
                return _Folder_www;
            }
        }
        public string Folder_html
        {
            get
            {
                return _Folder_html;
            }
        }
        /// <summary>
        /// Built on Folder_html, so it already contains both the install and html prefixes.
        /// </summary>
        public string Folder_Announce
        {
            get
            {
                return _Folder_Announce;
            }
        }
        public string Folder_SkinName
        {
            get
            {
                return _Folder_SkinName;
            }
        }
        public string Folder_WebControls
        {
            get
            {
                return _Folder_WebControls;
            }
        }
        public string Folder_IndexFile
        {
            get
            {
                return _Folder_IndexFile;
            }
        }
        public string Folder_FileExt
        {
            get
            {
                return _Folder_FileExt;
            }
        }
        public int Rss_TF
        {
            get
            {
                return _Rss_TF;
            }
        }
        public string Rss_Code 
        {
            get
            {
                return _Rss_Code;
            }
        }
        public int Rss_ChannelNum
        {
            get
            {
                return _Rss_ChannelNum;
            }
        }
        public int Rss_DescriptNum
        {
            get
            {
                return _Rss_DescriptNum;
            }
        }
        /// <summary>
        /// Returns the array held by the cached instance itself, so a write to one of its elements
        /// is seen by every later caller until LoadSiteMessage replaces the instance.
        /// </summary>
        public string[] tpl_Array
        {
            get
            {
                return _tpl_Array;
            }
        }
        /// <summary>
        /// Already includes the www folder and skin name, so callers use it as a complete path.
        /// </summary>
        public string tpl_Header
        {
            get
            {
                return _tpl_Header;
            }
        }
        public string tpl_Footer
        {
            get
            {
                return _tpl_Footer;
            }
        }
        public string tpl_Index
        {
            get
            {
                return _tpl_Index;
            }
        }
        public string tpl_Announce
        {
            get
            {
                return _tpl_Announce;
            }
        }
        /// <summary>
        /// Install path joined with UploadFolder from UploadSetting.xml.
        /// </summary>
        public string Upload_Folder
        {
            get
            {
                return _Upload_Folder;
            }
        }
        public int Upload_DefaultFileSize
        {
            get
            {
                return _Upload_DefaultFileSize;
            }
        }
        public string Upload_DefaultFileType
        {
            get
            {
                return _Upload_DefaultFileType;
            }
        }
        public int Upload_DefaultPicSize
        {
            get
            {
                return _Upload_DefaultPicSize;
            }
        }
        public string Upload_DefaultPicType
        {
            get
            {
                return _Upload_DefaultPicType;
            }
        }
        public string Upload_SmallType
        {
            get
            {
                return _Upload_SmallType;
            }
        }
        /// <summary>
        /// Width parsed from SmallW; SmallH below is parsed the same way from its own element.
        /// </summary>
        public int Upload_SmallW
        {
            get
            {
                return _Upload_SmallW;
            }
        }
        public int Upload_SmallH
        {
            get
            {
                return _Upload_SmallH;
            }
        }
        public int Upload_WaterType
        {
            get
            {
                return _Upload_WaterType;
            }
        }
        public string Upload_WaterPhoto
        {
            get
            {
                return _Upload_WaterPhoto;
            }
        }
        public string Upload_WaterText
        {
            get
            {
                return _Upload_WaterText;
            }
        }        
    }
}
