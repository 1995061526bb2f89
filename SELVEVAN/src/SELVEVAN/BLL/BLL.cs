using System;
using System.Data;
using System.Web;
using System.Collections;
using Evratia.Common;
using SELVEVAN.Access;
using SELVEVAN.Model;

namespace SELVEVAN.BLL
{
	/// <summary>
	/// 类型值操作类
	/// </summary>
	public class ClassBLL
	{
		/// <summary>
		/// Each ClassBLL creates its own ClassDA along with the instance. Every method here only
		/// forwards its arguments to it and returns its result unchanged, adding no checks of its
		/// own.
		/// </summary>
		private ClassDA dal = new ClassDA();

		/// <summary>
		/// 判断类型名称是否存在
		/// </summary>
		public int IsExist(int ClassID, string ClassName, string Folder)
		{ return dal.IsExist(ClassID, ClassName, Folder); }
		/// <summary>
		/// 增加一个用于保存类型
		/// </summary>
		public void Add(ClassModel model)
		{ dal.Add(model); }
		/// <summary>
		/// 类型明细
		/// </summary>
		public ClassModel Detail(int ClassID)
		{ return dal.Detail(ClassID); }
		/// <summary>
		/// 绑定类型下拉菜单
		/// </summary>
		public DataView ddlBind(int TypeID)
		{ return dal.ddlBind(TypeID); }
		/// <summary>
		/// 修改类型参数
		/// </summary>
		public void Update(ClassModel model)
		{ dal.Update(model); }
		/// <summary>
		/// 绑定类型下拉菜单
		/// </summary>
		public DataView dgBind()
		{ return dal.dgBind(); }
		/// <summary>
		/// 绑定栏目列表
		/// </summary>
		/// <returns>返回类型对象</returns>
		public DataSet GetList(int TypeID)
		{ return dal.GetList(TypeID); }
		/// <summary>
		/// 类型总数,用于初始化栏目列表
		/// </summary>
		public int ClassCount(string ClassID)
		{ return dal.ClassCount(ClassID); }
		/// <summary>
		/// 日志栏目导航,必需填写用于导入跳转的类型及类型名
		/// </summary>
		public DataSet ClassPath(int ClassID)
		{ return dal.ClassPath(ClassID); }
		/// <summary>
		/// 获取用于页面左侧的菜单
		/// </summary>
		public DataTable ClassBrowse()
		{ return dal.ClassBrowse(); }
		/// <summary>
		/// 查询所有类型对象
		/// </summary>
		public ClassModel[] GetList(string cmdText)
		{ return dal.GetList(cmdText); }
		/// <summary>
		/// 修改类型排序编号
		/// </summary>
		public void MoveOrder(Hashtable ht, int intParentID)
		{ dal.MoveOrder(ht, intParentID); }
		/// <summary>
		/// 判断有无下级栏目时
		/// </summary>
		public bool HaveChild(int ClassID)
		{ return dal.HaveChild(ClassID); }
		/// <summary>
		/// 获取类型访问路径
		/// </summary>
		public string ClassPath(int ClassID, string PagePath)
		{ return dal.ClassPath(ClassID, PagePath); }
		/// <summary>
		/// 获取类型ID参数
		/// </summary>
		public int ClassIDByName(string ClassName)
		{ return dal.ClassIDByName(ClassName); }
		/// <summary>
		/// 获取类型名称
		/// </summary>
		public string ClassName(int ClassID)
		{ return dal.ClassName(ClassID); }
		/// <summary>
		/// 获取ClassID最大值用于新发布的日志归属的ID值
		/// </summary>
		public string ClassIDByParentID(int ClassID)
		{ return dal.ClassIDByParentID(ClassID); }
		/// <summary>
		/// 删除类型
		/// </summary>
		public void Del(Hashtable ht)
		{ dal.Del(ht); }
		/// <summary>
		/// 类型数组
		/// </summary>
		public string[] Class_Menu()
		{ return dal.Class_Menu(); }
		/// <summary>
		/// 浏览下级类型,用于首页动态栏目图
		/// </summary>
		public DataSet GetChild(int ParentID)
		{ return dal.GetChild(ParentID); }

	}

	/// <summary>
	/// 日志类
	/// </summary>
	public class ArticleBLL
	{
		/// <summary>
		/// Same pattern as ClassBLL: each ArticleBLL instance creates its own ArticleDA and every
		/// call passes straight through. Any validation or handling of empty input is left to
		/// ArticleDA.
		/// </summary>
		private ArticleDA dal = new ArticleDA();

