/*
 * Shows an admin-only grid of classes and builds per-row update and delete links. Page_Load calls
 * CheckLogin on every request, then binds the grid only on the first load. The data comes from
 * LoadSiteMessage, which prepends a synthetic root row to the table returned by ClassBrowse. As
 * each row binds, dgClass_ItemDataBound reads the ID and child-count values from fixed cell
 * positions to build its links and enable or disable them. SetCache and GetCache wrap Application
 * state shared by every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SELVEVAN.BLL;
using Evratia.Common;


namespace SELVEVAN.WebUI.Admin
{
	/// <summary>
	/// ClassBrowse 的摘要说明。
	/// </summary>
	public class ClassBrowse : BaseAdmin
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid dgClass;
		ClassBLL bll=new ClassBLL();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			CheckLogin();
			if(!IsPostBack)
				GetList();
	
		
		}

		void GetList() 
		{			
			dgClass.DataSource = LoadSiteMessage();
			dgClass.DataBind();
		}

		public DataTable GetTable() {
			return (DataTable)GetCache("Table_Class");
		}	
		
		public DataTable LoadSiteMessage()
		{
			DataTable dt=bll.ClassBrowse();

			// The label for the synthetic row defaults to the fixed root text, but a non-blank
			// keyWord request value replaces it.
			string upName="根目录";
			if (!ValidateHelper.IsBlank(StrHelper.GetStr(this,"keyWord")))
			{
				upName=StrHelper.GetStr(this,"keyWord");
			}
			// Every column assigned here must exist in the table ClassBrowse returns, or the
			// assignment throws.
			DataRow dr=dt.NewRow();
			dr["ID"]=0;
			dr["ClassName"]=upName;
			dr["ClassID"]=0;
			dr["Tops"]=0;
			dr["Child"]=0;
			// Inserting at index 0 makes this row bind first in the grid, ahead of all real
			// classes.
			dt.Rows.InsertAt(dr,0);
			return dt;
			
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
			this.dgClass.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgClass_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// 将数据保存到 Cache 里 
		/// </summary>
		/// <param name="key">缓存对象的键.</param>
		/// <param name="value">要缓存的对象.</param>
		public static void SetCache(string key, object value)
		{
			// Lock and UnLock around Set serialize writers to Application state, which every
			// request shares.
			HttpContext.Current.Application.Lock();
			HttpContext.Current.Application.Set(key,value);
			HttpContext.Current.Application.UnLock();
		}
		public static object GetCache(string key)
		{
			return HttpContext.Current.Application[key];
		}

		private void dgClass_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
				
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.EditItem)
			{
				int intClassID = StrHelper.GetNum(this,"KeyWord");
				int intParentID = StrHelper.GetNum(this,"ClassID");

				// Cells[3] and Cells[4] must hold integer text, or int.Parse throws during
				// binding.
				int intID = int.Parse(e.Item.Cells[3].Text);
				int intPID = StrHelper.GetNum(this,"parentid");
				int intIsParent = int.Parse(e.Item.Cells[4].Text);

				HyperLink btnUpdate = (HyperLink)e.Item.FindControl("LinkUpdate");
				HyperLink btnDelete = (HyperLink)e.Item.FindControl("LinkDel");

				HtmlInputCheckBox cb = (HtmlInputCheckBox)e.Item.FindControl("cb_Select");
			
				cb.Visible = true;
				// The delete link passes cell 3 as keyWord and cell 0 as parentid, while the
				// update link passes cell 3 for both.
				btnDelete.NavigateUrl="?action=del&keyWord="+e.Item.Cells[3].Text+"&parentid="+e.Item.Cells[0].Text;
				btnUpdate.NavigateUrl="?action=upclass&keyWord="+e.Item.Cells[3].Text+"&parentid="+e.Item.Cells[3].Text;
				// Any nonzero value in cell 4 disables both links, but only a positive value also
				// disables the checkbox. For example, 2 disables all three, 0 leaves all three
				// enabled, and -1 disables the links but not the checkbox.
				if (!(int.Parse(e.Item.Cells[4].Text)==0) ) 
				{
					btnUpdate.Enabled = false;
					btnDelete.Enabled = false;				
				}
				if (int.Parse(e.Item.Cells[4].Text)>0) 
				{
					cb.Disabled=true;
				}

			}
		}
		
	}
}
