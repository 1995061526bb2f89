/*
 * Admin page for editing one category record, chosen by the ClassID query value that is read on
 * every request. On the first load, init_Data fills both template lists from the skin folder and
 * Edit then copies the stored record into the form. Edit must run second, or its dropdown
 * selections find no matching items. On submit, btnUpdate_Click sends a duplicate name or folder,
 * or a directory outside the site root, to Error.aspx with an alert script. Otherwise it saves the
 * model through ClassBLL, creates the directory and sends the browser back to Class.aspx.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using System.IO;


using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;


namespace SELVEVAN.WebUI.Admin
{
    public class Class_Update : BaseAdmin
    {
        ClassBLL cbll = new ClassBLL();
        /// <summary>
        /// Filled from the query string on every request, including postbacks, so the update
        /// handler saves the same record that was loaded.
        /// </summary>
        public int ClassID = 0;

        protected HtmlForm frm_Class;
        protected HtmlInputHidden hfClassPath;
        protected HtmlInputHidden hfParentID;
        protected Button btnUpdate;
        protected TextBox tbxParentName;
        protected TextBox tbxClassName;
        protected TextBox tbxFolder;
        protected TextBox tbxClassDir;
        protected TextBox tbxClassTitle;
        protected TextBox tbxMetaKeyWord;
        protected TextBox tbxMetaDescript;
        protected TextBox tbxClassNav;
        protected DropDownList ddlClassTemplate;
        protected DropDownList ddlFileTemplate;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            PageBegin("class");
            ClassID = StrHelper.GetNum(this, "ClassID");
            if (!IsPostBack)
            {
                IsEdit();
                init_Data();
                Edit(ClassID);
            }
        }
        //更新栏目
        public void btnUpdate_Click(object sender, EventArgs e)
        {
            IsEdit();
            string ClassName = "";
            int IsExist = 0;
            string FolderPath="";
            ClassName = StrHelper.BadChar(tbxClassName.Text);
            FolderPath = StrHelper.BadChar(tbxFolder.Text);
            // Any positive code stops the update, and GetMessage turns codes 1 to 3 into alert
            // scripts. ClassID is passed along with the name and folder.
            IsExist = cbll.IsExist(ClassID,ClassName, FolderPath);
            string ClewStr = "";
            if (IsExist > 0)
            {
                ClewStr += GetMessage(ClassName, IsExist);
                Response.Redirect("Error.aspx?t=3&m=" + Server.UrlEncode(ClewStr));
                return;
            }
            // The raw directory text is checked here, not the BadChar-filtered value, and that
            // same raw text is saved and used to create the folder.
            if (!IsInSiteRoot(tbxClassDir.Text))
            {
                ClewStr += "<script>alert('栏目目录设置不正确，请重新填写!');window.history.go(-1);</script>";
                Response.Redirect("Error.aspx?t=3&m=" + Server.UrlEncode(ClewStr));
                return;
            }
            ClassModel cmodel = new ClassModel();
            cmodel.ClassID = ClassID;
            cmodel.ClassName = ClassName;
            cmodel.FolderPath = FolderPath;
            cmodel.ClassDir = tbxClassDir.Text;
            cmodel.ClassTitle = tbxClassTitle.Text;
            cmodel.MetaKeyWord = tbxMetaKeyWord.Text;
            cmodel.MetaDescript = tbxMetaDescript.Text;
            cmodel.ClassNav = tbxClassNav.Text;
            cmodel.ClassTemplate = ddlClassTemplate.SelectedValue;
            cmodel.FileTemplate = ddlFileTemplate.SelectedValue;

            // The folder is created only after the record is saved, so a failure in CreateFolder
            // leaves the update already stored.
            cbll.Update(cmodel);
            FsoHelper.CreateFolder(tbxClassDir.Text);
            Response.Write("<script>window.location.href='Class.aspx';</script>");
        }

        /// <summary>
        /// Both paths are resolved to absolute form with exactly one trailing separator before the
        /// prefix test. For example, root C:\web\site\ accepts "~/news" (C:\web\site\news\) but
        /// rejects C:\web\site2\, which a bare prefix test without the separator would accept. The
        /// comparison ignores case. Paths that MapPath or GetFullPath cannot handle count as
        /// outside.
        /// </summary>
        private bool IsInSiteRoot(string dir)
        {
            string root = Path.GetFullPath(Server.MapPath("~/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full;
            try
            {
                full = Path.GetFullPath(Server.MapPath(dir)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            }
            catch (HttpException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void Edit(int ID)
        {
            ClassModel cmodel = new ClassModel();
            cmodel = cbll.Detail(ID);
            if (cmodel != null)
            {
                // If the parent id points to a missing record, the parent name and hidden path
                // fields keep their markup defaults.
                if (cmodel.ParentID > 0)
                {
                    ClassModel parentModel = new ClassModel();
                    parentModel = cbll.Detail(cmodel.ParentID);
                    if (parentModel != null)
                    {
                        tbxParentName.Text = parentModel.ClassName;
                        hfClassPath.Value = parentModel.ClassDir;
                    }
                }
                else
                {
                    tbxParentName.Text = "顶级目录";
                    // A top-level category uses the configured HTML folder as its base path.
                    hfClassPath.Value = xml_Folder_html;
                }
                // Whatever Title_Nav writes to the title, keyword, description and nav boxes is
                // replaced by the stored values on the lines that follow.
                Title_Nav(cmodel.ParentID);
                tbxClassName.Text = cmodel.ClassName;
                tbxFolder.Text = cmodel.FolderPath;
                tbxClassDir.Text = cmodel.ClassDir;
                tbxClassTitle.Text = cmodel.ClassTitle;
                tbxMetaKeyWord.Text = cmodel.MetaKeyWord;
                tbxMetaDescript.Text = cmodel.MetaDescript;
                tbxClassNav.Text = cmodel.ClassNav;
                // FindByValue returns null for a value not in the list, so IndexOf gives -1 and no
                // item is explicitly selected. This is why init_Data must fill the list first.
                ddlClassTemplate.SelectedIndex = ddlClassTemplate.Items.IndexOf(ddlClassTemplate.Items.FindByValue(cmodel.ClassTemplate));
                ddlFileTemplate.SelectedIndex = ddlFileTemplate.Items.IndexOf(ddlFileTemplate.Items.FindByValue(cmodel.FileTemplate));
                hfParentID.Value = cmodel.ParentID.ToString();
            }
        }

        public void init_Data()
        {
            // Directory.GetFiles throws if the skin folder does not exist, so page load fails
            // rather than showing empty lists.
            string Folderpath = Server.MapPath(xml_Folder_www + xml_Folder_SkinName);
            string[] files = System.IO.Directory.GetFiles(Folderpath, "*.*", SearchOption.TopDirectoryOnly);
            ArrayList list = new ArrayList();
            // Only top-level file names are kept, and any name matched by IsSystem is left out.
            // Both dropdowns bind the same list.
            for (int i = 0; i < files.Length; i++)
            {
                if (!this.IsSystem(Path.GetFileName(files[i])))
                {
                    list.Add(Path.GetFileName(files[i]));
                }
            }
            ddlClassTemplate.DataSource = list;
            ddlFileTemplate.DataSource = list;
            ddlClassTemplate.DataBind();
            ddlFileTemplate.DataBind();

            // An empty value marks "not chosen" for the category template.
            ListItem li = new ListItem("—请选择—", "");
            li.Selected = true;
            ddlClassTemplate.Items.Insert(0, li);

            // This entry stores a fixed template file name as its value, inserted just after the
            // placeholder.
            ListItem li2 = new ListItem("无模板(直接生成文件)", "tpl_Article_File.htm");
            ddlClassTemplate.Items.Insert(1, li2);

            // For the file template, an empty value stands for deriving it from the category
            // template.
            ListItem li3 = new ListItem("根据栏目模板生成", "");
            li3.Selected = true;
            ddlFileTemplate.Items.Insert(0, li3);
        }
        /// <summary>
        /// 判断模板是否是系统默认
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsSystem(string name)
        {
            // The match ignores case through ToLower and scans the whole array without stopping
            // early. Any single match makes the result true.
            bool b = false;
            for (int i = 0; i < tpl_Array.Length; i++)
            {
                if (name.ToLower() == tpl_Array[i].ToLower())
                {
                    b = true;
                }
            }
            return b;
        }
        private void tbxClassName_TextChanged(object sender, EventArgs e)
        {
            // The parent id comes from the hidden field that Edit filled, because the text box
            // holds only the name.
            int ParentID = StrHelper.ToNum(hfParentID.Value);
            Title_Nav(ParentID);
        }
        public void Title_Nav(int ParentID)
        {
            // Each value starts from its site-wide setting, and every ancestor row returned by
            // ClassPath is appended in row order. For example, title "Site" with rows A and B and
            // name C gives "Site - A - B - C". Ancestor nav links are joined with no separator
            // between them.
            StringBuilder MetaTitle = new StringBuilder(xml_WebSite_WebTitle);
            StringBuilder MetaKeyWord = new StringBuilder(xml_WebSite_MetaKeyWords);
            StringBuilder MetaDescription = new StringBuilder(xml_WebSite_MetaDescription);
            StringBuilder MetaNav = new StringBuilder(xml_Folder_Install+"/");

            // A ParentID of zero skips the lookup, leaving only the site-wide defaults.
            if (ParentID != 0)
            {
                DataSet ds_Path = cbll.ClassPath(ParentID);
                foreach (DataRow row in ds_Path.Tables[0].Rows)
                {
                    MetaTitle.Append(" - " + row["ClassName"]);
                    MetaKeyWord.Append(" " + row["ClassName"]);
                    MetaDescription.Append(" " + row["ClassName"]);
                    MetaNav.Append("<a href=\"" + row["ClassDir"] + "\">" + row["ClassName"] + "</a>");
                }
            }
            // Without both a name and a folder, the current category is not appended, and the
            // fields get only the defaults plus ancestors.
            if (tbxClassName.Text == "" || tbxFolder.Text=="")
            {
                tbxClassTitle.Text = MetaTitle.ToString();
                tbxMetaKeyWord.Text = MetaKeyWord.ToString();
                tbxMetaDescript.Text = MetaDescription.ToString();
                tbxClassNav.Text = MetaNav.ToString();
                return;
            }

            tbxClassTitle.Text = MetaTitle.ToString() + " - " + tbxClassName.Text;
            tbxMetaKeyWord.Text = MetaKeyWord.ToString() + " " + tbxClassName.Text;
            tbxMetaDescript.Text = MetaDescription.ToString() + " " + tbxClassName.Text;
            // The category's own link points to its directory text followed directly by index.htm,
            // so the directory needs a trailing slash for a correct URL.
            tbxClassNav.Text = MetaNav.ToString() + "&nbsp;»&nbsp;<a href=\"" + tbxClassDir.Text + "index.htm\">" + tbxClassName.Text + "</a>";
        }
        //检测栏目目录命名条件
        public string GetMessage(string oldename, int IsExist)
        {
            string str = "";
            // Any code other than 1, 2 or 3 returns an empty string, and the caller still
            // redirects with that empty message.
            switch (IsExist)
            {
                case 3:
                    str = str + "<script>alert('命名[" + oldename + "]出现了问题，可能是由些覆盖了系统特殊的文件名!');window.history.go(-1);</script>";
                    break;
                case 2:
                    str = str + "<script>alert('命名[" + oldename + "]出现了问题，已存此名称，请重新上传或重命名!');window.history.go(-1);</script>";
                    break;
                case 1:
                    str = str + "<script>alert('您所创建目录[" + oldename + "]的扩展名已存在，请勿创建与文件名相同的文件夹!');window.history.go(-1);</script>";
                    break;
            }

            return str;
        }
        /// <summary>
        /// 获得文件夹名称
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="createType"></param>
        /// <param name="arr"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public string GetFolder(string oldName, int createType, string[] arr, int i)
        {
            // The Convert result is the fallback kept by type 3 when arr has no usable entry at i,
            // and by any unknown createType.
            String newFilename = Chs2py.Convert(oldName);
            switch (createType)
            {
                case 1:
                    newFilename = Chs2py.Convert(oldName);
                    break;
                case 2:
                    newFilename = Evratia.Common.Chs2py.GetChineseSpell(oldName, true);
                    break;
                case 3:
                    // The bounds check and blank tests mean a short or sparse arr never throws.
                    // The default name is used instead.
                    if (i < arr.Length)
                    {
                        if ((arr[i].Trim().Length > 0) && !ValidateHelper.IsBlank(arr[i]))
                        {
                            newFilename = arr[i].ToString();
                        }
                    }
                    break;
                default:
                    break;
            }
            return newFilename;
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            // Handlers are attached in InitializeComponent before the base OnInit runs, so they
            // are in place before postback events are raised.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.tbxClassName.TextChanged += new System.EventHandler(this.tbxClassName_TextChanged);
        }
        #endregion
    }
}
