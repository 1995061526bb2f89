using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using Support.Text;

namespace Evratia.Data
{


	/// <summary>
	/// 数据库的工具管理类
	/// </summary>
	public static class DataManager
	{
		public static Database CreateDB(string DBName)
		{
			// The name must exist in the connectionStrings section. A missing entry makes the
			// indexer return null, and reading ProviderName then throws.
			string pn= ConfigurationManager.ConnectionStrings[DBName].ProviderName;
			string cs = ConfigurationManager.ConnectionStrings[DBName].ConnectionString;
			return	GetDatabase(pn,cs);
		}
		public static Database CreateDB(string ProviderName,string ConnectionString)
		{
			return	GetDatabase(ProviderName,ConnectionString);
		}


		public static Database GetDatabase(string pn,string cs)
		{
			// Branches are tried in order and the first match wins. The test is a case-insensitive
			// substring match, so any provider name containing "SQL" takes the SqlClient branch
			// before the ODBC or Oracle checks run, unless it contains "SQLITE", which is tested first.
			if (pn.ToUpper().Contains("SQLITE"))
			{
				// The stand-in over SQLite (stubs/DbStandIn). As in the next branch, the configured
				// connection string is an application-relative file path mapped through Server.MapPath.
				DbStandIn.StandInDataAdapter sqda = new DbStandIn.StandInDataAdapter();
				sqda.SelectCommand = new DbStandIn.StandInCommand();
				sqda.SelectCommand.Connection = new DbStandIn.StandInConnection(HttpContext.Current.Server.MapPath(cs));
				return new Database(sqda);
			}
			if (pn.ToUpper().Contains(StringDecoder.DecodeString("keloeecpkdjpgdaabdha", 7400187)))
			{
				// In this branch the configured connection string is an application-relative file
				// path, not a connection string. It is mapped through Server.MapPath, so this only
				// works while HttpContext.Current exists, that is, inside a request.
				cs = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Server.MapPath(cs) + ";Persist Security Info=False";
				System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter();
				da.SelectCommand = new System.Data.OleDb.OleDbCommand();
				da.SelectCommand.Connection = new System.Data.OleDb.OleDbConnection(cs);
				return new Database(da);
			}
			else if(pn.ToUpper().Contains("SQL")) 
			{
				System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter();
				sda.SelectCommand = new System.Data.SqlClient.SqlCommand();
				sda.SelectCommand.Connection = new SqlConnection(cs);
				return new Database(sda);
			}
			else if(pn.ToUpper().Contains(StringDecoder.DecodeString("cfleeecfpdjfndag", 1338657539)))
			{
				System.Data.Odbc.OdbcDataAdapter da = new System.Data.Odbc.OdbcDataAdapter();
				da.SelectCommand = new System.Data.Odbc.OdbcCommand();
				da.SelectCommand.Connection = new System.Data.Odbc.OdbcConnection(cs);
				return new Database(da);
			}
			else if(pn.ToUpper().Contains("ORACLE")) 
			{
				System.Data.OracleClient.OracleDataAdapter orda = new System.Data.OracleClient.OracleDataAdapter();
				orda.SelectCommand = new System.Data.OracleClient.OracleCommand();
				orda.SelectCommand.Connection = new System.Data.OracleClient.OracleConnection(cs);
				return new Database(orda);
			}
			else
				return null;
        }
	}

	/// <summary>
	/// 数据库类 
	/// </summary>
	public class Database
	{
		private System.Data.Common.DbDataAdapter Da;
		private System.Data.Common.DbCommand Cmd;

		/// <summary>
		/// 创建数据库 Database 实例
		/// </summary>
		/// <param name="DDA">数据适配器</param>
		public Database(System.Data.Common.DbDataAdapter DDA)
		{
			// The adapter's SelectCommand is the single command used for every call on this
			// instance. Fill, ExecuteNonQuery and ExecuteScalar share its text, parameters and
			// connection, so an instance carries one call at a time.
			this.Da = DDA;
			this.Cmd = DDA.SelectCommand;
		}

