using System;
using SELVEVAN.Model;
using SELVEVAN.Access;

namespace SELVEVAN.BLL
{
    /// <summary>
    /// 留言本-BLL类
    /// </summary>
    public class BBSBLL
    {
        private BBSDA dal = new BBSDA();

        #region 主要
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="model"></param>
        public void Insert(BBSModel model)
        {
            dal.Insert(model);
        }

        /// <summary>
        /// 留言列表
        /// </summary>
        public object[] GetList(string sWhere, int CurrentPageIndex, int PageSize)
        {
            // The result is an untyped object array taken straight from the data layer, so callers
            // must know its layout; page values are not range-checked here.
            return dal.GetList(sWhere, CurrentPageIndex, PageSize);
        }

        /// <summary>
        /// 根据ID获取信息
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public BBSModel GetModel(int ID)
        {
            return dal.GetModel(ID);
        }
        #endregion

        #region 管理处理
        /// <summary>
        /// 删除，隐藏，显示
        /// </summary>
        /// <param name="ID">数据主键</param>
        /// <param name="Action">动作：Del为删除，Flag为隐藏，Display为显示</param>
        public void Action(string Action, string ID)
        {
            // Action comes before ID, and ID is a string here, unlike the int in GetModel.
            dal.Action(Action, ID);
        }

        /// <summary>
        /// 回复留言
        /// </summary>
        /// <param name="model">留言实体</param>
        public void Reply(BBSModel model)
        {
            dal.Reply(model);
        }
        #endregion
    }
}
