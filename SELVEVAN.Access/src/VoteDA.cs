/*
 * Stores, reads, changes and deletes rows of the sfzVote table and maps them to VoteModel objects.
 * All methods share one Database object: a method first adds its named parameters with AddPara,
 * then runs its statement with ExecuteNonQuery, DataRow or DataTable. Reads pass each returned row
 * through Popuplate, which turns column values into model fields with ToStr, ToNum and ToDateTime.
 * VoteCount is read and written as a string.
 */
using System;
using System.Data;

using Evratia.Common;
using Evratia.Data;
using SELVEVAN.Model;
using System.Collections;

namespace SELVEVAN.Access
{
	public class VoteDA
	{
		/// <summary>
		/// Created with the object and used by every method; each method adds its parameters here
		/// just before it runs its statement.
		/// </summary>
		private Database database = DataManager.CreateDB("SELVEVAN");

        /// <summary>
		/// add new record
		/// </summary>
		public Boolean Insert(VoteModel model)
		{
			string sql ="";
			// Each @name placeholder here is filled by the AddPara call of the same name below, so
			// the calls need not follow the column order.
			sql +=" insert into sfzVote(VoteTitle,VoteType,VoteOption,VoteCount,StartDate,ExpiresDate,IsExpires,TimeSpan,AddTime)";
			sql +=" values(@VoteTitle,@VoteType,@VoteOption,@VoteCount,@StartDate,@ExpiresDate,@IsExpires,@TimeSpan,@AddTime)";
			database.AddPara("AddTime", model.AddTime);
			database.AddPara("IsExpires",model.IsExpires);
			database.AddPara("TimeSpan",model.TimeSpan);
			

			database.AddPara("VoteTitle", model.VoteTitle);
			database.AddPara("VoteType",model.VoteType);
			
			database.AddPara("VoteOption",model.VoteOption);
			database.AddPara("VoteCount",model.VoteCount);
			database.AddPara("StartDate",model.StartDate);
			database.AddPara("ExpiresDate",model.ExpiresDate);
			

			database.ExecuteNonQuery(sql);
			// Returns true once ExecuteNonQuery returns; the number of affected rows is not
			// checked.
			return true;
		}
        public VoteModel GetDetail(int ID)
        {
            VoteModel modelObj=null;
            // ID is an int, so the concatenation only ever adds digits, e.g. 42 gives "where
            // id=42".
            string sql = "select * from sfzVote where id=" + ID.ToString();
            DataRow dr= database.DataRow(sql);
            // When no row matches, modelObj stays null and the caller gets null.
            if (dr != null)
            {
                modelObj=Popuplate(dr);
            }
            return modelObj;
        }

