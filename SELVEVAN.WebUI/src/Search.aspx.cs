/*
 * Searches articles by title, content or date, optionally limited to a class and its children, and
 * shows the results in pages. On the first load, Page_Load fills the class dropdown and runs
 * Init_Data. Pressing submit with a non-blank keyword, or changing the page, runs Init_Data again.
 * Init_Data checks the chosen sort and keyword, then builds a SQL where clause from the class
 * filter and GetWhere. It fetches only the current page, using the pager's index and size, and
 * binds the rows and total count to the repeater and pager.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Wuqi.Webdiyer;
using SELVEVAN.BLL;
using SELVEVAN.Model;
using Evratia.Common;

namespace SELVEVAN.WebUI
{
	/// <summary>
	/// Search 的摘要说明。
	/// </summary>
	public class Search : BasePage
	{
		protected System.Web.UI.WebControls.DropDownList ddlClassID;
		protected System.Web.UI.WebControls.RadioButtonList ddlSort;
		protected System.Web.UI.WebControls.TextBox tbxKeyWord;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.Label lbl_Path;
		protected System.Web.UI.WebControls.Literal ltl_Key;
		protected System.Web.UI.WebControls.Repeater rp_Article;
		protected  AspNetPager Pager;
		ClassBLL bll=new ClassBLL();

		ArticleBLL articleBll=new ArticleBLL();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			((Literal)Master.FindControl("TitleLiteral")).Text = "<title>搜索- "+xml_WebSite_WebTitle+"</title>";
			((Literal)Master.FindControl("MateLiteral")).Text = @"<meta http-equiv=""Content-Type"" content=""text/html; charset=gb2312"" /><link rel=""stylesheet"" href=""/"+xml_Folder_Install+@"team.css"" type=""text/css"" media=""all"" /><meta name=""Author"" content="""+xml_WebSite_WebTitle+@""">";
			// The pager is configured on every request, postbacks included, before Init_Data reads
			// its page index and size.
			CtrlHelper.Pager(10,10,Pager);
			if(!IsPostBack)
			{
				Init_Data();
				//绑定类别树
				CtrlHelper.SetCtrl("","0","","ClassID","ClassName",this.bll.ddlBind(0),ddlClassID);
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
		
			this.Pager.PageChanged += new System.EventHandler(this.Pager_PageChanged);

		}
		#endregion

		private void Init_Data()
		{			
			int SortID=StrHelper.ToNum(ddlSort.SelectedValue);//该排序条件
			string KeyWord=StrHelper.BadChar(tbxKeyWord.Text);

			// Results are hidden when no sort is chosen, the keyword is empty, or a date search
			// (sort 3) has a keyword that ChkDate rejects.
			if (SortID==0 || KeyWord=="" || (SortID==3 && !ChkDate(KeyWord)))
			{
				ltl_Key.Text="请输入查询关键字或有效的排序条件。";
				rp_Article.Visible=false;
				Pager.Visible=false;
			}
			else
			{
				ltl_Key.Text="<p><strong>"+KeyWord+"</strong> 的搜索结果";
				rp_Article.Visible=true;
				Pager.Visible=true;

				string strWhere="1=1";
				int classID=StrHelper.ToNum(ddlClassID.SelectedValue);
				// The returned comma list has its outer commas trimmed before use. For example,
				// "3,5," becomes "ClassID in (3,5)". An empty list adds no class filter.
				string childClass=bll.ClassIDByParentID(classID);
				if (childClass!="")
				{
					strWhere+=" and ClassID in ("+childClass.Trim(',')+")";
				}
							
				strWhere+=" "+GetWhere(SortID,KeyWord);

				object[] obj=articleBll.GetList(strWhere,Pager.CurrentPageIndex,Pager.PageSize);
				
				// The code treats obj[0] as the page's ArticleModel array and obj[1] as the total
				// row count.
				CtrlHelper.BindCtrl(StrHelper.ToNum(obj[1].ToString()),(ArticleModel[])obj[0],rp_Article,Pager);
			}
			
		}

		private void Pager_PageChanged(object src, System.EventArgs e)
		{
			Init_Data();
		}

		public string GetWhere(int sort,string key)
		{
			string sWhere="";		
			// Single quotes are doubled before the key is placed in SQL. For example, sort 1 with
			// O'Neil gives " and Title like '%O''Neil%'". Any sort other than 1, 2 or 3 returns an
			// empty string.
			key=(key==null)?"":key.Replace("'","''");
		
			switch(sort)
			{
				case 1:
					sWhere=" and Title like '%"+key+"%'";
					break;
				case 2:
					sWhere=" and Content like '%"+key+"%'";
					break;
				case 3:
					sWhere=" and AddTime>'"+key+"'";
					break;
			}
			return sWhere;			
		}	
		
		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			if (ValidateHelper.IsBlank(tbxKeyWord.Text)) 
			{
				JsHelper.Alert("搜索条件不能为空...");
				return;
			}
			Init_Data();
		}

		/// <summary>
		/// Any exception from DateTime.Parse, including one for null input, makes this return
		/// false.
		/// </summary>
		private bool ChkDate(string str)
		{
			//检查一个字符串是否是日期型
			try
			{
				DateTime d = DateTime.Parse(str);
				return true;
			}
			catch
			{
				return false;
			}
		}

	}
}