		/// <summary>
		/// 打开数据库连接
		/// </summary>
		private void openConnection()
		{
			// Only a Closed connection is opened. A connection that is already open is reused as
			// it stands.
			if(Cmd.Connection.State==System.Data.ConnectionState.Closed)
			{
				try
				{
					Cmd.Connection.Open();
				}
				catch(Exception ex)
				{
					throw new Exception(ex.Message);
				}
			}
		}

		/// <summary>
		/// 关闭数据库连接
		/// </summary>
		private void closeConnection()
		{
            // Only an Open connection is closed. Any other state is left unchanged.
            if (Cmd.Connection.State == ConnectionState.Open)
			{
				Cmd.Connection.Close();
			}
		}

		/// <summary>
		/// 返回数据库适配器
		/// </summary>
		public System.Data.Common.DbDataAdapter DataAdapter
		{
			get
			{
				return this.Da;
			}
		}

		/// <summary>
		/// 返回命令对象
		/// </summary>
		public System.Data.Common.DbCommand Command
		{
			get
			{
				return this.Cmd;
			}
		}

		/// <summary>
		/// 返回参数集对象
		/// </summary>
		public  System.Data.Common.DbParameterCollection Parameters
		{
			get
			{
				return this.Cmd.Parameters;
			}
		}

		/// <summary>
		/// 判断cmdText为sql或存储过程名称
		/// </summary>
		private bool IsProcedure(string cmdText)
		{
         
			// Text with no space at all is taken as a stored procedure name, so "GetUsers" runs as
			// StoredProcedure. Text with a space is a procedure call only when its first word
			// matches one of the two keywords, case-insensitively.
			if(cmdText.Contains(" "))
			{
			    // The split is on single spaces only. With a leading space the first token is
			    // empty and the text runs as CommandType.Text. Tabs or newlines with no space keep
			    // it a procedure name.
			    string[] sa=cmdText.Split(' ');
			    if(sa[0].ToUpper()==StringDecoder.DecodeString("cghfchofmffghfmgggdhcgkhafbi", 995120925)||sa[0].ToUpper()==StringDecoder.DecodeString("cfdocgkomebpheip", 154329869))
				    return true;
			    else
				    return false;
			}    
			else
			    return true;		
		}
		/// <summary>
		/// 判断cmdText为sql语句或存储过程
		/// </summary>
		private System.Data.CommandType GetCmdType(string cmdText)
		{
			if (IsProcedure(cmdText))	
				return CommandType.StoredProcedure;
			else
				return CommandType.Text;
		}

		/// <summary>
		/// 执行增加,修改或删除,返回执行后的影响行数
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程名称</param>
		/// <returns>影响行数</returns>
		public int ExecuteNonQuery(string cmdText)
		{

			Cmd.CommandType = GetCmdType(cmdText);
 
            Cmd.CommandText = cmdText;
    
			try
			{
			   openConnection();
		       return Cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				closeConnection();
				// Parameters are cleared after every call, whether it succeeds or fails, so each
				// call starts clean. To read an output or return value afterwards, keep the object
				// returned by AddOutPara or AddReturnPara.
				Cmd.Parameters.Clear();
			}

		}
		
		/// <summary>
		/// 执行增加,修改或删除,返回执行后的影响行数
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程名称</param>
		/// <param name="ht">参数哈希表</param>
		/// <returns>影响行数</returns>
		public int ExecuteNonQuery(string cmdText, Hashtable ht)
		{
			if(ht!=null)
			{
				foreach (DictionaryEntry entry in ht.Cast<DictionaryEntry>().OrderBy(e => Regex.Match(cmdText, "@" + Regex.Escape(e.Key.ToString()) + "\\b").Index))
				{
					System.Data.Common.DbParameter parameter = Cmd.CreateParameter();
					// The "@" is prepended here, so keys must be given without it. Entries are
					// added in the order their names stand in cmdText, the order in which
					// positional providers (OleDb, ODBC) bind them.
					parameter.ParameterName = "@"+entry.Key.ToString();
					parameter.Value = entry.Value;
					Cmd.Parameters.Add(parameter);
				}
				// The caller's Hashtable is emptied, so it cannot be reused for a later call. Its
				// entries are added after any parameters already added through AddPara.
				ht.Clear();
			}

			Cmd.CommandType = GetCmdType(cmdText);
			Cmd.CommandText = cmdText;
			try
			{
			   openConnection();
		       return Cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				closeConnection();
				Cmd.Parameters.Clear();
			}
		}

