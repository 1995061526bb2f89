/*
 * Reads and writes function points in the AY_FUNC table and links them to roles in AY_FUNCROLE.
 * Each method adds its SQL parameters to the shared db object just before the statement that uses
 * them. Insert and Update first check whether the name clashes with another row, and they return
 * false on a clash. GetList and GetModel turn rows into model objects through Popuplate.
 */
using System;
using Evratia.Data;
using Evratia.Common;
using System.Data;
using System.Configuration;
namespace SELVEVAN.Access.Accounts
{
	/// <summary>
	/// 系统访问控制 ：功能点
	/// </summary>
	public class Func
	{
		/// <summary>
		/// One database handle per instance, shared by every method of that instance.
		/// </summary>
		private Database db = DataManager.CreateDB("SELVEVAN");
		/// <summary>
		/// 添加一个功能点
		/// </summary>
		/// <param name="FuncName">功能点名称</param>
		/// <param name="Description">功能点描述</param>
		/// <returns>操作成功  返回 true 操作失败返回 false</returns>
		public bool Insert(string FuncName, string Description)
		{
			db.AddPara("@FuncName", FuncName);
			//只允许添加类型是没有被删除过的功能点名称
			int cnt = db.GetInt("select count(*) from AY_FUNC where FuncName=@FuncName");
			if (cnt > 0)
				return false;
			// The parameters are added again for the insert, as every query in this class gets its
			// own set added right before it runs.
			db.AddPara("@FuncName", FuncName);
			db.AddPara("@Description", Description);
			db.ExecuteNonQuery("insert into AY_FUNC(FuncName,Description)values (@FuncName,@Description)");
			return true;
		}
		/// <summary>
		/// 获得功能点列表 
		/// </summary>
		/// <returns>功能点列表</returns>
		public SELVEVAN.Model.Accounts.Func[] GetList()
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			// Only rows with DelFlag=0 are listed, so soft-deleted function points are left out;
			// an empty result gives an empty array.
			DataTable dt = db.DataTable("select * from AY_FUNC where DelFlag=0");
			foreach (DataRow r in dt.Rows)
			{
				list.Add(Popuplate(r));
			}
			dt.Clear();
			// ArrayList.ToArray with the element type builds a typed Func[] rather than an
			// object[].
			return (SELVEVAN.Model.Accounts.Func[])list.ToArray(typeof(SELVEVAN.Model.Accounts.Func));
		}
		/// <summary>
		/// 修改功能点
		/// </summary>
		/// <param name="FuncID">功能点ID</param>
		/// <param name="FuncName">功能点名称</param>
		/// <param name="Description">功能点描述</param>
		/// <param name="DelFlag">删除标志:0正常，1已删除</param>
		/// <returns>操作成功  返回 true 操作失败返回 false</returns>
		public bool Update(int FuncID, string FuncName, string Description, int DelFlag)
		{
			db.AddPara("@FuncName", FuncName);
			//修改目标已删除的功能点名称可覆盖[支持后续重置功能点]
			db.AddPara("@FuncID", FuncID);
			// Unlike Insert, this check skips the row being edited and rows already marked
			// deleted, so renaming to a name held only by a deleted row succeeds; e.g. renaming ID
			// 5 to a name held only by deleted ID 3 counts 0 and goes ahead.
			int cnt = db.GetInt("select count(*) from AY_FUNC where FuncName=@FuncName and FuncID<>@FuncID and DelFlag=0");
			if (cnt > 0)
				return false;
			db.AddPara("@FuncName", FuncName);
			db.AddPara("@Description", Description);
			db.AddPara("@DelFlag", DelFlag);
			db.AddPara("@FuncID", FuncID);
			// DelFlag is written as passed in, so the same call edits, soft-deletes (1) or
			// restores (0) a function point.
			db.ExecuteNonQuery("update AY_FUNC set FuncName=@FuncName,Description=@Description,DelFlag=@DelFlag where FuncID=@FuncID");
			return true;
		}
		/// <summary>
		/// 获得功能点的信息
		/// </summary>
		/// <param name="FuncID">功能点ID</param>
		/// <returns>功能点对象</returns>
		public SELVEVAN.Model.Accounts.Func GetModel(int FuncID)
		{
			db.AddPara("@FuncID", FuncID);
			DataRow dr = db.DataRow("select * from AY_FUNC where FuncID=@FuncID");
			return Popuplate(dr);
		}
		/// <summary>
		/// 为一个角色分配功能点
		/// </summary>
		/// <param name="FuncID">功能点ID</param>
		/// <param name="RoleID">角色ID</param>
		/// <param name="Type">操作类型:0添加，其他值删除</param>
		public void AddFuncRole(int FuncID, int RoleID, int Type)
		{
			// Any nonzero Type removes the pairing; only 0 adds it.
			if (Type != 0)//删除
			{
				db.AddPara("@FuncID", FuncID);
				db.AddPara("@RoleID", RoleID);
				db.ExecuteNonQuery("DELETE FROM AY_FUNCROLE WHERE FuncID=@FuncID AND RoleID=@RoleID");
			}
			else//添加
			{
				db.AddPara("@FuncID", FuncID);
				db.AddPara("@RoleID", RoleID);
				// Adding checks first so that a function point and a role are paired at most once;
				// a second add of the same pair writes nothing.
				int cnt = db.GetInt("select count(*) from AY_FUNCROLE where FuncID=@FuncID and RoleID=@RoleID ");
				if (cnt <= 0)
				{
					db.AddPara("@FuncID", FuncID);
					db.AddPara("@RoleID", RoleID);
					db.ExecuteNonQuery("insert into AY_FUNCROLE(FuncID,RoleID)values(@FuncID,@RoleID)");
				}

			}
		}
		/// <summary>
		/// 一个数据赋值到实体方法
		/// </summary>
		/// <param name="dr">一行数据</param>
		/// <returns>功能点</returns>
		protected SELVEVAN.Model.Accounts.Func Popuplate(DataRow dr)
		{
			SELVEVAN.Model.Accounts.Func func = new SELVEVAN.Model.Accounts.Func();
			// The column names here must match AY_FUNC; GetList and GetModel both rely on this one
			// mapping.
			func.FuncID = ConvertHelper.ToInt(dr["FuncID"]);
			func.FuncName = ConvertHelper.ToString(dr["FuncName"]);
			func.Description = ConvertHelper.ToString(dr["Description"]);
			func.DelFlag = ConvertHelper.ToInt(dr["DelFlag"]);
			return func;
		}
	}
}
