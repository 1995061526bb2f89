/*
 * Admin page that adds one or more child categories under a chosen parent in a single post. On
 * first load it fills the parent dropdown, lists skin .htm files into two template dropdowns, sets
 * the base directory and uses Title_Nav to fill title, keyword, description and navigation text
 * from the parent's ancestor chain. On save, each non-blank line of the name box becomes a
 * category: GetFolder derives its folder, HasDotSegment rejects dot-only path segments,
 * bll.IsExist checks for duplicates, and each accepted entry is stored and gets a physical folder.
 * Any rejection sends all collected messages to Error.aspx.
 */
using SELVEVAN.BLL;
using SELVEVAN.Model;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin
{
    public class Class_Add : BaseAdmin
    {
        /// <summary>
        /// Shared by every handler on the page for lookups, duplicate checks and inserts.
        /// </summary>
        ClassBLL bll = new ClassBLL();
        /// <summary>
        /// Read from the query string on every request; 0 means adding without an existing
        /// category.
        /// </summary>
        public int ClassID;

        protected HtmlForm frm_Class;
        protected HtmlInputHidden hfFolderType;
        protected Button btnSave;
        protected DropDownList ddlParentID;
        protected TextBox tbxClassDir;
        protected TextBox tbxClassTitle;
        protected TextBox tbxMetaKeyWord;
        protected TextBox tbxMetaDescript;
        protected TextBox tbxClassNav;
        protected TextBox tbxClassList;
        protected TextBox tbxFolderList;
        protected DropDownList ddlClassTemplate;
        protected DropDownList ddlFileTemplate;

        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin("Templates");
            ClassID = StrHelper.GetNum(this, "ClassID");
            if (!Page.IsPostBack)
            {
                // Bound only on first load, so the parent chosen before a postback survives; the
                // items come from bll.ddlBind(0), with ClassID as value and ClassName as text.
                CtrlHelper.SetCtrl(ClassID.ToString(), "0", "Admin_allowSave", "ClassID", "ClassName", bll.ddlBind(0), ddlParentID);
                this.init_Data();
                if (ClassID == 0)
                {
                    // A new top-level add starts from the configured html root folder.
                    tbxClassDir.Text = xml_Folder_html;
                }
                else
                {
                    ClassModel mm = bll.Detail(StrHelper.GetNum(this, "ClassID"));
                    if (mm != null)
                    {
                        tbxClassDir.Text = mm.ClassDir;
                        // If no item has the ParentID value, FindByValue gives null, IndexOf
                        // returns -1 and the selection is cleared.
                        ddlParentID.SelectedIndex = ddlParentID.Items.IndexOf(ddlParentID.Items.FindByValue(StrHelper.GetNum(this, "ParentID").ToString()));
                    }
                }
                // Title_Nav reads ddlParentID, so it must run after the dropdown is bound and
                // selected.
                Title_Nav();
                IsAdd();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IsAdd();
            bool isError = false;
            string strMessage = "";
            string ClassName;
            int ParentID = StrHelper.ToNum(ddlParentID.SelectedValue);
            string ClassListArr = tbxClassList.Text;
            string FolderListArr = tbxFolderList.Text;
            // Splitting on both characters turns "A\r\nB" into "A", "", "B"; the folder box is
            // split the same way, so with matching line endings index i points to the same line in
            // both arrays, and the blank check below skips the empty pieces.
            string[] AClassList = ClassListArr.Split(new char[2] { '\r', '\n' });
            string[] AFolderList = FolderListArr.Split(new char[2] { '\r', '\n' });
            // Chooses how GetFolder names folders: 2 uses GetChineseSpell, 3 uses the matching
            // line of the folder box, anything else uses Chs2py.Convert.
            int CreateType = StrHelper.ToNum(hfFolderType.Value);
            string FolderPath = "";
            //新增多个栏目处理
            if (AClassList.Length > 0)
            {
                for (int i = 0; i < AClassList.Length; i++)
                {
                    //如果有录入栏目名才进行添加
                    if (!ValidateHelper.IsBlank(AClassList[i]))
                    {
                        ClassName = AClassList[i].ToString();
                        FolderPath = GetFolder(ClassName, CreateType, AFolderList, i);
                        // The base directory and folder are checked together; a segment such as
                        // ".." marks the whole post as failed and skips only this name.
                        if (HasDotSegment(tbxClassDir.Text + FolderPath))
                        {
                            isError = true;
                            strMessage += "栏目--<font color=red>" + ClassName + "</font>--生成目录无效！<br>";
                            continue;
                        }
                        // Codes 1, 2 and 3 report a name clash, a folder clash or both (see
                        // GetMessage); only 0 or below is inserted.
                        int IsExist = bll.IsExist(0, ClassName, FolderPath);
                        if (IsExist <= 0)
                        {
                            ClassModel classInfo = new ClassModel();
                            classInfo.ParentID = ParentID;                           
                                classInfo.ClassName = ClassName;
                                classInfo.FolderPath = FolderPath;
                                // The stored directory ends with "/", e.g. "/html/" plus "news"
                                // gives "/html/news/", while the folder created below has no
                                // trailing slash.
                                classInfo.ClassDir = tbxClassDir.Text + FolderPath + "/"; 
                                // Title, keywords and description extend the prefilled parent
                                // text, e.g. "Site _ Parent" becomes "Site _ Parent_News".
                                classInfo.ClassTitle = tbxClassTitle.Text + "_" + ClassName;
                                classInfo.MetaKeyWord = tbxMetaKeyWord.Text + "," + ClassName;
                                classInfo.MetaDescript = tbxMetaDescript.Text + "," + ClassName;
                                classInfo.ClassNav = tbxClassNav.Text + " > <a href='" + tbxClassDir.Text + FolderPath + "/'>" + ClassName + "</a>";
                            classInfo.ClassTemplate = ddlClassTemplate.SelectedValue;
                            classInfo.FileTemplate = ddlFileTemplate.SelectedValue;
                            // The record is written before its folder is created.
                            bll.Add(classInfo);
                            FsoHelper.CreateFolder(tbxClassDir.Text + FolderPath);
                        }
                        else
                        {
                            isError = true;
                        }
                        // Codes outside 1 to 3 yield an empty string, so accepted names add
                        // nothing to the message.
                        strMessage += GetMessage(ClassName, IsExist);
                    }
                }
            }
            else
            {
                isError = true;
                strMessage += "请输入栏目名称！<br>";
            }
            if (isError)
            {
                // Names saved earlier in the loop stay saved; only the collected messages are
                // passed on, URL-encoded as one query value.
                Response.Redirect("Error.aspx?t=3&m=" + Server.UrlEncode(strMessage));
            }
            else
            {
                // On full success the page stays put and only emits a script setting g_interval.
                Response.Write("<script language='javascript'>g_interval = 500;</script>");
            }
        }

        public void init_Data()
        {            
            //选择模板
            string tplpath = Server.MapPath(xml_Folder_www + xml_Folder_SkinName);
            // Only files directly in the skin folder are listed; GetFiles throws if the mapped
            // folder does not exist.
            string[] htmFiles = Directory.GetFiles(tplpath, "*.htm", SearchOption.TopDirectoryOnly);            
            ArrayList htmFilelist = new ArrayList();
            for (int i = 0; i < htmFiles.Length; i++)
            {
                // Names matching tpl_Array are left out of both lists.
                if (!this.IsSystem(Path.GetFileName(htmFiles[i])))
                {
                    htmFilelist.Add(Path.GetFileName(htmFiles[i]));
                }
                
            }
            ddlClassTemplate.DataSource = htmFilelist;
            ddlClassTemplate.DataBind();
            // The fixed default goes in at index 0 and is selected before the second fixed entry
            // is inserted at index 1, so the default stays selected.
            this.ddlClassTemplate.Items.Insert(0, new ListItem("默认-栏目模板", "tpl_Article_Class.htm"));
            this.ddlClassTemplate.SelectedIndex = 0;
            this.ddlClassTemplate.Items.Insert(1, new ListItem("默认-文件内容模板", "tpl_Article_File.htm"));
            this.ddlFileTemplate.DataSource = htmFilelist;
            this.ddlFileTemplate.DataBind();
            // The file template list gets only one fixed default ahead of the scanned files.
            ddlFileTemplate.Items.Insert(0, new ListItem("默认-文件模板", "tpl_Article_File.htm"));
            ddlFileTemplate.SelectedIndex = 0;
        }

        #region IsSystem 是否系统级模板
        /// <summary>
        /// 是否系统级模板
        /// </summary>
        /// <param name="name">模板文件名</param>
        /// <returns>是系统级（默认根目录），返回true;否则为false</returns>
        public Boolean IsSystem(string name)
        {
            // Case-insensitive linear scan; the first match ends it.
            bool returnValue = false;
            for (int i = 0; i < tpl_Array.Length; i++)
            {
                if (name.ToLower() == tpl_Array[i].ToLower())
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }
        #endregion

        #region Title_Nav 栏目导航
        public void Title_Nav()
        {
            // Starts from the site-wide title, keywords, description and a home link, then appends
            // one piece per ancestor row; with parent 0 the site defaults are left as they are.
            StringBuilder str_classTitle = new StringBuilder(xml_WebSite_WebTitle);
            StringBuilder str_Keywords = new StringBuilder(xml_WebSite_MetaKeyWords);
            StringBuilder str_Desp = new StringBuilder(xml_WebSite_MetaDescription);
            StringBuilder str_Nav = new StringBuilder("<a href='" + xml_Folder_Install + "'>首页</a>");
            if (StrHelper.ToNum(ddlParentID.SelectedValue) != 0)
            {
                // Rows are appended in the order ClassPath returns them, e.g. "News" then "Sports"
                // gives "Home > News > Sports" and "Title _ News _ Sports".
                foreach (DataRow dr in bll.ClassPath(StrHelper.ToNum(ddlParentID.SelectedValue)).Tables[0].Rows)
                {
                    str_Nav.Append(" > <a href=" + dr["ClassDir"].ToString() + ">" + dr["ClassName"]+"</a>");
                    str_classTitle.Append(" _ " + dr["ClassName"]);
                    str_Keywords.Append("," + dr["ClassName"]);
                    str_Desp.Append("," + dr["ClassName"]);
                }
            }
            tbxClassTitle.Text = str_classTitle.ToString();
            tbxMetaKeyWord.Text = str_Keywords.ToString();
            tbxMetaDescript.Text = str_Desp.ToString();
            tbxClassNav.Text = str_Nav.ToString();

        }
        #endregion

        /// <summary>
        /// 作用：根据父类ID选择路径和默认栏目名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ddlParentID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parent 0 resets the directory to the html root; otherwise the parent's ClassDir is
            // used, and if Detail finds nothing the previous text is kept.
            if (Convert.ToInt32(ddlParentID.SelectedValue) == 0)
            {
                tbxClassDir.Text = xml_Folder_html;
            }
            else
            {
                ClassModel mm = bll.Detail(Convert.ToInt32(ddlParentID.SelectedValue));
                if (mm != null)
                {
                    tbxClassDir.Text = mm.ClassDir;
                }
            }
            // The prefilled text is rebuilt for every parent change, including when no record is
            // found.
            Title_Nav();
        }

        /// <summary>
        /// 获取成功信息
        /// </summary>
        /// <param name="oldename"></param>
        /// <param name="IsExist"></param>
        /// <returns></returns>
        public string GetMessage(string oldename,int IsExist)
        {
            string str="";
            // Builds one HTML line naming the category for each duplicate code; any other code
            // returns an empty string.
            switch (IsExist)
            {
                case 1:
                    str = str + "同级别栏目--<font color=red>" + oldename + "</font>--栏目已存在！<br>";
                    break;
                case 2:
                    str = str + "同级别生成目录--<font color=red>" + oldename + "</font>--生成目录已存在！<br>";
                    break;
                case 3:
                    str = str + "同级别栏目--<font color=red>" + oldename + "</font>--栏目已存在,生成目录已存在！<br>";
                    break;
            }
            return str;
        }
        #region 栏目目录处理

        /// <summary>
        /// Default and fallback is Chs2py.Convert of the name; createType 0 or below, 1 and unknown
        /// values all end with that result.
        /// </summary>
        public string GetFolder(string oldName, int createType, string[] arr, int i)
        {

            string strReturn = Chs2py.Convert(oldName);

            if (createType > 0)
            {
                if (createType ==1)
                {
                    strReturn = Chs2py.Convert(oldName);
                }
                else if (createType == 2)
                {
                    strReturn = Chs2py.GetChineseSpell(oldName, true);
                }
                else if (createType == 3) //指定目录
                {
                    // Falls back when the folder box has fewer lines than the name box, the line
                    // is blank, has a character not allowed in file names (both slashes are), or
                    // is only dots, e.g. "..".
                    bool b = i >= arr.Length || arr[i].Trim().Length <= 0 || ValidateHelper.IsBlank(arr[i])
                        || arr[i].IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || arr[i].Trim().Trim('.').Length == 0;//i超出数组长度或数组内容为空或不是有效目录名时为真
                    if (b)
                    {
                        strReturn = Chs2py.Convert(oldName);
                    }
                    else
                    {
                        // The line is used as typed, without trimming.
                        strReturn = arr[i].ToString();
                    }
                }
                else
                {
                    strReturn = Chs2py.Convert(oldName);

                }
            }  
          
            
           return strReturn;
        }

        private static bool HasDotSegment(string path)
        {
            // Splits on both slash kinds; a trimmed segment of two or more characters that are all
            // dots, like ".." or "...", counts, while a single "." does not.
            foreach (string part in path.Split('/', '\\'))
            {
                string s = part.Trim();
                if (s.Length >= 2 && s.Trim('.').Length == 0)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached before base.OnInit so they are in place before the save and
            // dropdown postback events are raised.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            btnSave.Click += new EventHandler(btnSave_Click);
            ddlParentID.SelectedIndexChanged += new EventHandler(ddlParentID_SelectedIndexChanged);
        }
    }
}
