using System;
using System.Data.OleDb;
using SELVEVAN.Access;
using SELVEVAN.Model;

namespace SELVEVAN.BLL
{
	/// <summary>
	/// 链接类
	/// </summary>
	public class LinkBLL
	{
		/// <summary>
		/// Each LinkBLL instance creates its own LinkDA. The two GetList overloads are told apart
		/// only by argument count, and Insert and Update return nothing, unlike in AnnounceBLL.
		/// </summary>
		private LinkDA dal = new LinkDA();

		/// <summary>
		/// 增加记录
		/// </summary>
		public void Insert(LinkModel model)
		{ dal.Insert(model); }
		/// <summary>
		/// 记录明细
		/// </summary>
		public LinkModel GetDetail(int ID)
		{ return dal.GetDetail(ID); }
		/// <summary>
		/// 修改记录
		/// </summary>
		public void Update(LinkModel model)
		{ dal.Update(model); }
		/// <summary>
		/// 删除记录
		/// </summary>
		public void Del(int ID)
		{ dal.Del(ID); }
		/// <summary>
		/// 浏览链接
		/// </summary>
		public LinkModel[] GetList(string cmdText)
		{ return dal.GetList(cmdText); }
		/// <summary>
		/// 发布
		/// </summary>
		public void Action(string Action, string ID)
		{ dal.Action(Action, ID); }
		/// <summary>
		/// 后台利用存储过程分页
		/// </summary>
		public object[] GetList(string sWhere, int StartIndex, int PageSize)
		{ return dal.GetList(sWhere, StartIndex, PageSize); }

	}
}
