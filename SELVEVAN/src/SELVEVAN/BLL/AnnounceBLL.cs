using System;
using System.Data.OleDb;
using SELVEVAN.Access;
using SELVEVAN.Model;

namespace SELVEVAN.BLL
{
	/// <summary>
	/// 留言类
	/// </summary>
	public class AnnounceBLL
	{
		/// <summary>
		/// Each AnnounceBLL instance creates its own AnnounceDA. Unlike the other classes here,
		/// Insert and Update return the data layer's bool unchanged, so callers have to check it
		/// themselves.
		/// </summary>
		private AnnounceDA dal = new AnnounceDA();

		/// <summary>
		/// 取ID的最大值
		/// </summary>
		public int GetMaxID()
		{ return dal.GetMaxID(); }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Insert(AnnounceModel model)
		{ return dal.Insert(model); }
		/// <summary>
		/// 记录明细
		/// </summary>
		public AnnounceModel GetDetail(int ID)
		{ return dal.GetDetail(ID); }
		/// <summary>
		/// 修改记录
		/// </summary>
		public bool Update(AnnounceModel model)
		{ return dal.Update(model); }
		/// <summary>
		/// 删除记录
		/// </summary>
		public void Del(int ID)
		{ dal.Del(ID); }

		/// <summary>
		/// Action and ID are forwarded as unparsed strings, and each Action value is interpreted by
		/// AnnounceDA.
		/// </summary>
		public void Action(string Action, string ID)
		{ dal.Action(Action, ID); }

		/// <summary>
		/// 后台分页绑定列表
		/// </summary>
		/// <param name="where">表的列字段</param>
		/// <param name="CurrentPageIndex">当前页</param>
		/// <param name="PageSize">每页显示数</param>
		public object[] GetList(string where, int CurrentPageIndex, int PageSize)
		{ return dal.GetList(where, CurrentPageIndex, PageSize); }

		/// <summary>
		/// 点击数+1
		/// </summary>
		public void Hit(int ID)
		{ dal.Hit(ID); }
		/// <summary>
		/// 统计数量
		/// </summary>
		/// <param name="cmdText">查询文本</param>
		public int Count(string cmdText)
		{ return dal.Count(cmdText); }
		/// <summary>
		/// 显示留言
		/// </summary>
		public AnnounceModel[] GetList(string cmdText)
		{ return dal.GetList(cmdText); }

	}
}
