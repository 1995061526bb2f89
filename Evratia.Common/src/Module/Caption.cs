/*
 * Groups name constants as nested types, so the enum is reached as
 * Caption.PageManage.ModelDeleteEnum.
 */
using System;

namespace Evratia.Common.Module
{
    /// <summary>
    /// 标题/名称常量
    /// </summary>
    public class Caption
    {
        /// <summary>
        /// 页面管理
        /// </summary>
        public class PageManage
        {
            /// <summary>
            /// 按类型删除或读取权限数据时的类型
            /// </summary>
            public enum ModelDeleteEnum
            {
                /// <summary>
                /// Values are implicitly 0 to 3 in declaration order, so inserting or reordering
                /// members changes their numbers.
                /// </summary>
                Actions_Action,
                Actions_Module,
                Role,
                Sys_Module
            }
        }
    }
}