		/// <summary>
		/// 执行sql语句或存储过程，并查询
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程名称</param>
		/// <returns>返回运算结果</returns>
		public object ExecuteScalar(string cmdText)
		{
			Cmd.CommandType = GetCmdType(cmdText);
			Cmd.CommandText = cmdText;
			try
			{
			  openConnection();
			  return Cmd.ExecuteScalar();
			}
			finally
			{
				closeConnection();
				Cmd.Parameters.Clear();
			}

		}

		/// <summary>
		/// 执行sql或存储过程，返回int数据型返回值
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程</param>
		/// <returns>int数据型返回值</returns>
		public int GetInt(string cmdText)
		{
			object o = ExecuteScalar(cmdText);
			// Null, DBNull and whitespace-only results all map to -1, so a real -1 cannot be told
			// apart from "no value". A non-numeric string such as "abc" makes Convert.ToInt32
			// throw.
			if (o == null || o.ToString().Trim() == "")
				return -1;
			else if (o.Equals(DBNull.Value))
				return -1;
			else
				return System.Convert.ToInt32(o);
		}
	
		/// <summary>
		/// 执行sql或存储过程，返回string数据型返回值
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程</param>
		/// <returns>string数据型返回值</returns>
		public string GetStr(string cmdText)
		{
			object o = ExecuteScalar(cmdText);
			// Null, DBNull and whitespace-only results all become "". Any other value comes back
			// untrimmed, so " a " stays " a ".
			if(o == null || o.ToString().Trim()=="")
				return "";
			else if(o.Equals(DBNull.Value))
				return "";
			else
				return System.Convert.ToString(o);
		}

		/// <summary>
		/// 执行sql或存储过程，返回结果集
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程</param> 
		/// <param name="StartIndex">起始位置</param>
		/// <param name="PageSize">返回结果集条数</param>
		/// <param name="ht">参数哈希表</param>
		/// <returns>结果集</returns>
		public DataSet ExecuteDataSet(string cmdText,int StartIndex,int PageSize,Hashtable ht)
		{
			DataSet Ds=new DataSet();
			if(ht!=null)
			{
				foreach (DictionaryEntry entry in ht.Cast<DictionaryEntry>().OrderBy(e => Regex.Match(cmdText, "@" + Regex.Escape(e.Key.ToString()) + "\\b").Index))
				{
					System.Data.Common.DbParameter parameter = Cmd.CreateParameter();
					parameter.ParameterName = "@"+entry.Key.ToString();
					parameter.Value = entry.Value;
					Cmd.Parameters.Add(parameter);
				}
				ht.Clear();
			}

			Cmd.CommandType = GetCmdType(cmdText);
			Cmd.CommandText = cmdText;
			try
			{
			  openConnection();
			  // Both values zero means no paging, so every row is filled.
			  if(StartIndex==0 && PageSize==0)
			  {
			     // Fill leaves an already open connection open, so closing is left to the finally
			     // block.
			     Da.Fill(Ds,"sqlcom");
			  }
			  else
			  {
				  // StartIndex is a 1-based page number, not a row offset. For example, StartIndex
				  // 3 with PageSize 10 skips 20 rows and returns rows 20 to 29. When paging,
				  // StartIndex must be at least 1, or the start record is negative.
				  Da.Fill(Ds,PageSize*(StartIndex-1), PageSize, "sqlcom");
				 }
			  return Ds;
			}
			finally
			{
				closeConnection();
				Cmd.Parameters.Clear();
			}
		}

