/*
 * Reads and writes rows of the ay_Comment table through one Database object that every method
 * shares. Writes register named parameters with AddPara and then run a statement that uses them.
 * GetList counts the matching rows, builds a paged query with PageHelper, and maps each row to a
 * CommentModel through Popuplate.
 */
using System;
using System.Collections;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using Evratia.Common;
using Evratia.Data;

using SELVEVAN.Model;
namespace SELVEVAN.Access
{
	public class CommentDA
	{

        #region 插入数据
        /// <summary>
        /// ID, AddTime and Title are not written here; Popuplate still reads them back.
        /// </summary>
        public void Insert(CommentModel model)
        {
            // The parameter names must match the placeholders in the values clause below.
            DB.AddPara("@InfoID", model.InfoID);
            DB.AddPara("@Name", model.Name);
            DB.AddPara("@Face", model.Face);
            DB.AddPara("@Content", model.Content);
            DB.AddPara("@IP", model.IP);
            DB.AddPara("@IsUser", model.IsUser);
            DB.AddPara("@UserName", model.UserName);
            DB.AddPara("@IsPass", model.IsPass);

            string sqlStr = "Insert into [ay_Comment] ([InfoID],[Name],[Face],[Content],[IP],[IsUser],[UserName],[IsPass]) ";
            sqlStr += "values (@InfoID,@Name,@Face,@Content,@IP,@IsUser,@UserName,@IsPass)";
            DB.ExecuteNonQuery(sqlStr);

        }

        #endregion

        #region 得到数据列表

        /// <summary>
        /// sWhere is SQL filter text without the WHERE keyword, and the same filter drives both the
        /// count and the page query.
        /// </summary>
        public object[] GetList(string sWhere, int CurrentPageIndex, int PageSize)
        {

            string sqlStr = "select count(*) from [ay_Comment] ";
            int total = 0;
            ArrayList list = new ArrayList();


            if (!ValidateHelper.IsBlank(sWhere))
            {
                sqlStr = sqlStr + " where " + sWhere;
            }

            total = DB.GetInt(sqlStr);

            // ID serves as both the key column and the sort column for the pager.
            sqlStr = PageHelper.Paging(PageSize, CurrentPageIndex, total, "ay_Comment", "*", "ID", "ID", false, sWhere);

            DataTable dt = DB.DataTable(sqlStr);

            foreach (DataRow dr in dt.Rows)
            {
                list.Add(Popuplate(dr));
            }

            dt.Clear();
            // Slot 0 holds this page's CommentModel array and slot 1 the total count; for example,
            // a total of 45 with PageSize 10 lets a caller show 5 pages.
            object[] obj = new object[2];
            obj[0] = list.ToArray(typeof(CommentModel));
            obj[1] = total;

            return obj;

        }

        #endregion

        #region 操作动作

        /// <summary>
        /// Action is compared exactly against four commands, and only Clear ignores ID.
        /// </summary>
        public void Action(string Action, string ID)
        {

            string sqlStr = "";



            if (Action == "Approve")
            {
                DB.AddPara("@ID", ID);
                sqlStr = "Update ay_Comment set IsPass=1 where ID=@ID";
            }



            if (Action == "UnApprove")
            {
                DB.AddPara("@ID", ID);
                sqlStr = "Update ay_Comment set IsPass=0 where ID=@ID";
            }



            if (Action == "Delete")
            {
                DB.AddPara("@ID", ID);
                sqlStr = "Delete from ay_Comment where ID=@ID";
            }



            // Removes every comment whose IsPass is 0.
            if (Action == "Clear")
            {
                sqlStr = "Delete from ay_Comment where IsPass=0";
            }



            DB.ExecuteNonQuery(sqlStr);

        }
        #endregion

        //抛出实体
        protected CommentModel Popuplate(DataRow dr)
        {
            // Each column named below must exist in the row, or the DataRow indexer throws.
            CommentModel model = new CommentModel();

            model.ID = ConvertHelper.ToInt(dr["ID"]);
            model.InfoID = ConvertHelper.ToInt(dr["InfoID"]);
            model.Name = ConvertHelper.ToString(dr["Name"]);
            model.Face = ConvertHelper.ToInt(dr["Face"]);
            model.Content = ConvertHelper.ToString(dr["Content"]);
            model.IP = ConvertHelper.ToString(dr["IP"]);
            model.AddTime = ConvertHelper.ToDateTime(dr["AddTime"]);
            model.IsUser = ConvertHelper.ToInt(dr["IsUser"]);
            model.UserName = ConvertHelper.ToString(dr["UserName"]);
            model.Title = ConvertHelper.ToString(dr["Title"]);
            model.IsPass = ConvertHelper.ToInt(dr["IsPass"]);
           
           

            return model;

        }

        /// <summary>
        /// Created once for each instance and shared by all of its methods.
        /// </summary>
        Database DB = DataManager.CreateDB("SELVEVAN");

	}
}
