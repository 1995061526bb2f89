/*
 * Stores and checks user accounts in AC_User, links users to roles through AC_UserRole, and reads
 * rights from AY_FUNCROLE. Each method adds its SQL parameters to the shared _db object just
 * before the statement that uses them, and some integer values are joined straight into the SQL
 * text. Popuplate maps rows to models for GetModel and GetList, whose joined queries also supply
 * RoleName. Login returns its outcome as a three-string array rather than a model.
 */
using System;
using System.Data;
using System.Collections;
using System.Configuration;
using SELVEVAN.Model.Accounts;
using Evratia.Data;
using Evratia.Common;
namespace SELVEVAN.Access.Accounts
{
    /// <summary>
    /// 用户  数据层
    /// </summary>
    public class User
    {
        /// <summary>
        /// One database handle per instance, shared by every method of that instance.
        /// </summary>
        private Database _db = DataManager.CreateDB("SELVEVAN");		
        public User()
        {
        }
        #region ICRUD 全部
        /// <summary>
        /// 用户名是否存在
        /// </summary>
        public bool Exists(string UserName)
        {
            this._db.AddPara("@UserName",UserName);
            string _select = "select count(*) from AC_User where UserName = @UserName ";
            // Counts every row with this name, and any count above zero means the name is taken.
            int _count = this._db.GetInt(_select);
            if(_count>0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 添加一条数据
        /// </summary>
        public void Insert( SELVEVAN.Model.Accounts.User model )
        {
				this._db.AddPara("@UserName",model.UserName);
				this._db.AddPara("@Password",model.Password);
				this._db.AddPara("@Nickname",model.Nickname);
				this._db.AddPara("@Locked",model.Locked);
				this._db.AddPara("@OnlyLogin",model.OnlyLogin);
				this._db.AddPara("@Flag",model.Flag);
				this._db.AddPara("@RoleID",model.RoleID);
            string _insert = "";
            // AddTime and Last_LoginTime both come from the server's getdate(), and LoginFlag
            // starts at 0. Last_LoginIP and Logins are left out of the insert.
            _insert +=" insert AC_User ( UserName , Password , Nickname , Locked , OnlyLogin ,  AddTime , Flag , LoginFlag ,  Last_LoginTime , RoleID ) ";
            _insert += " values (@UserName,@Password,@Nickname,@Locked,@OnlyLogin,getdate(),@Flag, 0, getdate(),@RoleID)";
            this._db.ExecuteNonQuery(_insert);
        }

        /// <summary>
        /// 查询实体数据
        /// </summary>
        public SELVEVAN.Model.Accounts.User GetModel(int ID)
        {
            // The left join keeps users whose RoleID matches no role; RoleName then comes back as
            // DBNull and goes to ConvertHelper.ToString in Popuplate.
            string _select = "select AC_User.*,Acc_Role.RoleName from AC_User left join Acc_Role on AC_User.RoleID=Acc_Role.RoleID where UserID = " + ID.ToString();
            System.Data.DataRow dr = this._db.DataRow(_select);
            // A user ID with no row gives null instead of a model.
            return dr == null ? null : Popuplate(dr);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public void Update( SELVEVAN.Model.Accounts.User model )
        {
        this._db.AddPara("@Nickname",model.Nickname);
        this._db.AddPara("@Locked",model.Locked);
        this._db.AddPara("@OnlyLogin",model.OnlyLogin);
        this._db.AddPara("@Flag",model.Flag);
        this._db.AddPara("@RoleID",model.RoleID);
        this._db.AddPara("@UserID",model.UserID);
            string _update = "";
            // UserName, AddTime and the login fields are never changed by this update.
            _update += " update  AC_User  set  Nickname = @Nickname , Locked=@Locked , OnlyLogin=@OnlyLogin ,  Flag=@Flag , RoleID=@RoleID where UserID = @UserID";

            this._db.ExecuteNonQuery(_update);
            // An empty Password leaves the stored one unchanged; any other value, null included,
            // is written by a second statement.
            if (model.Password != "")
            {
                this._db.AddPara("@Password",model.Password);
                this._db.ExecuteNonQuery("update AC_User set Password=@Password where UserID=" + model.UserID);
            }
        }

        /// <summary>
        /// 得到数据列表（不包含大文本和二进制字段）
        /// </summary>
        public object[] GetList(string sWhere, int StartIndex, int PageSize)
        {
            int recordCount;
            ArrayList modellist;
            // The count uses the same join and filter as the page query, so recordCount matches
            // the rows the pager can reach; sWhere is raw SQL appended after "and".
            string strCount = "select count(*) from [AC_User] left join Acc_Role on AC_User.RoleID=Acc_Role.RoleID where (1=1) ";
            if (!ValidateHelper.IsBlank(sWhere))
                strCount+=" and "+sWhere;
            //输出:总数
            recordCount = this._db.GetInt(strCount);
            modellist = new ArrayList();

            // PageHelper.Paging builds the SQL for one page from the page size, start index, total
            // count, table, column list and the UserID key, with false and sWhere passed through.
            string _sql = Evratia.Common.PageHelper.Paging(PageSize, StartIndex, recordCount,
                "[AC_User] left join Acc_Role on AC_User.RoleID=Acc_Role.RoleID",
                "AC_User.*,Acc_Role.RoleName",
                "UserID",
                "UserID",
                false,
                sWhere);
            //输出:数据列表
            DataTable mydt = this._db.DataTable(_sql);

            foreach (DataRow dr in mydt.Rows)//填充实体
            {
                modellist.Add( Popuplate(dr) );
            }
            // After clearing the table, the method returns a two-item array: item 0 is the User[]
            // for this page and item 1 the boxed total, e.g. {User[10], 57} for the first page of
            // 57 rows at size 10.
            mydt.Clear();
            //输出:实体列表，总数
            return new object[] { (SELVEVAN.Model.Accounts.User[])modellist.ToArray(typeof(SELVEVAN.Model.Accounts.User)), recordCount };
        }
        #endregion
        /// <summary>
        /// 删除用户
        /// </summary>
        public void Del(int UserID)
        {
            this._db.AddPara("@UserID", UserID);
            // Only the AC_User row is deleted; this statement leaves the user's AC_UserRole rows
            // untouched.
            this._db.ExecuteNonQuery("delete from AC_User where UserID=@UserID");
        }
        /// <summary>
        /// 功能权限
        /// </summary>
        public void AddUserRole(int UserID,int RoleID,int Type)
        {            
            // Type 1 inserts the pair with no duplicate check and returns. Any other Type deletes
            // the pair, and only if the count finds it. The meaning is the reverse of
            // Func.AddFuncRole, where 0 adds.
            if(Type==1)
            {
                this._db.ExecuteNonQuery("insert into AC_UserRole (UserID,RoleID) values ("+UserID+","+RoleID+")");
                return;
            }
            int _count=this._db.GetInt("select count(*) from AC_UserRole where UserID="+UserID+" and RoleID="+RoleID+"");
            if(_count>0)
                this._db.ExecuteNonQuery("delete from AC_UserRole where UserID="+UserID+" and RoleID="+RoleID+"");        
        }        
        /// <summary>
        /// 验证用户登录
        /// </summary>
        /// <returns>
        /// 验证结果,0为验证通过,1为验证失败,提示"用户名/密码错误",2为验证失败,提示"用户名输入错误",3为验证失败,提示"密码输入错误"。
        /// 用户ID
        /// 用户昵称
        /// </returns>
        public string[] Login(string UserName, string Password)
        {
            string result = "";
            string UserID = "";
            string LoginNickName = "";
            this._db.AddPara("@UserName", UserName);
            // The first step only checks that the user name exists; a name that is not found gives
            // result "3".
            int intCount = this._db.GetInt("select count(*) from AC_User where UserName=@UserName");
            if (intCount > 0)
            {
                this._db.AddPara("@UserName", UserName);
                this._db.AddPara("@Password", Password);
                // A match on both name and password gives result "0", along with the user's ID and
                // nickname.
                DataRow dr = _db.DataRow("select UserID,Nickname from AC_User where UserName=@UserName and Password=@Password");
                if (dr != null)
                {
                    UserID = dr["UserID"].ToString();
                    LoginNickName = dr["Nickname"].ToString();
                    result = "0";
                }
                else
                {
                    result = "1";
                    this._db.AddPara("@UserName", UserName);
                    this._db.AddPara("@Password", Password);
                    // The result comes from comparing this count with intCount: equal gives "1", a
                    // different positive count gives "2", and zero gives "3". For example,
                    // intCount 1 and intCount2 0 gives "3".
                    int intCount2 = this._db.GetInt("select count(*) from AC_User where UserName=@UserName and  Password=@Password");
                    if (intCount == intCount2)
                        result = "1";
                    else if (intCount2 > 0)
                        result = "2";
                    else
                        result = "3";
                }
            }
            else
                result = "3";
            // The order is result, nickname, user ID. The nickname and ID stay empty strings
            // unless the result is "0".
            return new string[]{ result,LoginNickName, UserID };
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public bool ChangePwd(int UserID, string Password, string NewPassword)
        {
            bool _flag;
            this._db.AddPara("@Password", Password);
            // The old password must match for this user before the new one is written; a mismatch
            // returns false and changes nothing.
            if (this._db.GetInt("select count(*) from AC_User where UserID =" + UserID + " and Password=@Password") > 0)
            {
                this._db.AddPara("@NewPassword", NewPassword);
                this._db.ExecuteNonQuery("update AC_User set Password=@NewPassword where UserID=" + UserID);
                _flag = true;
            }
            else
                _flag = false;
            return _flag;
        }

        /// <summary>
        /// 获取用户权限
        /// </summary>
        public int GetRightFlag(int UserID, string FuncName)
        {
            // Joins the user's roles to their AY_FUNCROLE rows by RoleID and filters on FuncName;
            // the user ID is joined into the text, and FuncName is passed as a parameter.
            string _strSQL = "select r.RightFlag from AC_UserRole u,AY_FUNCROLE r where " +
             "u.RoleID = r.RoleID    and  u.UserID=" + UserID + "    and r.FuncName=@FuncName";

            int rightFlag;
            if (UserID != 0)
            {
                this._db.AddPara("@FuncName", FuncName);
                rightFlag = this._db.GetInt(_strSQL);
            }
            else
            {
                // A UserID of 0 gives -1 without touching the database.
                rightFlag = -1;
            }
            return rightFlag;
        }


        /// <summary>
        /// 编辑角色权限
        /// </summary>
        public void UpdateFuncRoleRight(int FuncID, int RoleID, int RightFlag)
        {
            // All three values are joined into the SQL as integers; a FuncID and RoleID pair with
            // no row updates nothing.
            this._db.ExecuteNonQuery("update AY_FUNCROLE set RightFlag="+RightFlag+" where FuncID="+FuncID+" and RoleID="+RoleID);
        }
        
        /// <summary>
        /// 用户实体
        /// </summary>
        protected SELVEVAN.Model.Accounts.User Popuplate(DataRow dr)
        {
		SELVEVAN.Model.Accounts.User model = new SELVEVAN.Model.Accounts.User();
		model.UserID = ConvertHelper.ToInt(dr["UserID"]);
		model.UserName = ConvertHelper.ToString(dr["UserName"]);
		model.Password = ConvertHelper.ToString(dr["Password"]);
		model.Nickname = ConvertHelper.ToString(dr["Nickname"]);
		model.Locked = ConvertHelper.ToInt(dr["Locked"]);
		model.OnlyLogin = ConvertHelper.ToInt(dr["OnlyLogin"]);
		// Convert.ToDateTime throws on DBNull, so AddTime and Last_LoginTime must be filled;
		// Insert always sets both.
		model.AddTime = Convert.ToDateTime(dr["AddTime"]);
		model.Flag = ConvertHelper.ToInt(dr["Flag"]);
		model.LoginFlag = ConvertHelper.ToInt(dr["LoginFlag"]);
		model.Last_LoginTime = Convert.ToDateTime(dr["Last_LoginTime"]);
		model.Last_LoginIP = ConvertHelper.ToString(dr["Last_LoginIP"]);
		model.Logins = ConvertHelper.ToInt(dr["Logins"]);
		model.RoleID = ConvertHelper.ToInt(dr["RoleID"]);
		// RoleName exists only in queries joined to Acc_Role, so this mapper needs the joined
		// SELECTs used by GetModel and GetList.
		model.RoleName = ConvertHelper.ToString(dr["RoleName"]);
            return model;
        }
    }
}
