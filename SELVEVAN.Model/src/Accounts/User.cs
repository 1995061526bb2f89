/*
 * Plain data holder for one AC_User row plus RoleName, which comes from a join with Acc_Role. On
 * update, an empty Password means the stored password is kept, and any other value replaces it.
 */
using System;

namespace SELVEVAN.Model.Accounts
{
    /// <summary>
    /// 用户实体类
    /// </summary>
    public class User
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Nickname { get; set; }
        public int Locked { get; set; }
        public int OnlyLogin { get; set; }
        public DateTime AddTime { get; set; }
        public int Flag { get; set; }
        public int LoginFlag { get; set; }
        public DateTime Last_LoginTime { get; set; }
        public string Last_LoginIP { get; set; }
        public int Logins { get; set; }
        public int RoleID { get; set; }
        public string RoleName { get; set; }
    }
}