		/// <summary>
		/// 执行sql或存储过程，返回结果集
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程</param> 
		/// <returns>结果集</returns>
		public DataSet ExecuteDataSet(string cmdText)
		{
		    // Passing zeros and no Hashtable fills every row, using only parameters already added
		    // through AddPara.
		    DataSet ds = this.ExecuteDataSet(cmdText, 0, 0, null);
             if(ds.Tables.Count>0)
		        return ds;
        // This is null when the command yields no result set. The DataTable, DataRow and DataView
        // overloads built on this method then fail when they index Tables[0].
        return null;
		}

		/// <summary>
		/// 执行sql或存储过程，返回查询到一个新表
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程名称</param>
		/// <returns>查询到一个新表</returns>
		public DataTable DataTable(string cmdText)
		{
			// The command must return at least one result set. Only the first table is used.
			return  this.ExecuteDataSet(cmdText).Tables[0];
		}

		/// <summary>
		/// 执行sql或存储过程，返回指定起始点和摘要长度查询到的表
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程</param> 
		/// <param name="StartIndex">起始位置</param>
		/// <param name="PageSize">返回表的条数</param>
		/// <param name="ht">参数哈希表</param>
		/// <returns>DataTable</returns>
		public DataTable DataTable(string cmdText,int StartIndex,int PageSize,Hashtable ht)
		{
			return  this.ExecuteDataSet(cmdText,StartIndex, PageSize, ht).Tables[0];
		}

		/// <summary>
		/// 执行sql或存储过程，返指定表的行
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程名称</param>
		/// <returns>数据行</returns>
		public DataRow DataRow(string cmdText)
		{
			System.Data.DataTable dt = this.DataTable(cmdText);
			// The first row is returned, or null when the query returns no rows.
			if (dt.Rows.Count > 0)
				return dt.Rows[0];
			else
				return null;
		}

		/// <summary>
		/// 执行sql或存储过程，返已筛选的DataTable表
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程名称</param>
		/// <returns>已筛选DataTable</returns>
		public DataView DataView(string cmdText)
		{
			// This is the unfiltered default view of a freshly filled table.
			return this.DataTable(cmdText).DefaultView;
		}

