/*
 * Reads and writes rows of the BBS table through one Database object created for the SELVEVAN
 * connection. Insert and Reply add their values as named parameters on that object and then run a
 * statement. GetList, GetModel and Action build their SQL text directly. Every row read back is
 * turned into a BBSModel by Popuplate. GetList counts the filtered rows first, then has PageHelper
 * build the SQL for one page, and returns both the page and the count.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using Evratia.Common;
using Evratia.Data;
using SELVEVAN.Model;

namespace SELVEVAN.Access
{
	/// <summary>
	/// BBSDA 的摘要说明。
	/// </summary>
	public class BBSDA
	{
		/// <summary>
		/// Every method of this instance uses this one object, and Insert and Reply add their
		/// parameters to it just before running their statement.
		/// </summary>
		private Database db = DataManager.CreateDB("SELVEVAN");

		public BBSDA()
		{			
		}

		#region  插入记录
		public void Insert(BBSModel model)
		{ 
			// ID is not among the fifteen columns bound here, and each parameter name must match
			// one in the SQL built below.
			db.AddPara("@Title",model.Title);
			db.AddPara("@NickName",model.NickName);
			db.AddPara("@Email",model.Email);
			db.AddPara("@Homepage",model.Homepage);
			db.AddPara("@QQ",model.QQ);
			db.AddPara("@Msg",model.Msg);
			db.AddPara("@Face",model.Face);
			db.AddPara("@Pic",model.Pic);
			db.AddPara("@IP",model.IP);
			db.AddPara("@AddTime",model.AddTime);
			db.AddPara("@IsReply",model.IsReply);
			db.AddPara("@Reply",model.Reply);
			db.AddPara("@ReplyTime",model.ReplyTime);
			db.AddPara("@IsHidden",model.IsHidden);
			db.AddPara("@IsPass",model.IsPass);

			string sql = "INSERT INTO [BBS]([Title],[NickName],[Email],[Homepage],[QQ],[Msg],[Face],[Pic],[IP],[AddTime],[IsReply],[Reply],[ReplyTime],[IsHidden],[IsPass])";
			sql += " VALUES(@Title,@NickName,@Email,@Homepage,@QQ,@Msg,@Face,@Pic,@IP,@AddTime,@IsReply,@Reply,@ReplyTime,@IsHidden,@IsPass)";
			sql += "; SELECT @@IDENTITY"; 

			db.ExecuteNonQuery(sql);	
		}
		#endregion

		#region  列表
		/// <summary>
		/// Returns two elements: element 0 is the BBSModel[] for the page, and element 1 is the
		/// boxed int total of rows matching sWhere. A blank sWhere counts and pages the whole
		/// table, and the same filter goes to PageHelper so the count and the page agree.
		/// </summary>
		public object[] GetList(string sWhere, int CurrentPageIndex, int PageSize)
		{
			string sSQL = "SELECT COUNT(*) FROM [BBS]";
			if(!ValidateHelper.IsBlank(sWhere))sSQL += " WHERE " +sWhere;
			int Count = db.GetInt(sSQL);
			ArrayList al = new ArrayList();
			sSQL = PageHelper.Paging(PageSize, CurrentPageIndex, Count, "BBS",
				"*", "ID", "ID", false, sWhere);
			DataTable dt = db.DataTable(sSQL);
			foreach(DataRow dr in dt.Rows)
			{
				al.Add(Popuplate(dr));
			}
			dt.Clear();
			return new Object[]{(BBSModel[])al.ToArray(typeof(BBSModel)),Count};
		}
		#endregion

		#region  返回ID
		public BBSModel GetModel(int ID)
		{
			DataRow dr = db.DataRow("SELECT * FROM [BBS] WHERE ID="+ID.ToString());
			// Returns null when no row has this ID.
			return dr == null ? null : Popuplate(dr);
		}
		#endregion

		#region  审核/屏蔽
		public void Action(string Action,string ID)
		{
			int nID;
			// A non-numeric ID leaves nID at 0, so the update then targets ID=0.
			int.TryParse(ID, out nID);
			ID = nID.ToString();
			string sql = "";
			// Pass and UnPass set or clear IsPass, and Hidden sets IsHidden; any other value, null
			// included, clears IsHidden.
			if(Action == "Pass")
			{
				sql = "UPDATE [BBS] SET IsPass=1 WHERE ID=" + ID + "";
			}
			else if(Action == "Hidden")
			{
				sql = "UPDATE [BBS] SET IsHidden=1 WHERE ID=" + ID + "";
			}
			else if(Action == "UnPass")
			{
				sql = "UPDATE [BBS] SET IsPass=0 WHERE ID=" + ID + "";
			}
			else
			{
				sql = "UPDATE [BBS] SET IsHidden=0 WHERE ID=" + ID + "";
			}
			db.ExecuteNonQuery(sql);	
		}
		#endregion

		#region 回复
		public void Reply(BBSModel model)
		{
			db.AddPara("@Reply",model.Reply);
			db.AddPara("@ReplyTime",model.ReplyTime);
			db.AddPara("@IsPass",model.IsPass);
			db.AddPara("@IsHidden",model.IsHidden);
			db.AddPara("@ID",model.ID);
			// IsReply is always set to 1 here, while IsPass and IsHidden are taken from the model.
			db.ExecuteNonQuery("UPDATE [BBS] SET Reply=@Reply,IsReply=1,ReplyTime=@ReplyTime,IsPass=@IsPass,IsHidden=@IsHidden WHERE ID=@ID");
		}
		#endregion

		#region  实例化
		/// <summary>
		/// The row must hold every column read below, which is why the callers select * from BBS.
		/// </summary>
		protected BBSModel Popuplate(DataRow dr)
		{
			BBSModel model = new BBSModel();
			model.ID = ConvertHelper.ToInt(dr["ID"]);
			model.Title= ConvertHelper.ToString(dr["Title"]);
			model.NickName= ConvertHelper.ToString(dr["NickName"]);
			model.Email= ConvertHelper.ToString(dr["Email"]);
			model.Homepage= ConvertHelper.ToString(dr["Homepage"]);
			model.QQ= ConvertHelper.ToString(dr["QQ"]);
			model.Msg= ConvertHelper.ToString(dr["Msg"]);
			model.Face= ConvertHelper.ToInt(dr["Face"]);
			model.Pic= ConvertHelper.ToInt(dr["Pic"]);
			model.IP= ConvertHelper.ToString(dr["IP"]);
			model.AddTime= Convert.ToDateTime(dr["AddTime"]);
			model.IsReply= ConvertHelper.ToInt(dr["IsReply"]);
			model.Reply= ConvertHelper.ToString(dr["Reply"]);
			model.ReplyTime= Convert.ToDateTime(dr["ReplyTime"]);
			model.IsHidden= ConvertHelper.ToInt(dr["IsHidden"]);
			model.IsPass= ConvertHelper.ToInt(dr["IsPass"]);
			return model;
		}
		#endregion
	}
}