		/// <summary>
		/// update record
		/// </summary>
        public void Update(VoteModel model)
        {
            // Writes every column from the model, AddTime included; ID is used only in the where
            // clause to pick the row.
            string sql = "update sfzVote set";

            sql += " VoteTitle=@VoteTitle";
            sql += " ,VoteType=@VoteType";
            sql += " ,VoteOption=@VoteOption";
            sql += " ,VoteCount=@VoteCount";

            sql += " ,StartDate=@StartDate";
            sql += " ,ExpiresDate=@ExpiresDate";
            sql += " ,IsExpires=@IsExpires";
            sql += " ,TimeSpan=@TimeSpan";

            sql += " ,AddTime=@AddTime";
            sql += " where ID=@ID";


            database.AddPara("VoteTitle", model.VoteTitle);
            database.AddPara("VoteType", model.VoteType);
            database.AddPara("VoteOption", model.VoteOption);
            database.AddPara("VoteCount", model.VoteCount);

            database.AddPara("StartDate", model.StartDate);
            database.AddPara("ExpiresDate", model.ExpiresDate);
            database.AddPara("IsExpires", model.IsExpires);
            database.AddPara("TimeSpan", model.TimeSpan);

            database.AddPara("AddTime", model.AddTime);
            database.AddPara("ID", model.ID);

            database.ExecuteNonQuery(sql);
            
        }
        /// <summary>
        /// 投票
        /// </summary>
        public void Update(int ID,string VoteCount)
        {
            // Only VoteCount changes; the string is stored as given, with no parsing.
            database.AddPara("VoteCount",VoteCount);
            database.AddPara("ID",ID);
            database.ExecuteNonQuery("update sfzVote set VoteCount=@VoteCount where ID=@ID");
        }
		/// <summary>
		/// delete record
		/// </summary>
		public void Del(int ID)
		{
			database.ExecuteNonQuery("delete from sfzVote where id=" + ID.ToString());
		}
        /// <summary>
        /// 调取最新投票
        /// </summary>
        public VoteModel[] Vote( )
        {
            ArrayList list = new ArrayList();
            // Top 1 with the descending AddTime order gives at most one element: the newest row
            // with IsExpires 1 whose ExpiresDate is not before the current server time. The result
            // is an empty array when no row qualifies.
            DataTable dt = database.DataTable("select Top 1 * from sfzVote where 1=1 and IsExpires =1 and ExpiresDate >= getDate() order by AddTime desc");
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(Popuplate(dr));
            }
            return (VoteModel[])list.ToArray(typeof(VoteModel));
        }
        /// <summary>
        /// 全部投票，按标题查找
        /// </summary>
        public VoteModel[] GetList(string Key)
        {
            ArrayList list = new ArrayList();
            string sql = "select * from sfzVote";
            // An empty key lists every row. A null key also enters this branch, and "%" + null +
            // "%" becomes "%%", which matches any non-null title.
            if (Key != "")
            {
                // The % wrappers turn the key into a substring match, e.g. "art" becomes "%art%".
                database.AddPara("Key", "%" + Key + "%");
                sql += " where VoteTitle like @Key";
            }
            foreach (DataRow dr in database.DataTable(sql + " order by AddTime desc").Rows)
            {
                list.Add(Popuplate(dr));
            }
            return (VoteModel[])list.ToArray(typeof(VoteModel));
        }
		#region help method
		/// <summary>
		/// 把数据读取到实体类
		/// </summary>
		protected VoteModel Popuplate(DataRow dr)
		{
			VoteModel model = new VoteModel();
			
			// Columns are read by name, so a result set without one of these columns throws here.
			model.ID = this.ToNum(dr["ID"]);
			model.VoteTitle = this.ToStr(dr["VoteTitle"],"");
			model.VoteType = this.ToNum(dr["VoteType"]);
			
			model.VoteOption = this.ToStr(dr["VoteOption"],"");
			model.VoteCount = this.ToStr(dr["VoteCount"],"");
			model.StartDate = this.ToDateTime(dr["StartDate"]);
			model.ExpiresDate = this.ToDateTime(dr["ExpiresDate"]);
			
			model.IsExpires = this.ToNum(dr["IsExpires"]);
			model.TimeSpan = this.ToNum(dr["TimeSpan"]);
			model.AddTime = this.ToDateTime(dr["AddTime"]);
			

			return model;
		}
		/// <summary>
		/// 转换成字符串
		/// </summary>
		public string ToStr(object str,string DefaultValue)
		{
			// Returns DefaultValue for null or DBNull.Value; otherwise returns the value's text.
			return (str != null && str.Equals(DBNull.Value) == false) ? Convert.ToString(str) : DefaultValue;
		}
		/// <summary>
		/// 转换成数字
		/// </summary>
		public int ToNum(object str)
		{
			// Calls ToString on the value, so a null value throws; DBNull turns into an empty
			// string before it reaches StrHelper.ToNum.
			return StrHelper.ToNum(str.ToString());
		}
		/// <summary>
		/// 转换成datetime类型
		/// </summary>
		public DateTime ToDateTime(object str)
		{
			// When the text is blank, as DBNull's empty text would be, the current time is
			// returned. Otherwise Convert.ToDateTime parses the text and throws FormatException if
			// it cannot be parsed.
			if (ValidateHelper.IsBlank(str.ToString()))
				return DateTime.Now;
			else
				return Convert.ToDateTime(str.ToString());
		}
		#endregion
	}
}
