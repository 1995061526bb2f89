/*
 * Manages roles in the Acc_Role table and serves lookups and deletions across the role, action and
 * function-point tables. Add and Update run inside a do/while(false) block, so a failed name check
 * can break out with isSuccess still false. GetList and GetModel map rows through Popuplate. Del
 * and Accounts_Get choose their SQL by comparing a Type string with names from
 * Caption.PageManage.ModelDeleteEnum.
 */
using System;
using System.Data;
using SELVEVAN.Model.Accounts;
using Evratia.Common.Module;
using Evratia.Data;
namespace SELVEVAN.Access.Accounts
{
	/// <summary>
	/// 角色 的摘要说明
	/// </summary>
	public class Role
	{
		/// <summary>
		/// One database handle per instance, shared by every method of that instance.
		/// </summary>
		private Database oDatabase=DataManager.CreateDB("SELVEVAN");
		public Role()
		{
		}
		#region -- 添加角色
		public bool Add(string RoleName, string Description)
		{
			bool isSuccess = false;
			// The loop body runs once, and break serves as the early exit.
			do
			{
				this.oDatabase.AddPara("@RoleName", RoleName);
				// GetInt reads the RoleID of a role with this name; only a result of zero or less
				// lets the insert go ahead.
				int result = this.oDatabase.GetInt("SELECT RoleID FROM Acc_Role WHERE RoleName=@RoleName");
				if (result <= 0)
				{
					//添加角色
					this.oDatabase.AddPara("@RoleName", RoleName);
					this.oDatabase.AddPara("@Description", Description);
					// New roles always start with DelFlag 0, so they appear in GetList at once.
					this.oDatabase.ExecuteNonQuery("INSERT INTO Acc_Role(RoleName,Description,DelFlag) VALUES(@RoleName,@Description,0)");
					isSuccess = true;
					break;
				}
			} while (false);
			return isSuccess;
		}
		#endregion

		#region -- 编辑角色
		public bool Update(int RoleID, string RoleName, string Description, int DelFlag)
		{
			bool isSuccess = false;
			do
			{
				//检查Name重复
				this.oDatabase.AddPara("@RoleName", RoleName);
				this.oDatabase.AddPara("@RoleID", RoleID);
				// The role being edited is excluded, so keeping its own name passes; unlike
				// Func.Update, roles marked deleted still count as clashes here.
				int result = this.oDatabase.GetInt("SELECT RoleID FROM Acc_Role WHERE RoleName=@RoleName AND RoleID<>@RoleID");
				if (result > 0)
				{
					break;
				}
				//更新
				this.oDatabase.AddPara("@RoleName", RoleName);
				this.oDatabase.AddPara("@Description", Description);
				this.oDatabase.AddPara("@DelFlag", DelFlag);
				this.oDatabase.AddPara("@RoleID", RoleID);
				// DelFlag is written as passed in; a value of 1 hides the role from GetList
				// without removing the row.
				this.oDatabase.ExecuteNonQuery("UPDATE Acc_Role SET RoleName=@RoleName,Description=@Description,DelFlag=@DelFlag WHERE RoleID=@RoleID");
				isSuccess = true;
			} while (false);
			return isSuccess;
		}
		#endregion
		#region 获取 角色 列表
		/// <summary>
		/// 获取 角色 列表
		/// </summary>
		public Model.Accounts.Role[] GetList()
		{
			System.Collections.ArrayList objects = new System.Collections.ArrayList();
			// Only roles with DelFlag=0 are listed; an empty result gives an empty array.
			DataTable dt = this.oDatabase.DataTable("SELECT * FROM Acc_Role WHERE DelFlag=0");
			foreach (DataRow dr in dt.Rows)
			{
				objects.Add(Popuplate(dr));
			}
			dt.Clear();
			return (Model.Accounts.Role[])objects.ToArray(typeof(Model.Accounts.Role));
		}
		#endregion

		#region 获取 指定 角色 的 详细
		/// <summary>
		/// 获取 指定 角色 的 详细
		/// </summary>
		public Model.Accounts.Role GetModel(int RoleID)
		{
			this.oDatabase.AddPara("@RoleID", RoleID);
			DataRow dr= this.oDatabase.DataRow("SELECT * FROM Acc_Role WHERE RoleID=@RoleID ");
			return Popuplate(dr);
		}
		#endregion


		#region 删除
		public void Del(int PKID, string Type)
		{
			// The two checks are separate ifs, and a Type matching neither deletes nothing.
			if (Type==Caption.PageManage.ModelDeleteEnum.Actions_Action.ToString())
			{
				// The role-to-action links are deleted before the action row itself.
				this.oDatabase.ExecuteNonQuery("DELETE Acc_RoleActions WHERE ActionID=" + PKID);
				this.oDatabase.ExecuteNonQuery("DELETE Acc_Actions WHERE ActionID=" + PKID);
				
			}
			if (Type == Caption.PageManage.ModelDeleteEnum.Actions_Module.ToString())
			{
				// For a module, its actions are deleted first, then the AY_FUNCROLE rows whose
				// FuncID equals the same PKID.
				this.oDatabase.ExecuteNonQuery("DELETE Acc_Actions WHERE ModuleID=" + PKID);
				this.oDatabase.ExecuteNonQuery("DELETE AY_FUNCROLE WHERE FuncID=" + PKID);
			}
		}
		#endregion



		#region 获取功能，以及按钮
		/// <summary>
		/// 获取功能，以及按钮
		/// </summary>
		public DataView Accounts_Get(int PKID, string Type)
		{
			string strSql = "";
			// For Role, PKID is a RoleID and the rows include RightFlag; every other Type starts
			// from the AY_FUNCROLE query by FuncID, which the later checks may replace.
			if (Type==Caption.PageManage.ModelDeleteEnum.Role.ToString())
			{
				strSql = "SELECT FuncID AS PKID,FuncName AS Name,RightFlag FROM AY_FUNCROLE WHERE RoleID=" + PKID + "  AND 1=1 ";
			}
			else
			{
				strSql = "SELECT FuncID AS PKID,FuncName AS Name FROM AY_FUNCROLE WHERE FuncID=" + PKID + "";
				if (Type==Caption.PageManage.ModelDeleteEnum.Sys_Module.ToString())
				{
					strSql = "SELECT ActionID AS PKID,ActionName AS Name FROM Acc_Actions WHERE ModuleID=" + PKID + "";
				}
				// Type "1" treats PKID as a user ID and lists that user's roles by joining
				// AC_UserRole with Acc_Role.
				if (Type == "1")
				{
					this.oDatabase.AddPara("@UserID", PKID);
					strSql = "SELECT Acc_Role.RoleID AS PKID,RoleName AS Name FROM AC_UserRole,Acc_Role WHERE AC_UserRole.RoleID=Acc_Role.RoleID AND UserID=@UserID";
				}
			}
			return this.oDatabase.DataView(strSql);

		}
		#endregion

		/// <summary>
		/// 初始化
		/// </summary>
		protected Model.Accounts.Role Popuplate(DataRow dr)
		{
			Model.Accounts.Role obj = new Model.Accounts.Role();
			// These are direct casts, unlike the ConvertHelper calls in the other mappers, so each
			// column must hold exactly that type; a DBNull Description throws
			// InvalidCastException.
			obj.RoleID = (int)dr["RoleID"];
			obj.RoleName = (string)dr["RoleName"];
			obj.Description = (string)dr["Description"];
			obj.DelFlag = (int)dr["DelFlag"];
			return obj;
		}
	}
}
