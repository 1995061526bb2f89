/*
 * Reads and writes rows of the Upfile table through one Database object, created for each instance
 * from the name SELVEVAN and shared by every method. Insert adds named parameters to that object
 * before it runs the SQL. The other methods build SQL by appending integer ids or a filter string
 * from the caller. Methods that read rows pass each DataRow through Popuplate to build UpfileModel
 * objects, while GetFileList turns rows into HTML blockquotes with links.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Text;

using System.Data;

using SELVEVAN.Model;

using Evratia.Data;

using Evratia.Common;

namespace SELVEVAN.Access
{
	/// <summary>
	/// 数据访问类:Upfile
	/// </summary>
	public class UpfileDA
	{
		private Database db = DataManager.CreateDB("SELVEVAN");
		
		/// <summary>
		/// 新增数据
		/// </summary>
		public void Insert(UpfileModel model)
		{
		
			// The parameters go onto the shared db object before the statement runs, and each name
			// must match an @ placeholder below; FID, AddTime and DownNum are not supplied here.
			db.AddPara("Title", model.Title);
			db.AddPara("SmallPic", model.SmallPic);
			db.AddPara("Filename", model.Filename);
			db.AddPara("FileType", model.FileType);
			db.AddPara("FileSize", model.FileSize);
			db.AddPara("infoID", model.InfoID);

			string strSql = "insert into [Upfile] ("+
					"Title, "+
					"SmallPic, "+
					"Filename, "+
					"FileType, "+
					"FileSize, "+
					"infoID)"+
				" values (" +
					"@Title, " +
					"@SmallPic, " +
					"@Filename, " +
					"@FileType, " +
					"@FileSize, " +
					"@infoID)";
			db.ExecuteNonQuery(strSql);
			
		}
		/// <summary>
		/// 获得一个对象实体
		/// </summary>
		public UpfileModel GetModel(int ID)
		{
		
			UpfileModel model = null;
			// Because of the null check below, GetModel returns null whenever db.DataRow gives no
			// row for this FID.
			DataRow dr = db.DataRow("select FID, Title, SmallPic, Filename, FileType, FileSize, AddTime, DownNum, infoID from [Upfile] where FID=" + ID);
			if(dr != null) 
			{
				model = Popuplate(dr);
			}
			return model;
			
		}
		/// <summary>
		/// 获得文件列表
		/// </summary>
		public string GetFileList(int InfoID)
		{
			string FileStr="";
			DataTable dt;
			// A zero or negative InfoID skips the query and returns an empty string; otherwise
			// each row adds one blockquote showing the filename in brackets, then as the href and
			// the link text.
			if(InfoID>0)
			{
				string sqlStr="select * from Upfile where infoID="+InfoID;
				dt=db.DataTable(sqlStr);
				foreach(DataRow dr in dt.Rows)
				{
					FileStr+="<blockquote style='color:#666666;font-size:9pt;"; 
					FileStr+="line-height:13.5pt'>["; 
					FileStr+=dr["Filename"].ToString(); 
					FileStr+="]<a href=\"";
					FileStr+= dr["Filename"].ToString()+"\">";
					FileStr+=  dr["Filename"].ToString(); 
					FileStr+="</a></blockquote>";
				}
				dt.Clear();
			}
			return StrHelper.TrimEnd(FileStr);
		}
		/// <summary>
		/// 删除数据
		/// </summary>
		public void Del(int ID)
		{
			// This overload deletes every row whose infoID equals the argument, not one row by
			// FID.
			db.ExecuteNonQuery("delete from [Upfile] where infoID=" + ID);
		}	
		public void Del(string ID)
		{
			// Example: "3, '7',x" splits into "3", " '7'" and "x"; trimming spaces and quotes
			// parses 3 and 7, and x is dropped, giving "FID in (3,7)". A null string, or one with
			// no valid numbers, returns without running a query.
			List<string> ids = new List<string>();
			if(ID != null)
			{
				foreach(string part in ID.Split(','))
				{
					int value;
					if(int.TryParse(part.Trim(' ', '\''), out value)) ids.Add(value.ToString());
				}
			}
			if(ids.Count == 0) return;
			db.ExecuteNonQuery("delete from [Upfile] where FID in (" + string.Join(",", ids.ToArray())+")");
		}	
		/// <summary>
		/// 获取全部列表
		/// </summary>
		public UpfileModel[] GetList(int  InfoID)
		{
			ArrayList list = new ArrayList();
			string strSql = "select * from [Upfile] where InfoID=" + InfoID;			
			DataTable dt = db.DataTable(strSql);
			foreach(DataRow dr in dt.Rows)
			{
				list.Add(Popuplate(dr));
			}
			dt.Clear();
			return (UpfileModel[])list.ToArray(typeof(UpfileModel));
		}
		
		
		/// <summary>
		/// 获取全部列表与总数
		/// </summary>
		public object[] GetList(string sWhere,int CurrentPageIndex,int PageSize)
		{
			StringBuilder strSql = new StringBuilder();
			// The "where 1=1" lets a non-blank sWhere be added after "and" as raw SQL text; the
			// count runs first because Paging needs RecordCount.
			strSql.Append("select count(*) from [Upfile] where 1=1 ");
			if(!ValidateHelper.IsBlank(sWhere)) strSql.Append("and " + sWhere);
			int RecordCount = db.GetInt(strSql.ToString());
			ArrayList list = new ArrayList();
			
			// The builder is emptied and reused for the paged query, which gets the table name,
			// the column list, FID twice and the same sWhere.
			strSql.Remove(0,strSql.Length);
			strSql.Append(PageHelper.Paging(PageSize,CurrentPageIndex,RecordCount,"Upfile","*","FID","FID",false,sWhere));
			
			DataTable dt = db.DataTable(strSql.ToString());
			foreach(DataRow dr in dt.Rows)
			{
				list.Add(Popuplate(dr));
			}
			dt.Clear();
			// Element 0 holds the page as an UpfileModel[], and element 1 holds the total count as
			// a boxed int.
			return new object[2]{(UpfileModel[])list.ToArray(typeof(UpfileModel)),RecordCount};
		}
		/// <summary>
		/// 更新下载次
		/// </summary>
		public void DownNum(int ID)
		{
			// The count goes up inside one UPDATE, so the current value never has to be read
			// first.
			db.ExecuteNonQuery("update Upfile set downNum=downNum+1 where FID="+ID.ToString());
		
		}
		/// <summary>
		/// The row must contain all nine columns read here, and Convert.ToDateTime throws if
		/// AddTime is DBNull.
		/// </summary>
		protected UpfileModel Popuplate(DataRow dr)
		{
			UpfileModel model = new UpfileModel();			
			model.FID = ConvertHelper.ToInt(dr["FID"]);
			model.Title = ConvertHelper.ToString(dr["Title"]);
			model.SmallPic = ConvertHelper.ToString(dr["SmallPic"]);			
			model.Filename = ConvertHelper.ToString(dr["Filename"]);
			model.FileType = ConvertHelper.ToString(dr["FileType"]);
			model.FileSize = ConvertHelper.ToInt(dr["FileSize"]);
			model.AddTime = Convert.ToDateTime(dr["AddTime"]);
			model.DownNum = ConvertHelper.ToInt(dr["DownNum"]);
			model.InfoID = ConvertHelper.ToInt(dr["infoID"]);
			return model;
		}
	}
}
