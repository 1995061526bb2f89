/*
 * Public list of friend links. On first load it sets the master page's title and meta literals,
 * sets up the pager and binds the first page of links whose IsPass is 1 into the repeater. Each
 * pager change binds again for the pager's current page.
 */
using System;   
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SELVEVAN.Model;
using SELVEVAN.BLL;
using Evratia.Common;
using Wuqi.Webdiyer;

namespace SELVEVAN.WebUI
{
	public class Link : BasePage
	{
		protected System.Web.UI.WebControls.Repeater Dgd_friendlink;
		protected AspNetPager Pager;
	
		SELVEVAN.BLL.LinkBLL xBLL = new SELVEVAN.BLL.LinkBLL();
		SELVEVAN.BLL.MakeHtml MH=new SELVEVAN.BLL.MakeHtml();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
				((Literal)Master.FindControl("Seo_title")).Text = "友情链接列表 - " + this.xml_WebSite_WebTitle + "";
				((Literal)Master.FindControl("Seo_meta")).Text = "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + xml_Folder_Install + "/style.css\" />\r\n<meta name=\"Keywords\" Content=\"友情链接列表," + this.xml_WebSite_WebTitle + "\" />\r\n<meta name=\"Description\" content=\"友情链接列表,\" />";
				CtrlHelper.Pager(10, 10, this.Pager);
				Bindgrid();
			}
		}



		#region 记录绑定

		private void Bindgrid()
		{
			string str = "IsPass=1";
			object[] obj = xBLL.GetList(str, this.Pager.CurrentPageIndex, this.Pager.PageSize);
            
			// Of the array GetList returns, element 1 is turned into a number and element 0 must
			// be a LinkModel[], or the cast throws.
			CtrlHelper.BindCtrl(StrHelper.ToNum(obj[1].ToString()), (LinkModel[])obj[0], Dgd_friendlink, Pager);
		}
         

		protected void Pager_PageChanged(object src, EventArgs e)
		{
			Bindgrid();
		}



		protected string GetLogo(int TypeID,string Logo)
		{
			if(TypeID==2)
			{
				// Joining with empty strings turns a null Logo into an empty string, and any
				// TypeID other than 2 also gives an empty string.
				return "" + Logo + "";
			}
			return "";
		}
		#endregion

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
	}
}
