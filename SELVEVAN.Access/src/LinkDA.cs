/*
 * Reads and writes rows of the Cms_Link table through one Database instance held by each LinkDA,
 * and turns every fetched row into a LinkModel through Popuplate. Insert, Update and Del queue
 * named parameters on that shared instance and then run the command. GetDetail and Action build
 * their SQL text around an integer ID. The two GetList overloads return either one page with the
 * total record count or every row of a caller-supplied query.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using Evratia.Data;
using SELVEVAN.Model;
using Evratia.Common;

namespace SELVEVAN.Access
{
	public class LinkDA
	{
		/// <summary>
		/// All methods share this one handle, including the parameters queued on it with AddPara.
		/// </summary>
		Database db = DataManager.CreateDB("SELVEVAN");
		
		#region 数据插入
		public void Insert(LinkModel model)  
		{
			// Each AddPara name must match an @ placeholder in the command text below; ID and
			// AddTime are not supplied here.
			db.AddPara("Name", model.Name);
			db.AddPara("Url", model.Url);
			db.AddPara("Logo", model.Logo);
			db.AddPara("LinkType", model.LinkType);
			db.AddPara("IsPass", model.IsPass);
			
			string cmdText = "INSERT INTO Cms_Link";
			cmdText += "([Name],[Url],[Logo],[LinkType],[IsPass]) VALUES (@Name,@Url,@Logo,@LinkType,@IsPass)";
			db.ExecuteNonQuery(cmdText); 
		}
		#endregion

        #region 获取详细资料
        public LinkModel GetDetail(int ID)
        {		
			// Returns null when no row matches, otherwise the row mapped by Popuplate.
			DataRow dr = db.DataRow("SELECT * FROM Cms_Link WHERE ID=" + ID);		
            return dr == null ? null : Popuplate(dr);
        }
        #endregion

		#region 更新数据
		public void Update(LinkModel model)  
		{
			db.AddPara("Name", model.Name);
			db.AddPara("Url", model.Url);
			db.AddPara("Logo", model.Logo);
			db.AddPara("LinkType", model.LinkType);
			db.AddPara("IsPass", model.IsPass);
			// ID appears only in the WHERE clause, so model.ID picks the row to change and is not
			// itself rewritten.
			db.AddPara("ID", model.ID);
			
			string cmdText = "UPDATE Cms_Link SET ";
			cmdText += "[Name] = @Name, [Url] = @Url, [Logo] = @Logo, [LinkType] = @LinkType, [IsPass] = @IsPass WHERE ID = @ID";
			db.ExecuteNonQuery(cmdText);  
		}
		#endregion

		#region 删除数据

		public void Del(int ID)
		{
			db.AddPara("ID", ID);
			db.ExecuteNonQuery("DELETE Cms_Link WHERE ID=@ID");
		}
				

		public void Action(string Action, string ID)
		{
			// The string ID is converted to int before it goes into the SQL. Matching is
			// case-sensitive ("pass" but "Unpass"), and an Action matching no branch runs nothing.
			int id = ConvertHelper.ToInt(ID);
			if(Action=="pass")
			{
				db.ExecuteNonQuery("UPDATE Cms_Link SET IsPass=1 WHERE ID=" + id + "");
			}
			else if(Action=="Unpass")
			{
				db.ExecuteNonQuery("UPDATE Cms_Link SET IsPass=0 WHERE ID=" + id + "");
			}
			else if(Action=="Top")
			{
				db.ExecuteNonQuery("UPDATE Cms_Link SET AddTime=Now() WHERE ID=" + id + "");
			}
			else if(Action=="Del")
			{
				db.ExecuteNonQuery("DELETE Cms_Link WHERE ID=" + id + "");
			}
		   else if(Action=="UpdateHot")
			{
				db.ExecuteNonQuery("UPDATE Cms_Link SET [IsHot]=!IsHot WHERE ID=" + id + "");
			}
			else if(Action=="Refresh")
			{
				// Refresh ignores ID and resets Sys_CreatePage on every row of the table.
				db.ExecuteNonQuery("UPDATE Cms_Link SET Sys_CreatePage = 0");
			}
			
		}
		#endregion
		
		#region 分页获取数据列表
        public object[] GetList(string sWhere, int StartIndex, int PageSize)
        {
            // obj[0] holds the page's LinkModel array and obj[1] the total record count, the order
            // callers must read them in.
            object[] obj = new object[2]; // 创建返回对象
            string getTopIdSql = "SELECT count(*) FROM Cms_Link";// 临时Sql变量
            int recordCount;// 记录总数
            // A blank sWhere leaves the count unfiltered; otherwise the same condition is also
            // passed to Paging, so the count and the page agree.
            if (!ValidateHelper.IsBlank(sWhere))
            {
                getTopIdSql += " WHERE " + sWhere;
            }
            // 获取记录总数
            recordCount = db.GetInt(getTopIdSql);

            // The page query is built from the page size, the start index, the count just read,
            // and ID as the key and sort column.
            getTopIdSql = PageHelper.Paging(PageSize, StartIndex, recordCount, "Cms_Link", "*", "ID", "ID", false, sWhere);
            ArrayList arr = new ArrayList();
            DataTable dt = db.DataTable(getTopIdSql);
            foreach (DataRow dr in dt.Rows)
            {
                arr.Add(Popuplate(dr));
            }

            dt.Clear();
            obj[0] = (LinkModel[])arr.ToArray(typeof(LinkModel));
            obj[1] = recordCount;
            return obj;
        }
        #endregion

		#region 获取单表数据列表
		
		/// <summary>
		/// Runs cmdText as given and maps every returned row; an empty result gives an empty array.
		/// </summary>
		public LinkModel[] GetList(string cmdText)            
		{
			ArrayList arr = new ArrayList();            
			DataTable dt = db.DataTable(cmdText);            
			foreach(DataRow dr in dt.Rows)            
			{                
				arr.Add(Popuplate(dr));            
			}            
			dt.Clear();            
			return (LinkModel[])arr.ToArray(typeof(LinkModel)); 
		}		
		#endregion

		#region 填充数据实体
        protected LinkModel Popuplate(DataRow dr)
        {	
            // Columns are read by name, so the query must return ID, Name, Url, Logo, LinkType,
            // AddTime and IsPass, or the DataRow lookup throws.
            LinkModel model	= new LinkModel();
            model.ID = ConvertHelper.ToInt(dr["ID"]);
            model.Name = ConvertHelper.ToString(dr["Name"]);
            model.Url = ConvertHelper.ToString(dr["Url"]);
            model.Logo = ConvertHelper.ToString(dr["Logo"]);
            model.LinkType = ConvertHelper.ToInt(dr["LinkType"]);
            model.AddTime = ConvertHelper.ToDateTime(dr["AddTime"]);
            model.IsPass = ConvertHelper.ToInt(dr["IsPass"]);
            return model;
        }
        #endregion

	}
}
