/*
 * Admin page that creates or edits one article from a form. On the first request Page_Load fills
 * the category list and defaults, and when an ID is passed it calls Edit to load the stored
 * article into the controls; on postback the same ID chooses between Insert and Update. Insert and
 * Update share one path: gather all input errors, stop if any, build an ArticleModel from the
 * controls with processed content, intro and picture, save it through ArticleBLL, then optionally
 * store attachments through UpfileBLL and generate the static page through MakeHtml. They differ
 * in how errors are shown, in the paths they set and in Update replacing attachments.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SELVEVAN.Model;
using SELVEVAN.BLL;
using Evratia.Common;
using System.Collections;

namespace SELVEVAN.WebUI.Admin
{
public class Article_Add : BaseAdmin
{
/// <summary>
/// Controls declared in the page markup and matched by ID; their values are only read or written by
/// the methods below, so renaming one needs the markup changed too.
/// </summary>
protected HtmlForm NewsForm;
protected HtmlInputSubmit btn_add;
protected DropDownList ddlParentID;
protected TextBox tbx_Title;
protected HtmlInputHidden tbx_TitleColor;
protected HtmlImage TitleColorShow;
protected CheckBox chkTitleNews;
protected HtmlTableRow trTitleUrl;
protected TextBox tbxTitleUrl;
protected HtmlTableRow tr1;
protected CheckBox chkIsPass;
protected CheckBox chkIsTop;
protected CheckBox chkIsElite;
protected CheckBox chkIsPic;
protected HtmlInputCheckBox chkIsSlide;
protected CheckBox chkMake;
protected HtmlTableRow trpic1;
protected HtmlInputText PicUrl;
protected HtmlTableRow tr2;
protected CheckBox chkFolderID;
protected CheckBox chkWater;
protected HtmlTableRow trContent;
protected FredCK.FCKeditorV2.FCKeditor tbx_Content;
protected HtmlTableRow trSubTitle;
protected TextBox tbx_SubTitle;
protected HtmlTableRow trIntro;
protected TextBox tbx_Intro;
protected TextBox tbx_KeyWords;
protected TextBox tbx_Author;
protected TextBox tbx_Source;
protected HtmlInputText tbx_Editor;
protected TextBox tbx_AddDate;
protected DropDownList ddl_Rank;
protected TextBox tbx_Hits;
protected CheckBox chkUpfiles;
protected ListBox DownUrls;
protected HtmlInputHidden PicUrls;

/// <summary>
/// Business objects are created with each page instance, and ASP.NET builds a new page instance per
/// request, so no state is kept between requests.
/// </summary>
SELVEVAN.BLL.ArticleBLL xBLL = new SELVEVAN.BLL.ArticleBLL();
SELVEVAN.BLL.UpfileBLL xBLLUp = new SELVEVAN.BLL.UpfileBLL();
SELVEVAN.BLL.ClassBLL cBLL = new SELVEVAN.BLL.ClassBLL();
SELVEVAN.BLL.MakeHtml xHTM = new SELVEVAN.BLL.MakeHtml();
protected void Page_Load(object sender, EventArgs e)
{
PageBegin("添加文章");
if (!Page.IsPostBack)
{
// A ddl value of 0 still binds the list, just without a stored category preselected.
int ddl =Evratia.Common.StrHelper.GetNum(this.Page, "ddl");//编辑某篇文章后，保留已选中栏目
CtrlHelper.SetCtrl(ddl.ToString(), "EQ", "1", "ClassID", "ClassName", cBLL.ddlBind(0), ddlParentID);//绑定类别选择表
// Only the first request gets the current time; Edit overwrites it with the stored time, and
// postbacks keep whatever the user typed.
tbx_AddDate.Text = System.DateTime.Now.ToString();
// A watermark type of 0 forces the watermark option off, so Insert and Update can never reach the
// watermark branch of image saving.
if (xml_Upload_WaterType == 0)
{
chkWater.Checked = false;
chkWater.Enabled = false;
}
// ID is read again on postback, so it must survive the form post; a nonzero ID is what routes the
// submit to Update instead of Insert.
if (Evratia.Common.StrHelper.GetNum(this.Page, "ID") != 0)
{
Edit(Evratia.Common.StrHelper.GetNum(this.Page, "ID" ));
btn_add.Value = "修改";
// Edit mode calls the client Check function with true, letting the script tell edit from add.
btn_add.Attributes["onclick"] = "return Check(true);";
}
}
else
{
if (Evratia.Common.StrHelper.GetNum(this, "ID") == 0)
{
// IsAdd and IsEdit run before any saving, so whatever they check or stop happens before the
// database is touched.
IsAdd();
Insert();
}
else
{
IsEdit();
Update(Evratia.Common.StrHelper.GetNum(this, "ID"));
}
}
}

private void Insert()
{
string strContent, Title, strTitleUrl;
int ClassID;
SELVEVAN.Model.ArticleModel model;
string strPicUrl, strThumb;
int isPic = 0;
System.Collections.ArrayList PhotoArray;
int ID;
string[] urlArry;
string sErrorMsg = "";
bool isError = false;
int i;
string[] upArr;

ClassID = Evratia.Common.StrHelper.ToNum(ddlParentID.SelectedValue);
// Errors are appended, not returned at once, so the user sees every problem in one alert; a
// category with children is refused because content may only sit in leaf categories.
if (ClassID == 0 || cBLL.HaveChild(ClassID))//判断父栏目是否存在
{
isError = true;
sErrorMsg += "请选择正确的父栏目!父栏目存在下级栏目的栏目不能增加内容!父栏目设为外部链接的栏目不能增加内容!";
}

Title = Evratia.Common.StrHelper.BadChar(tbx_Title.Text);
if (ValidateHelper.IsBlank(Title))//判断“文章标题是否为空”
{
isError = true;
// The doubled backslashes put the characters \n\r into the JavaScript string, where alert turns
// them into line breaks.
sErrorMsg += "请输入文章标题!\\n\\r";
}

strTitleUrl = Evratia.Common.StrHelper.BadChar(tbxTitleUrl.Text);
if (chkTitleNews.Checked == true && ValidateHelper.IsBlank(strTitleUrl))//外部转向时须填写转向地址
{
isError = true;
sErrorMsg += "请输入外部转向地址!\\n\\r";
}

strContent = tbx_Content.Value;
// Content may be empty only for an external-link article, since such an article just redirects to
// TitleUrl.
if (ValidateHelper.IsBlank(strContent) && chkTitleNews.Checked == false)//如果是转移扩展，没有内容可传过去，所以加上判断
{
isError = true;
sErrorMsg += "请输入文章内容!\\r";
}

if (isError)
{
// The messages are placed inside single quotes in the script, so a message containing a quote
// would need escaping.
ClientScript.RegisterStartupScript(this.GetType(), "ErrorMsg", "alert('" + sErrorMsg + "');", true);
return;
}

//显示等待动画
Evratia.Common.JsHelper.PlasesWait(true, "正在保存，请稍候...");
model = new SELVEVAN.Model.ArticleModel();
model.ClassID = ClassID;
model.Title = Title;
model.TitleColor = tbx_TitleColor.Value;
model.SubTitle = tbx_SubTitle.Text;
model.Author = tbx_Author.Text;
model.Source = tbx_Source.Text;
model.Editor = tbx_Editor.Value;
model.KeyWords = tbx_KeyWords.Text;

// Three image modes: folder option off keeps remote images and only formats them; on with
// watermark saves them under the upload folder with flag 1 and the configured text and picture; on
// without watermark saves them with flag 0 and no watermark data.
if (chkFolderID.Checked == false)
{
strContent = UploadHelper.FormatRemoteImg(strContent);//格式化远程图片
}
else if (chkWater.Checked == true)
{
strContent = UploadHelper.SaveRemoteImg(strContent, xml_Upload_Folder + "/image/", 1, xml_Upload_WaterText, xml_Upload_WaterPhoto);
}
else
{
strContent = UploadHelper.SaveRemoteImg(strContent, xml_Upload_Folder + "/image/", 0, "", "");
}
model.Content = strContent;

string intro;//摘要
intro = Evratia.Common.StrHelper.BadChar(tbx_Intro.Text.ToString());
if (Evratia.Common.ValidateHelper.IsBlank(intro))
{
// With no intro typed, the intro becomes the first 280 characters of the content after HTML is
// stripped, taken from the already processed content.
intro = Evratia.Common.StrHelper.Left(Evratia.Common.StrHelper.NoHTML(strContent), 280, true);
} 
model.Intro = intro;//摘要; 

isPic = 0;
strPicUrl = PicUrl.Value;
PhotoArray = Evratia.Common.StrHelper.GetPhotoList(strContent);
// A typed picture URL always wins. For example, with PicUrl blank and two images in the content,
// the first image is used, and when images were saved locally a 120 by 90 thumbnail replaces it if
// one could be made.
if (PhotoArray.Count > 0 && ValidateHelper.IsBlank(strPicUrl))//没有指定图片时取内容中的第一张图片
{
strPicUrl = PhotoArray[0].ToString();
if (chkFolderID.Checked == true)
{
strThumb = UploadHelper.MakeThumbnail(strPicUrl, 120, 90, "W");//加载缩略图
if (!ValidateHelper.IsBlank(strThumb))
{
strPicUrl = strThumb;
}
}
}
// IsPic is derived, not read from chkIsPic: it is 1 exactly when a picture URL remains after the
// steps above.
if (!ValidateHelper.IsBlank(strPicUrl))
{
isPic = 1;
}
model.PicUrl = strPicUrl;

model.Hits = Evratia.Common.StrHelper.ToNum(tbx_Hits.Text);
model.IsPic = isPic;//滚动图片;
model.IsTop = CtrlHelper.TF(chkIsTop);
model.IsElite = CtrlHelper.TF(chkIsElite);
model.IsPass = CtrlHelper.TF(chkIsPass);
model.IsSlide = CtrlHelper.TF(chkIsSlide);
model.IsTitleNews = CtrlHelper.TF(chkTitleNews);//外部转向 
model.TitleUrl = tbxTitleUrl.Text; //外部转向地址
model.AddTime =Evratia.Common.ConvertHelper.ToDateTime(tbx_AddDate.Text);
// The folder uses the class directory plus the current year and month, not the entered AddTime, so
// a back-dated article still lands in this month's folder.
model.DatePath = cBLL.Detail(ClassID).ClassDir + Evratia.Common.DateHelper.YearMonth(System.DateTime.Now) + "/";//子栏目文件路径
// FilePath adds a timestamp plus random suffix to the date folder so two articles saved in the
// same second still get distinct names.
model.FilePath = model.DatePath + Evratia.Common.StrHelper.DateTimeRandom("yyyyMMddHHmmss", 6);
model.UserName = EmpName;

// The returned ID links the attachments below to this article through InfoID.
ID = xBLL.Insert(model);//模型传值，取得插入的ID
if (chkUpfiles.Checked == true)//上传文件
{
//添加文件
if (PicUrls.Value != "")
{
// Each comma-separated entry is one attachment with pipe-separated fields in the order title,
// small picture, file name, type, size; for example "Guide|g.jpg|g.zip|zip|2048" stores title
// Guide and size 2048. Blank entries and entries with a blank title are skipped.
urlArry = PicUrls.Value.Split(',');//下载地址
for (i = 0; i < urlArry.Length; i++)
{
if (urlArry[i].Trim().Length > 0)
{
upArr = urlArry[i].Split('|');
if (upArr[0].Trim().Length > 0)
{
SELVEVAN.Model.UpfileModel upFile = new SELVEVAN.Model.UpfileModel();
upFile.Title = upArr[0];
upFile.SmallPic = upArr[1];
upFile.Filename = upArr[2];
upFile.FileType = upArr[3];
upFile.FileSize = Evratia.Common.StrHelper.ToNum(upArr[4]);
upFile.AddTime = System.DateTime.Now;
upFile.DownNum = 0;
upFile.InfoID = ID;
xBLLUp.Insert(upFile);
}
}
}
}
}
if (chkMake.Checked == true)//生成新闻内容页
{
// The article is reloaded so the folder is created from the DatePath actually stored, before
// MakeArticleFile writes the page into it.
model = xBLL.GetModel(ID);
Evratia.Common.FsoHelper.CreateFolder(model.DatePath);
xHTM.MakeArticleFile(ID);
//隐藏等待动画
Evratia.Common.JsHelper.PlasesWait(false, "");
Response.Write("新闻文章添加完成，内容页已生成\\n\\r请点击 “返回原栏目” 继续添加\\n\\r或点击 “编辑文章” 继续编辑文章");
}
else
{
//隐藏等待动画
Evratia.Common.JsHelper.PlasesWait(false, "");
Response.Write("新闻文章添加完成\\n\\r请点击 “返回原栏目” 继续添加\\n\\r或点击 “编辑文章” 继续编辑文章");
}
}

private void Edit(int ID)
{
string fileList;
SELVEVAN.Model.ArticleModel model;

model = xBLL.GetModel(ID);
if (model == null)
{
// A missing article sends the user to the error page instead of showing an empty form.
Response.Redirect("Error.aspx?t=3&m=" + Server.UrlEncode("新闻文章不存在"));
return;
}
ddlParentID.SelectedValue = model.ClassID.ToString();

tbx_Title.Text = model.Title;
tbx_TitleColor.Value = model.TitleColor;
// A stored colour shows a swatch image tinted with that colour; no colour shows the picker image.
if (model.TitleColor != "")
{
TitleColorShow.Src = @"Images/Rect.gif";
TitleColorShow.Style.Add("background-color", model.TitleColor);
}
else
{
TitleColorShow.Src = @"Images/Select.gif";
}
tbx_SubTitle.Text = model.SubTitle;
tbx_KeyWords.Text = model.KeyWords;
tbx_Author.Text = model.Author;
tbx_Source.Text = model.Source;
tbx_Editor.Value = model.Editor;
tbx_AddDate.Text = model.AddTime.ToString();
tbx_Hits.Text = model.Hits.ToString();

chkIsPass.Checked = Convert.ToBoolean(model.IsPass);
chkIsTop.Checked = Convert.ToBoolean(model.IsTop);
chkIsElite.Checked = Convert.ToBoolean(model.IsElite);
chkIsSlide.Checked = Convert.ToBoolean(model.IsSlide);
chkTitleNews.Checked = Convert.ToBoolean(model.IsTitleNews);

tbx_Content.Value = model.Content;
PicUrl.Value = model.PicUrl;
tbxTitleUrl.Text = model.TitleUrl;
tbx_Intro.Text = model.Intro;
// When the article has a picture, the picture box is checked and its URL row is hidden.
if (model.IsPic == 1)
{
chkIsPic.Checked = true;
trpic1.Attributes.Add("style", "display:none");
}
fileList = xBLLUp.GetFileList(ID);//绑定文件上传
// The attachment list string is used as both text and value of the list box; nothing is bound when
// the article has none.
if (fileList != "")
{
CtrlHelper.BindCtrl(fileList, fileList, DownUrls);
}
}


private void Update(int ID)
{
string strContent, Title, strTitleUrl, strPicUrl, strThumb;
int ClassID;
SELVEVAN.Model.ArticleModel model;
int isPic = 0;
System.Collections.ArrayList PhotoArray;
string strTemp = "";
bool isError = false;
string[] urlArry;
int i;
string[] upArr;

ClassID = Evratia.Common.StrHelper.ToNum(ddlParentID.SelectedValue);
if (ClassID == 0 || cBLL.HaveChild(ClassID))//判断父栏目是否存在
{
isError = true;
strTemp += "请选择正确的父栏目!父栏目存在下级栏目的栏目不能增加内容!父栏目设为外部链接的栏目不能增加内容!";
}

Title = Evratia.Common.StrHelper.BadChar(tbx_Title.Text);
if (ValidateHelper.IsBlank(Title))//判断“文章标题是否为空”
{
isError = true;
strTemp += "请输入文章标题!\\r";
}

strTitleUrl = Evratia.Common.StrHelper.BadChar(tbxTitleUrl.Text);
if (chkTitleNews.Checked == true && ValidateHelper.IsBlank(strTitleUrl))//外部转向时须填写转向地址
{
isError = true;
strTemp += "请输入外部转向地址!\\r";
}

strContent = tbx_Content.Value;
if (ValidateHelper.IsBlank(strContent) && chkTitleNews.Checked == false)//如果是转移扩展，没有内容可传过去，所以加上判断
{
isError = true;
strTemp += "请输入文章内容!\\r";
}

if (isError)
{
// Unlike Insert, errors here leave the page through a redirect to the error page, so the user's
// form input is not redisplayed.
Response.Redirect("Error.aspx?t=3&m=" + Server.UrlEncode(strTemp));
return;
}

//显示等待动画
Evratia.Common.JsHelper.PlasesWait(true, "正在保存，请稍候...");
// DatePath and FilePath are not set on this model; the page generation below takes DatePath from
// the stored record it reloads.
model = new SELVEVAN.Model.ArticleModel();
model.ID = ID;
model.ClassID = ClassID;
model.Title = Title;
model.TitleColor = tbx_TitleColor.Value;
model.SubTitle = tbx_SubTitle.Text;
model.Author = tbx_Author.Text;
model.Source = tbx_Source.Text;
model.Editor = tbx_Editor.Value;
model.KeyWords = tbx_KeyWords.Text;

if (chkFolderID.Checked == false)
{
strContent = UploadHelper.FormatRemoteImg(strContent);//格式化远程图片
}
else if (chkWater.Checked == true)
{
strContent = UploadHelper.SaveRemoteImg(strContent, xml_Upload_Folder + "/image/", 1, xml_Upload_WaterText, xml_Upload_WaterPhoto);
}
else
{
strContent = UploadHelper.SaveRemoteImg(strContent, xml_Upload_Folder + "/image/", 0, "", "");
}
model.Content = strContent;

string intro;//摘要
intro = Evratia.Common.StrHelper.BadChar(tbx_Intro.Text.ToString());
if (Evratia.Common.ValidateHelper.IsBlank(intro))
{
intro = Evratia.Common.StrHelper.Left(Evratia.Common.StrHelper.NoHTML(strContent), 280, true);
}
model.Intro = intro;//摘要;

isPic = 0;
strPicUrl = PicUrl.Value;
PhotoArray = Evratia.Common.StrHelper.GetPhotoList(strContent);
if (PhotoArray.Count > 0 && ValidateHelper.IsBlank(strPicUrl))//以前也没有图片
{
strPicUrl = PhotoArray[0].ToString();
if (chkFolderID.Checked == true)
{
strThumb = UploadHelper.MakeThumbnail(strPicUrl, 120, 90, "W");//加载缩略图
if (!ValidateHelper.IsBlank(strThumb))
{
strPicUrl = strThumb;
}
}
}
if (!ValidateHelper.IsBlank(strPicUrl))
{
isPic = 1;
}
model.PicUrl = strPicUrl;

model.Hits = Evratia.Common.StrHelper.ToNum(tbx_Hits.Text);
model.IsPic = isPic;//滚动图片;
model.IsTop = CtrlHelper.TF(chkIsTop);
model.IsElite = CtrlHelper.TF(chkIsElite);
model.IsPass = CtrlHelper.TF(chkIsPass);
model.IsSlide = CtrlHelper.TF(chkIsSlide);
model.IsTitleNews = CtrlHelper.TF(chkTitleNews);//外部转向 
model.TitleUrl = tbxTitleUrl.Text;//外部链接地址
// This parse does not go through ConvertHelper as Insert does, so text that is not a valid date
// throws here.
model.AddTime = Convert.ToDateTime(tbx_AddDate.Text);
model.UserName = EmpName;

xBLL.Update(model);
// Attachments are replaced only when the upload option is checked: the old ones are deleted and
// the posted list is inserted again, so leaving it unchecked keeps the existing attachments.
if (chkUpfiles.Checked == true)//上传文件
{
//删除原相关文件
xBLLUp.Del(ID);
//添加文件
if (PicUrls.Value != "")
{
urlArry = PicUrls.Value.Split(',');//下载地址
for (i = 0; i < urlArry.Length; i++)
{
if (urlArry[i].Trim().Length > 0)
{
upArr = urlArry[i].Split('|');
if (upArr[0].Trim().Length > 0)
{
SELVEVAN.Model.UpfileModel upFile = new SELVEVAN.Model.UpfileModel();
upFile.Title = upArr[0];
upFile.SmallPic = upArr[1];
upFile.Filename = upArr[2];
upFile.FileType = upArr[3];
upFile.FileSize = Evratia.Common.StrHelper.ToNum(upArr[4]);
upFile.AddTime = System.DateTime.Now;
upFile.DownNum = 0;
upFile.InfoID = ID;
xBLLUp.Insert(upFile);
}
}
}
}
}
if (chkMake.Checked == true)//生成新闻内容页
{
model = xBLL.GetModel(ID);
Evratia.Common.FsoHelper.CreateFolder(model.DatePath);
xHTM.MakeArticleFile(ID);
//取消等待动画
Evratia.Common.JsHelper.PlasesWait(false, "");
Response.Write("新闻文章修改完成，内容页已生成");
}
else
{
//取消等待动画
Evratia.Common.JsHelper.PlasesWait(false, "");
Response.Write("新闻文章修改完成");
}
}

protected override void OnInit(EventArgs e)
{
// Designer setup runs before the base OnInit so any handlers it wires exist before initialisation
// events fire.
InitializeComponent();
base.OnInit(e);
}

private void InitializeComponent()
{
}

}
}
