// Stand-in for the SQL Server / Access database over SQLite: the connection, a SQLite file opened through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace DbStandIn
{
	/// <summary>
	/// Connection to the SQLite file that stands in for the site's database.
	/// </summary>
	public class StandInConnection : DbConnection
	{
		private readonly SqliteConnection inner;

		/// <summary>
		/// file is the database file's path. A missing file is an error, not a new empty database.
		/// </summary>
		public StandInConnection(string file)
		{
			inner = new SqliteConnection("Data Source=" + file + ";Version=3;FailIfMissing=True;Default Timeout=30");
		}

		internal SqliteConnection Inner { get { return inner; } }

		public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }
		public override string Database { get { return inner.Database; } }
		public override string DataSource { get { return inner.DataSource; } }
		public override string ServerVersion { get { return inner.ServerVersion; } }
		public override ConnectionState State { get { return inner.State; } }
		public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
		public override void Open() { inner.Open(); }
		public override void Close() { inner.Close(); }
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return inner.BeginTransaction(isolationLevel); }
		protected override DbCommand CreateDbCommand() { StandInCommand cmd = new StandInCommand(); cmd.Connection = this; return cmd; }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				inner.Dispose();
			base.Dispose(disposing);
		}
	}
}
