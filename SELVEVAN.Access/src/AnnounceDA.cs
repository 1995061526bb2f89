/*
 * Reads and writes company announcements in the tb_Announce table through one shared Database
 * object, and maps each row to an AnnounceModel. Single-row methods bind values with AddPara on
 * that object before running the statement that names them, so each bind must come before its
 * query. Action turns a comma-separated ID string into an integer-only list through ToIdList
 * before it builds the bulk delete or review SQL. List methods run a query, convert each DataRow
 * with Popuplate and return typed arrays, and the paged GetList also returns the total row count.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Evratia.Data;
using Evratia.Common;
using SELVEVAN.Model;

namespace SELVEVAN.Access
{
	/// <summary>
    /// 数据访问类: AnnounceDA 公司公告数据库层
	/// </summary>
	public class AnnounceDA
	{
		/// <summary>
		/// Every method of an instance uses this object, and values added by AddPara stay on it for
		/// the next command it runs.
		/// </summary>
		private Database db = DataManager.CreateDB("SELVEVAN");

        /// <summary>
        /// 得到最大编号
        /// </summary>
        public int GetMaxID()
        {
            // Returns the largest ID now stored, not a reserved next value.
            return db.GetInt("SELECT Max(ID) FROM tb_Announce");
        }

        /// <summary>
        /// 添加一文章
        /// </summary>
        /// <returns>成功返回True,反之False</returns>
        public bool Insert(AnnounceModel model)
        {
            db.AddPara("@Title", model.Title);
            db.AddPara("@Content", model.Content);
            db.AddPara("@Author", model.Author);
			db.AddPara("@IsPass", model.IsPass);
			db.AddPara("@AddTime", model.AddTime);
			db.AddPara("@FilePath", model.FilePath);

            string sqlCmd = "INSERT INTO tb_Announce(Title,Content,Author,IsPass,AddTime,FilePath) Values(@Title,@Content,@Author,@IsPass,@AddTime,@FilePath)";
            // Success means at least one row was affected, and Hits is not supplied, so the table
            // decides its value.
            int rows = db.ExecuteNonQuery(sqlCmd);
			if (rows <= 0)
			{
				return false;
			}
			else
			{
				return true;
			}
        }

        /// <summary>
        /// 获得公司公告基本字段
        /// </summary>
        /// <param name="ID">ID编号</param>
        /// <returns></returns>
        public AnnounceModel GetDetail(int ID)
        {
            db.AddPara("@ID", ID);
            // Looks the row up by primary key; a missing row gives null, not an empty model.
            DataRow dr = db.DataRow("SELECT ID,Title,Content,Author,IsPass,Hits,AddTime,FilePath FROM tb_Announce WHERE ID=@ID");
            return dr == null ? null : Popuplate(dr);
        }

        /// <summary>
        /// 编辑公司公告显示
        /// </summary>
        /// <param name="model">公告对象</param>
        /// <returns></returns>
        public bool Update(AnnounceModel model)
        {
            db.AddPara("@Title", model.Title);
            db.AddPara("@Content", model.Content);
            db.AddPara("@IsPass", model.IsPass);
            db.AddPara("@AddTime", model.AddTime);
            db.AddPara("@ID", model.ID);
            // Only Title, Content, IsPass and AddTime change, and Author, FilePath and Hits keep
            // their stored values.
            string sqlCmd = "UPDATE tb_Announce SET Title=@Title,Content=@Content,IsPass=@IsPass,AddTime=@AddTime WHERE ID=@ID";

            int rows = db.ExecuteNonQuery(sqlCmd);
            if (rows <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// 删除公司公告
        /// </summary>
        /// <param name="ID">唯一ID</param>
        public void Del(int ID)
        {
            db.AddPara("@ID", ID);
            // The row count is not checked, so deleting an unknown ID passes without notice.
            db.ExecuteNonQuery("DELETE tb_Announce WHERE ID=@ID");
        }

        /// <summary>
        /// 对公告新闻进行选择-认证等
        /// </summary>
        /// <param name="Action">审核参数</param>
        /// <param name="ID">唯一ID</param>
        public void Action(string Action, string ID)
        {
            string strSql = "";
            // IDs are reduced to integers before they are put into the IN list, so every branch
            // below embeds only numbers.
            string idList = ToIdList(ID);
            // "删除" and "批量删除" build the same statement, and both accept one or many IDs.
            if (Action == "删除")//单个删除
            {
                strSql = "Delete from tb_Announce where ID in (" + idList + ")";
            }
            if (Action == "批量删除")//多个删除
            {
                strSql = "Delete from tb_Announce where ID in (" + idList + ")";
            }
            if (Action == "审核")//多个审核
            {
                // Review sets IsPass to 1, and cancelling review sets it back to 0.
                strSql = "update tb_Announce set IsPass=1 where ID in (" + idList + ")";
            }
            if (Action == "取消审核")//多个取消审核
            {
                strSql = "update tb_Announce set IsPass=0 where ID in (" + idList + ")";
            }
            // Nothing runs when Action matches no branch or when no ID survives parsing, for
            // example when ID is "abc".
            if (strSql != "" && idList != "")
            {
                db.ExecuteNonQuery(strSql);
            }
        }

        /// <summary>
        /// 将逗号分隔的编号整理为只含整数的列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return "";
            }
            ArrayList parts = new ArrayList();
            foreach (string part in ids.Split(','))
            {
                int value;
                // Spaces and single quotes are trimmed first, so "3, '7',x" keeps 3 and 7 and
                // returns "3,7"; pieces that do not parse are dropped.
                if (int.TryParse(part.Trim().Trim('\''), out value))
                {
                    parts.Add(value.ToString());
                }
            }
            // Input with no valid numbers returns an empty string, which Action treats as nothing
            // to do.
            return string.Join(",", (string[])parts.ToArray(typeof(string)));
        }

        /// <summary>
        /// 得到公司公告列表和总记录数
        /// </summary>
        /// <param name="sWhere">SQL查询条数语句</param>
        /// <param name="CurrentPageIndex">当前页码</param>
        /// <param name="PageSize">每页显示页数</param>
        /// <returns></returns>
        public object[] GetList(string sWhere, int CurrentPageIndex, int PageSize)
        {
            object[] ns = new object[2];
            string cmdText = "SELECT count(*) FROM tb_Announce";
            // sWhere is appended as SQL text, and the same text goes to the paging query, so the
            // count and the page use the same filter.
            if (!ValidateHelper.IsBlank(sWhere))
            {
                cmdText += " WHERE " + sWhere;
            }
            int count = db.GetInt(cmdText);
            ArrayList nList = new ArrayList();
            // Passes the total from the count query, the table name, the column list "*", and "ID"
            // as both the key and the ordering column.
            cmdText = PageHelper.Paging(PageSize, CurrentPageIndex, count,
                 "tb_Announce", "*", "ID", "ID",
                false, sWhere);

            //得到数据
            DataTable dt = db.DataTable(cmdText);
            foreach (DataRow row in dt.Rows)
            {
                nList.Add(Popuplate(row));
            }
            dt.Clear();
            // Slot 0 holds this page's AnnounceModel array and slot 1 holds the total of matching
            // rows, so callers must cast both.
            ns[0] = (AnnounceModel[])nList.ToArray(typeof(AnnounceModel));
            ns[1] = count;
            return ns;
        }

        /// <summary>
        /// 更新浏览次数
        /// </summary>
        /// <param name="ID">唯一ID</param>
        public void Hit(int ID)
        {
            // ID is an int, so the concatenated text holds only digits.
            db.ExecuteNonQuery("UPDATE tb_Announce SET Hits = Hits + 1 WHERE ID = " + ID.ToString());
        }

        /// <summary>
        /// 获得公告列表记录总数
        /// </summary>
        /// <returns></returns>
        public int Count(string cmdText)
        {
            // Runs the query text the caller passes and reads one integer from it.
            return db.GetInt(cmdText);
        }

        /// <summary>
        /// 得到公告列表
        /// </summary>
        /// <returns></returns>
        public AnnounceModel[] GetList(string cmdText)
        {
            ArrayList al = new ArrayList();
            // The query must return every column that Popuplate reads, or the column lookup fails.
            DataTable dt = db.DataTable(cmdText);
            foreach (DataRow info in dt.Rows)
            {
                al.Add(Popuplate(info));
            }
            dt.Clear();
            return (AnnounceModel[])al.ToArray(typeof(AnnounceModel));
        }

        /// <summary>
        /// 读取类对象
        /// </summary>
        /// <param name="dr">包涵公告信息的DataRow</param>
        /// <returns>公告对象</returns>
        protected AnnounceModel Popuplate(DataRow dr)
        {
            AnnounceModel model = new AnnounceModel();
            model.ID = Evratia.Common.ConvertHelper.ToInt(dr["ID"]);
            model.Title = Evratia.Common.ConvertHelper.ToString(dr["Title"]);
            model.Content = Evratia.Common.ConvertHelper.ToString(dr["Content"]);
            model.Author = Evratia.Common.ConvertHelper.ToString(dr["Author"]);
            model.IsPass = Evratia.Common.ConvertHelper.ToInt(dr["IsPass"]);
            model.Hits = Evratia.Common.ConvertHelper.ToInt(dr["Hits"]);
            // A NULL AddTime arrives as DBNull, which Convert.ToDateTime throws on, while the
            // other fields go through ConvertHelper.
            model.AddTime = Convert.ToDateTime(dr["AddTime"]);
            model.FilePath = Evratia.Common.ConvertHelper.ToString(dr["FilePath"]);
            return model;
        }
	}
}