		/// <summary>
		/// 判断日志是否存在
		/// </summary>
		public bool IsExist(string Title)
		{ return dal.IsExist(Title); }
		/// <summary>
		/// 增加一篇日志
		/// </summary>
		public int Insert(ArticleModel model)
		{ return dal.Insert(model); }
		/// <summary>
		/// 获取ID最大值,用于新发布文章后返回的ID值
		/// </summary>
		public int GetMaxID()
		{ return dal.GetMaxID(); }
		/// <summary>
		/// The overload is picked by argument type at compile time. An int comes here, while any
		/// string, even one holding only digits such as "5", goes to the cmdText overload below.
		/// </summary>
		public ArticleModel GetModel(int ID)
		{ return dal.GetModel(ID); }
		/// <summary>
		/// cmdText is forwarded untouched; what it must contain is decided by ArticleDA.
		/// </summary>
		public ArticleModel GetModel(string cmdText)
		{ return dal.GetModel(cmdText); }
		/// <summary>
		/// 修改文章
		/// </summary>
		public void Update(ArticleModel model)
		{ dal.Update(model); }
		/// <summary>
		/// 删除文章
		/// </summary>
		public void Del(int ID)
		{ dal.Del(ID); }

		/// <summary>
		/// 存储过程分页
		/// </summary>
		public object[] GetList(string sWhere, int StartIndex, int PageSize)
		{ return dal.GetList(sWhere, StartIndex, PageSize); }
		/// <summary>
		/// This differs from the paged GetList only by argument count. A single string argument
		/// selects this overload, which returns ArticleModel[] instead of object[].
		/// </summary>
		public ArticleModel[] GetList(string cmdText)
		{ return dal.GetList(cmdText); }
		/// <summary>
		/// 发布
		/// </summary>
		public void Action(string Action, string ID, int ClassID)
		{ dal.Action(Action, ID, ClassID); }
		/// <summary>
		/// 自定义文章列表
		/// </summary>
		public DataSet Article(string cmdText)
		{ return dal.Article(cmdText); }
		/// <summary>
		/// 归档时间段,绑定对话框的下拉菜单
		/// </summary>
		public DataSet MinMax(DateTime d1, DateTime d2)
		{ return dal.MinMax(d1, d2); }
		/// <summary>
		/// 日期归档,加入设置样式
		/// </summary>
		public DataSet mdate_init()
		{ return dal.mdate_init(); }
		/// <summary>
		/// 文章点击率
		/// </summary>
		public void Article_Hit(int ID)
		{ dal.Article_Hit(ID); }
	}

	/// <summary>
	/// 附件类
	/// </summary>
	public class UpfileBLL
	{
		/// <summary>
		/// Each UpfileBLL instance creates its own UpfileDA, and calls are forwarded as given.
		/// </summary>
		private UpfileDA dal = new UpfileDA();

		/// <summary>
		/// 往附件表添加一个附件
		/// </summary>
		public void Insert(UpfileModel model)
		{ dal.Insert(model); }
		/// <summary>
		/// 附件明细
		/// </summary>
		public UpfileModel GetModel(int ID)
		{ return dal.GetModel(ID); }
		/// <summary>
		/// 文章查看页浏览关联的附件,js的include无功能,所以不是<script />格式的
		/// </summary>
		public string GetFileList(int InfoID)
		{ return dal.GetFileList(InfoID); }
		/// <summary>
		/// 删除文章的全部附件
		/// </summary>
		public void Del(int ID)
		{ dal.Del(ID); }
		/// <summary>
		/// A string argument, including a numeric one, binds to this overload rather than Del(int).
		/// The text is passed on unparsed.
		/// </summary>
		public void Del(string ID)
		{ dal.Del(ID); }
		/// <summary>
		/// 前台绑定附件
		/// </summary>
		public UpfileModel[] GetList(int InfoID)
		{ return dal.GetList(InfoID); }
		/// <summary>
		/// 后台分页绑定附件列表
		/// </summary>
		/// <param name="CurrentPageIndex">当前页</param>
		/// <param name="PageSize">每页显示数</param>
		public object[] GetList(string sWhere, int CurrentPageIndex, int PageSize)
		{ return dal.GetList(sWhere, CurrentPageIndex, PageSize); }
		/// <summary>
		/// 每下载一次+1
		/// </summary>
		public void DownNum(int ID)
		{ dal.DownNum(ID); }
	}

	/// <summary>
	/// 评论类
	/// </summary>
	public class CommentBLL
	{
		/// <summary>
		/// Each CommentBLL instance creates its own CommentDA, and calls are forwarded as given.
		/// </summary>
		private CommentDA dal = new CommentDA();

		/// <summary>
		/// 添加一条评论
		/// </summary>
		public void Insert(CommentModel model)
		{ dal.Insert(model); }
		/// <summary>
		/// 列表一览后台公用
		/// </summary>
		public object[] GetList(string sWhere, int CurrentPageIndex, int PageSize)
		{ return dal.GetList(sWhere, CurrentPageIndex, PageSize); }
		/// <summary>
		/// Action and ID are both passed as strings without parsing or checking. How their values
		/// are read is left to CommentDA.
		/// </summary>
		public void Action(string Action, string ID)
		{ dal.Action(Action, ID); }

	}
}
