/*
 * Lists the passed comments of the article named by the InfoID query value and takes new ones.
 * Page_Load reads InfoID on every request, but only the first request checks the article, fills
 * the master page's title and head literals and sets up Pager. Init_Data binds the current page of
 * comments on every load and again after Pager_PageChanged. Submit1_ServerClick checks the form
 * and stores a new comment.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;

namespace SELVEVAN.WebUI
{
	public class Comment : BasePage
	{
		CommentBLL cmtBll = new CommentBLL();
		ArticleBLL articleBll = new ArticleBLL();
		int m_InfoID;
		protected Repeater rp_Article;
		protected Wuqi.Webdiyer.AspNetPager Pager;
		protected HtmlInputText tbxName;
		protected RadioButtonList rblFace;
		protected HtmlTextArea tbxContent;
		protected TextBox tbxPasscode;
		protected HtmlInputSubmit Submit1;

		public Comment()
		{
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			m_InfoID = StrHelper.GetNum(this, "InfoID");//从网址中获取信息ID
			if (this.Page.IsPostBack == false)
			{
				if (m_InfoID == 0)
				{
					JsHelper.Alert("");
					return;
				}
				ArticleModel m = articleBll.GetModel(m_InfoID);//读取文章
				if (m == null)
				{
					JsHelper.Alert("");
					return;
				}


				string strID = "" + HttpUtility.HtmlEncode(m.FilePath + xml_Folder_FileExt) + "" + HttpUtility.HtmlEncode(m.Title) + ""; 

				Literal TitleLiteral = (Literal)Master.FindControl("TitleLiteral");
				TitleLiteral.Text =
				"<title>" +
				xml_WebSite_WebTitle +
				" - " +
				HttpUtility.HtmlEncode(m.Title) +
				"</title>";

				Literal HeadLiteral = (Literal)Master.FindControl("HeadLiteral");
				HeadLiteral.Text =
				"<link rel=\"stylesheet\" type=\"text/css\" href=\"" +
				xml_Folder_Install +
				"css/comment.css\">" + xml_WebSite_WebTitle + "" + strID + "";

				CtrlHelper.Pager(xml_BBS_PageSize, 8, Pager);//读取留言列表
			}
			// Postback events run after Load, so on a page change this first binds with the old
			// index, and Pager_PageChanged then binds again with the new one.
			Init_Data();
		}

		private void Init_Data()
		{
			string sqlWhere = "IsPass=1 and InfoID=" + m_InfoID;
			// o[0] is taken as this page's CommentModel array and o[1] as the total count that
			// BindCtrl gives the pager.
			object[] o = cmtBll.GetList(sqlWhere, Pager.CurrentPageIndex, Pager.PageSize);
			CtrlHelper.BindCtrl(StrHelper.ToNum(o[1].ToString()), (CommentModel[])o[0], rp_Article, Pager);
		}

		protected void Pager_PageChanged(Object src, EventArgs e)
		{
			Init_Data();
		}

		#region Web 窗体设计器生成的代码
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

		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			int iFace;
			string strPasscode = StrHelper.BadChar(tbxPasscode.Text);
			string strName = StrHelper.BadChar(tbxName.Value);

			iFace = StrHelper.ToNum(rblFace.SelectedItem.Value);//取得头像

			string strContent = StrHelper.BadChar(tbxContent.Value);//对内容作安全进度处理
			// Each failed check appends its message key, so one alert can report several errors at
			// once.
			string strErrMsg = "";
			if (m_InfoID == 0)
			{
				strErrMsg += "cmt_unfind";
			}
			if (ValidateHelper.IsBlank(strPasscode))
			{
				strErrMsg += "";
			}
			if (strPasscode != EncryptHelper.Decrypt(Request.Cookies["CheckCode"].Value.ToString()))
				strErrMsg += "code_err";
			if (ValidateHelper.IsBlank(strName))
			{
				strErrMsg += "name_notnull";
			}
			if (ValidateHelper.IsBlank(strContent))
			{
				strErrMsg += "content_isnull";
			}
			if (StrHelper.Length(strContent) > xml_BBS_ContentLen)
			{
				strErrMsg += "content_islen" + xml_BBS_ContentLen + "";
			}
			// Entries are separated by '|' and empty ones are skipped. Matching is a
			// case-insensitive substring test, so "abc" rejects "xABCy".
			string[] arr = xml_BBS_BadWords.Split('|');
			for (int i = 0; i <= arr.Length - 1; i++)
			{
				if (arr[i].Length > 0 && strContent.ToLower().IndexOf(arr[i].ToLower()) >= 0)
				{
					strErrMsg += "content_isbad";
				}
			}

			if (ValidateHelper.IsBlank(strErrMsg) == false)
			{
				JsHelper.Alert(strErrMsg);
				return;
			}
			// The CheckCode cookie is expired only after every check passes, which tells the
			// browser to drop it so the same code is not sent with a later post.
			Response.Cookies["CheckCode"].Expires = DateTime.Now.AddDays(-1);

			CommentModel m = new CommentModel();
			m.InfoID = m_InfoID;
			m.Name = strName;
			m.Face = iFace;
			m.Content = strContent;
			m.IP = Request.UserHostAddress.ToString();
			m.AddTime = System.DateTime.Now;
			m.IsUser = 0;
			m.UserName = "";

			// With CheckTF at 1 the comment is stored with IsPass=0, and Init_Data's IsPass=1
			// filter hides it until it is approved; otherwise it is listed at once.
			if (xml_BBS_CheckTF == 1)
			{
				m.IsPass = 0;
				cmtBll.Insert(m);
				JsHelper.AlertUrl("cmt_success_check", "/Comment.aspx?InfoID=" + m_InfoID.ToString());
			}
			else
			{
				m.IsPass = 1;
				cmtBll.Insert(m);
				JsHelper.AlertUrl("cmt_success", "/Comment.aspx?InfoID=" + m_InfoID.ToString());
			}
		}
	}
}