		/// <summary>
		/// 执行sql或存储过程，返回指定起始点和摘要长度查询到的已筛选的DataTable表
		/// </summary>
		/// <param name="cmdText">sql语句或存储过程</param> 
		/// <param name="StartIndex">起始位置</param>
		/// <param name="PageSize">返回表的条数</param>
		/// <param name="ht">参数哈希表</param>
		/// <returns>已筛选DataTable</returns>
		public DataView DataView(string cmdText,int StartIndex,int PageSize,Hashtable ht)
		{
			return  this.DataTable(cmdText,StartIndex, PageSize, ht).DefaultView;
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <param name="Type">参数类型</param>
		/// <param name="Size">参数长度</param>
		/// <param name="Direction">参数传向</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,object Value,DbType Type,int Size,System.Data.ParameterDirection Direction)
		{
			System.Data.Common.DbParameter Para = Cmd.CreateParameter();
			// The "@" is prepended unless the name already starts with it, so "id" and "@id" both give "@id".
			Para.ParameterName = ParaName.StartsWith("@") ? ParaName : "@"+ParaName;
			Para.Value=Value;
			// The DbType is set after the value, so this explicit type replaces whatever the
			// provider inferred from the value.
			Para.DbType=Type;
			// A size of 0 leaves the provider's default size in place.
			if(Size!=0)
			{
				Para.Size=Size;
			}
			Para.Direction=Direction;
			// The parameter stays in the collection until the next execute call clears it.
			Cmd.Parameters.Add(Para);
			return Para;
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <param name="Direction">参数传向</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,object Value,System.Data.ParameterDirection Direction)
		{
			// DbType.Object with size 0 leaves the provider's default size in place.
			return this.AddPara(ParaName,Value,DbType.Object,0,Direction);
		}


		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <param name="Type">参数类型</param>
		/// <param name="Size">参数长度</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,object Value,DbType Type,int Size)
		{
			return this.AddPara(ParaName,Value,Type,Size,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,object Value)
		{
			return this.AddPara(ParaName,Value,DbType.Object,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,string Value)
		{
			return this.AddPara(ParaName,Value,DbType.String,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,short Value)
		{
			return this.AddPara(ParaName,Value,DbType.Int16,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,int Value)
		{
			return this.AddPara(ParaName,Value,DbType.Int32,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,bool Value)
		{
			return this.AddPara(ParaName,Value,DbType.Boolean,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName, System.DateTime Value)
		{
			return this.AddPara(ParaName,Value,DbType.DateTime,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,ushort Value)
		{
			return this.AddPara(ParaName,Value,DbType.UInt16,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,uint Value)
		{
			return this.AddPara(ParaName,Value,DbType.UInt32,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,byte Value)
		{
			return this.AddPara(ParaName,Value,DbType.Byte,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,byte[] Value)
		{
			return this.AddPara(ParaName,Value,DbType.Binary,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,decimal Value)
		{
			return this.AddPara(ParaName,Value,DbType.Decimal,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,double Value)
		{
			return this.AddPara(ParaName,Value,DbType.Double,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddPara(string ParaName,float Value)
		{
			return this.AddPara(ParaName,Value,DbType.Single,0,System.Data.ParameterDirection.Input);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <param name="Type">参数类型</param>
		/// <param name="Size">参数长度</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,object Value,DbType Type,int Size)
		{
			return this.AddPara(ParaName,Value,Type,Size,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,object Value)
		{
			return this.AddPara(ParaName,Value,DbType.Object,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,string Value)
		{
			return this.AddPara(ParaName,Value,DbType.String,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,short Value)
		{
			return this.AddPara(ParaName,Value,DbType.Int16,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,int Value)
		{
			return this.AddPara(ParaName,Value,DbType.Int32,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,bool Value)
		{
			return this.AddPara(ParaName,Value,DbType.Boolean,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,System.DateTime Value)
		{
			return this.AddPara(ParaName,Value,DbType.DateTime,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,ushort Value)
		{
			return this.AddPara(ParaName,Value,DbType.UInt16,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,uint Value)
		{
			return this.AddPara(ParaName,Value,DbType.UInt32,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,byte Value)
		{
			return this.AddPara(ParaName,Value,DbType.Byte,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,decimal Value)
		{
			return this.AddPara(ParaName,Value,DbType.Decimal,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,double Value)
		{
			return this.AddPara(ParaName,Value,DbType.Double,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加输出参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddOutPara(string ParaName,float Value)
		{
			return this.AddPara(ParaName,Value,DbType.Single,0,System.Data.ParameterDirection.Output);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <param name="Type">参数类型</param>
		/// <param name="Size">参数长度</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,object Value,DbType Type,int Size)
		{
			return this.AddPara(ParaName,Value,Type,Size,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,object Value)
		{
			return this.AddPara(ParaName,Value,DbType.Object,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,string Value)
		{
			return this.AddPara(ParaName,Value,DbType.String,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,short Value)
		{
			return this.AddPara(ParaName,Value,DbType.Int16,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,int Value)
		{
			return this.AddPara(ParaName,Value,DbType.Int32,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,bool Value)
		{
			return this.AddPara(ParaName,Value,DbType.Boolean,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,System.DateTime Value)
		{
			return this.AddPara(ParaName,Value,DbType.DateTime,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,ushort Value)
		{
			return this.AddPara(ParaName,Value,DbType.UInt16,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,uint Value)
		{
			return this.AddPara(ParaName,Value,DbType.UInt32,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,byte Value)
		{
			return this.AddPara(ParaName,Value,DbType.Byte,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,decimal Value)
		{
			return this.AddPara(ParaName,Value,DbType.Decimal,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,double Value)
		{
			return this.AddPara(ParaName,Value,DbType.Double,0,System.Data.ParameterDirection.ReturnValue);
		}

		/// <summary>
		/// 向数据库sql语句或存储过程添加返回参数
		/// </summary>
		/// <param name="ParaName">参数名称</param>
		/// <param name="Value">参数值</param>
		/// <returns>参数</returns>
		public System.Data.Common.DbParameter AddReturnPara(string ParaName,float Value)
		{
			return this.AddPara(ParaName,Value,DbType.Single,0,System.Data.ParameterDirection.ReturnValue);
		}

	}
}
