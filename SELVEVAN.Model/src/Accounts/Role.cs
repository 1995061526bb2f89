/*
 * Plain data holder for one Acc_Role row; a DelFlag of 0 keeps the role in GetList.
 */
using System;

namespace SELVEVAN.Model.Accounts
{
    /// <summary>
    /// 角色实体类
    /// </summary>
    public class Role
    {
        public int RoleID { get; set; }
        public string RoleName { get; set; }
        public string Description { get; set; }
        public int DelFlag { get; set; }
    }
}
