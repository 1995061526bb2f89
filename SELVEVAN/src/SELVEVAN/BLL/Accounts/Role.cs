using System;
using SELVEVAN.Model.Accounts;
using SELVEVAN.Access.Accounts;

namespace SELVEVAN.BLL.Accounts
{
    /// <summary>
    /// 角色BLL类
    /// </summary>

    public class Role
    {

        /// <summary>
        /// Each Role object creates its own data-layer instance, so nothing is shared between
        /// instances.
        /// </summary>
        private SELVEVAN.Access.Accounts.Role dal = new SELVEVAN.Access.Accounts.Role();

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="RoleName">角色名</param>
        /// <param name="Description">角色描述</param>     
        public bool Add(string RoleName, string Description)
        {
            // Nothing is checked here: null or empty names go to the data layer as given, and its
            // result is returned unchanged.
            return dal.Add(RoleName, Description);
        }

        /// <summary>
        /// 获得角色实体
        /// </summary>
        /// <param name="RoleID">角色ID</param>
        public SELVEVAN.Model.Accounts.Role GetModel(int RoleID)
        {
            return dal.GetModel(RoleID);

        }

        /// <summary>
        /// 修改角色表
        /// </summary>
        /// <param name="RoleID">角色ID</param>
        /// <param name="RoleName">角色名称</param>
        /// <param name="Description">描述</param>
        /// <param name="DelFlag">是否删除，0为不删除，1为删除</param>
        public bool Update(int RoleID, string RoleName, string Description, int DelFlag)
        {
            return dal.Update(RoleID, RoleName, Description, DelFlag);
        }

        /// <summary>
        /// 获得角色实体列表
        /// </summary>
        public SELVEVAN.Model.Accounts.Role[] GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 查询权限已分配或未分配,PKID代表传入的PKID，Type="未分配"or"已分配"
        /// </summary>
        public System.Data.DataView Accounts_Get(int PKID, string Type)
        {
            // Type is forwarded as is; a value other than the two listed ones is not rejected at
            // this layer.
            return dal.Accounts_Get(PKID, Type);
        }
        /// <summary>
        /// 删除角色操作
        /// </summary>
        /// <param name="PKID">PKID</param>
        /// <param name="Type">如果为Role就代表为删除</param>
        public void Del(int PKID, string Type)
        {
            dal.Del(PKID, Type);
        }

    }
}
