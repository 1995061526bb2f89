/*
 * Exposes function records and function-role links by forwarding each call unchanged to one
 * data-access object, so results and failure behavior come entirely from that object.
 */
using System;
using SELVEVAN.Model.Accounts;
using SELVEVAN.Access.Accounts;

namespace SELVEVAN.BLL.Accounts
{
	/// <summary>
	/// 功能BLL类
	/// </summary>
	 
	public class Func
	{

        /// <summary>
        /// Created with each Func instance and shared by all its methods.
        /// </summary>
        private SELVEVAN.Access.Accounts.Func dal = new SELVEVAN.Access.Accounts.Func();

		/// <summary>
		/// 添加功能
		/// </summary>
		public bool Insert(string FuncName,string Description)
		{
            return dal.Insert(FuncName,Description);
		}

		/// <summary>
		/// 功能更新
		/// </summary>
		public bool Update(int FuncID,string FuncName,string Description,int DelFlag)
		{
          return dal.Update(FuncID,FuncName,Description,DelFlag);
		}

		/// <summary>
		/// 获得功能
		/// </summary>
		public SELVEVAN.Model.Accounts.Func GetModel(int FuncID)
		{
           
			return dal.GetModel(FuncID);
        
		}

		/// <summary>
		/// 添加功能与角色的关系

		/// </summary>
		public void AddFuncRole(int FuncID,int RoleID,int Type)
		{
          // Returns nothing, so callers cannot tell whether the link was stored.
          dal.AddFuncRole( FuncID, RoleID, Type);
		}

     
		/// <summary>
		/// 获得功能列表
		/// </summary>
		public SELVEVAN.Model.Accounts.Func[] GetList()
		{
           
			return dal.GetList();
		}
	}
}
