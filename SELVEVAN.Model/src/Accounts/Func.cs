/*
 * Plain data holder for one AY_FUNC row, filled by the access layer's Popuplate; DelFlag 0 means
 * listed.
 */
using System;

namespace SELVEVAN.Model.Accounts
{
    /// <summary>
    /// 权限实体类
    /// </summary>
    public class Func
    {
        public int FuncID { get; set; }
        public string FuncName { get; set; }
        public string Description { get; set; }
        public int DelFlag { get; set; }
    }
}
