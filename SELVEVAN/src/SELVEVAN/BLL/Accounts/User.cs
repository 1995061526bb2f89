/*
 * Business-layer front for user accounts that delegates every operation to one
 * SELVEVAN.Access.Accounts.User instance. Each public method passes its arguments unchanged to the
 * data-access method of the same name and returns that result. No checks or conversions happen
 * here, so any validation, query or permission logic belongs to the data-access class.
 */
using System;

namespace SELVEVAN.BLL.Accounts
{
	public class User
	{
		/// <summary>
		/// Created once per instance of this class, so every call made on one instance goes through
		/// the same data-access object.
		/// </summary>
		private SELVEVAN.Access.Accounts.User dal = new SELVEVAN.Access.Accounts.User();
		public User()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string AdminID)
		{
			return dal.Exists(AdminID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Insert(SELVEVAN.Model.Accounts.User model)
		{
			dal.Insert(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(SELVEVAN.Model.Accounts.User model)
		{
            dal.Update(model);
		}

        /// <summary>
        /// 用户登陆
        /// </summary>
        public string[] Login(string UserName, string Password)
        {
            // The string array is returned as is, and the meaning of its elements is set by the
            // data-access layer.
            return dal.Login(UserName, Password);
        }

        /// <summary>
        /// 得实体
        /// </summary>
        public SELVEVAN.Model.Accounts.User GetModel(int ID)
        {
            return dal.GetModel(ID);
        }
        /// <summary>
        /// 根据条件,返回列表
        /// </summary>
        public object[] GetList(string sWhere, int StartIndex, int PageSize)
        {
            // sWhere, StartIndex and PageSize reach the data-access layer untouched, so callers
            // must supply them in the form it expects.
            return dal.GetList(sWhere, StartIndex, PageSize);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public bool ChangePwd(int UserID, string Password, string NewPassword)
        {
            // The bool result comes directly from the data-access call.
            return dal.ChangePwd(UserID, Password, NewPassword);
        }

        /// <summary>
        /// 取得功能权限
        /// </summary>
        public int GetRightFlag(int UserID, string FuncName)
        {
            return dal.GetRightFlag(UserID, FuncName);
        }

        /// <summary>
        /// 更新功能角色权限
        /// </summary>
        public void UpdateFuncRoleRight(int FuncID, int RoleID, int RightFlag)
        {
            dal.UpdateFuncRoleRight(FuncID, RoleID, RightFlag);
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        public void Del(int UserID)
        {
            dal.Del(UserID);
        }

        /// <summary>
        /// 增加管理员角色
        /// </summary>
        public void AddUserRole(int UserID, int RoleID, int Type)
        {
            dal.AddUserRole(UserID, RoleID, Type);
        }
		#endregion  BasicMethod


	}
}
