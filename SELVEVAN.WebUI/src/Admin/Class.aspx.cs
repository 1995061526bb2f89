/*
 * An admin page that lists site categories in a DataGrid and lets an operator delete a category,
 * page through the list, create a folder for every category, and rebuild each category's title,
 * keywords, description and navigation bar. All handlers share the mg_BLL instance. Page_Load
 * binds the grid on every request, and handlers that change data or paging bind it again
 * afterwards. The delete and both bulk handlers call IsDel() before doing anything else. The bulk
 * handlers stream progress to the browser by writing and flushing the response once per category
 * row.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Web.UI;
using System.Data;
using System.Text;
using SELVEVAN.Model;
using SELVEVAN.BLL;
using Evratia.Common;

namespace SELVEVAN.WebUI.Admin
{
	/// <summary>
	/// 后台管理栏目维护列表页类
	/// </summary>
	public class Class : BaseAdmin
	{
		protected HtmlForm frm_Class;
		protected HtmlInputButton btnAdd;
		protected HtmlInputButton btnFolderCreate;
		protected HtmlInputButton Button1;
		protected DataGrid DataGrid1;

		/// <summary>
		/// One business-layer object per page request, used by every handler below.
		/// </summary>
		SELVEVAN.BLL.ClassBLL mg_BLL = new SELVEVAN.BLL.ClassBLL(); 
		
		/// <summary>
		/// 后台管理栏目维护列表页载入类
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			// Page_Load runs before postback control events, so this first binding happens before
			// any delete or paging change; handlers rebind to show their results.
			PageBegin("class");
			BindGrid();
		}
		
		/// <summary>
		/// 绑定栏目列表
		/// </summary>
		private void BindGrid()
		{
		    Evratia.Common.CtrlHelper.BindCtrl(mg_BLL.dgBind(),DataGrid1);
		}
		
		/// <summary>
		/// DataGrid_Delete事件
		/// </summary>
		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
		    IsDel();
		    	// ItemIndex is the row's position on the current page, and DataKeys maps that
		    	// position to the clicked row's ClassID.
		    	int _ClassID=Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]);
				
				// A category with children is refused: the alert is written and nothing on disk or
				// in the data is touched.
				if(mg_BLL.HaveChild(_ClassID))
				{
					Response.Write("<script>alert('此栏目下还有子栏目,不能删除');</script>");
					return;
				}
				else
				{
				    ClassModel fm = mg_BLL.Detail(_ClassID);
				    if(fm != null)
				    {
				        // The folder is removed before the record. If Detail returns null, neither
				        // is removed, but the success alert below is still written.
				        FsoHelper.DeleteChildFolder(fm.ClassDir);
        				Hashtable ht = new Hashtable(); 
        				ht.Add("ClassID", _ClassID); 
						mg_BLL.Del(ht); 
						BindGrid();
				    }
					Response.Write("<script>alert('删除成功');</script>");
				}
				
		}
		
		public void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e) 
		{ 
			// The new page index must be set before rebinding, or the grid redraws the old page.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindGrid();
		} 
		
		/// <summary>
		///  DataGrid1_ItemDataBound 事件
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{     switch (e.Item.ItemType) 
              {
              case ListItemType.Item:
              case ListItemType.AlternatingItem:
              case ListItemType.EditItem:
              break;
              // Header, footer, pager and separator rows return here, so only data rows get hover
              // styling and a confirm prompt.
              default:
              return;
              }
              
			e.Item.Attributes["onmouseover"] = "this.className = 'Current';"; 
			e.Item.Attributes["onmouseout"] = "this.className = 'MousOut';"; 
			// Expects the ninth cell to hold a Label named lb_Folder with integer text and a
			// LinkButton at Controls[1]; int.Parse throws if the text is not a number.
			TableCell tc = e.Item.Cells[8]; 
			int classID = int.Parse( ((Label)tc.FindControl("lb_Folder")).Text );
			
			LinkButton btn = (LinkButton)tc.Controls[1];
			// A positive value gets the delete prompt; zero or a negative value gets the
			// clear-files prompt.
			if(classID > 0)
			{
    			btn.Attributes.Add("onclick", "return window.confirm('您确定要删除吗？栏目中相对应的文件也将一并删除！')");
			}
			else
			{
    			btn.Attributes.Add("onclick", "return window.confirm('您确定要清空该栏目中的所有文件吗？')");
			}
		}
		
		/// <summary>
		/// 一键生成文件夹
		/// </summary>
		protected void btnFolderCreate_ServerClick(object sender, EventArgs e)
		{
            IsDel();
            JsHelper.PlasesWait(true, "正在生成文件夹,请稍候...");
			int i=0;
			
			DataSet ds = mg_BLL.GetList(0); 
			foreach( DataRow dr in ds.Tables[0].Rows)
			{				
				FsoHelper.CreateFolder(dr["ClassDir"].ToString());
                Response.Flush();
                // Updates a client element named Feng with the running count, so the operator sees
                // progress before the loop ends.
                Response.Write("<script>Feng.innerHTML="+(++i).ToString()+"</script>");
                Response.Flush();
			}
            JsHelper.PlasesWait(false, "");
			JsHelper.Alert("成功生成了"+i+"个文件夹");
			ds.Clear();ds=null;
		}
		
		/// <summary>
		/// 一键生成栏目配置文件,导航条和SEO优化数据
		/// </summary>
		protected void Button1_ServerClick(object sender, EventArgs e)
		{
            IsDel();
            JsHelper.PlasesWait(true, "正在生成栏目配置数据,请稍候...");
			
			int i=0;			
			// One model object is reused for all rows; every property set below is reassigned on
			// each row before Update.
			ClassModel fm = new ClassModel(); 
			DataSet ds = mg_BLL.GetList(0); 
			
			
			foreach( DataRow fc in ds.Tables[0].Rows)
			{
				// Each row starts from the site-wide values. For a site title S, an ancestor path
				// A then B, and the category C, the title becomes "S - A - B - C" and the keywords
				// gain ",A,B,C".
				StringBuilder Title = new StringBuilder(xml_WebSite_WebTitle);
				StringBuilder kw = new StringBuilder(xml_WebSite_MetaKeyWords);
				StringBuilder des = new StringBuilder(xml_WebSite_MetaDescription);
				StringBuilder nav = new StringBuilder("<a href='"+ xml_Folder_Install +"index.html'>首页</a>");
			    
                //生成上级栏目的SEO数据和导航条
				if(Evratia.Common.StrHelper.ToNum(fc["ParentID"].ToString())>0)
				{
				    // Ancestors from ClassPath are appended in the order the rows come back. This
				    // only runs when ParentID converts to a number above zero.
				    DataSet ndsi =	mg_BLL.ClassPath(Evratia.Common.StrHelper.ToNum(fc["ParentID"].ToString()));
				    foreach( DataRow fri in ndsi.Tables[0].Rows)
				    {
				        Title.Append(" - "+fri["ClassName"]);
				        kw.Append(","+fri["ClassName"]);
				        des.Append("&nbsp;"+fri["ClassName"]);
				        nav.Append(" <a href='"+fri["ClassDir"].ToString()+"'>"+fri["ClassName"]+"</a>");
				    }
				}

			    //追加本栏目的SEO数据和导航条
				Title.Append(" - "+fc["ClassName"].ToString());
				kw.Append(","+fc["ClassName"].ToString());
				des.Append("&nbsp;"+fc["ClassName"].ToString());
				nav.Append(" <a href='"+fc["ClassDir"].ToString()+"'>"+fc["ClassName"].ToString()+"</a>");

                fm.ClassID = Convert.ToInt32(fc["ClassID"].ToString());
                fm.ClassName = fc["ClassName"].ToString();
                fm.FolderPath = fc["FolderPath"].ToString();
                fm.ClassDir = fc["ClassDir"].ToString();
				fm.ClassTitle = Title.ToString();
				fm.MetaKeyWord = kw.ToString();
				fm.MetaDescript  = des.ToString();
				fm.ClassNav = nav.ToString();				
				fm.ClassTemplate = fc["ClassTemplate"].ToString();
				fm.FileTemplate = fc["FileTemplate"].ToString();
				
			     // Writes the rebuilt SEO fields and navigation back, keyed by the ClassID set
			     // above.
			     mg_BLL.Update(fm);
                 Response.Flush();
                 Response.Write("栏目："+(++i).ToString()+"....[生成成功]<br>");
                 Response.Flush();
			}
			ds.Clear();

            JsHelper.PlasesWait(false, "");
            JsHelper.Alert("配置数据生成完毕!共生成"+i+"个栏目");
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the grid's event handlers are
			// attached before the page raises any events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.DataGrid1.DeleteCommand += new DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
            this.DataGrid1.ItemDataBound += new DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
		}
		#endregion
	}
}
