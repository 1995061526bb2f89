// Stand-in for the SQL Server / Access database over SQLite: the command, which rewrites the given dialect before SQLite runs it.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace DbStandIn
{
	/// <summary>
	/// Command over a StandInConnection. Text runs after Dialect.Rewrite; a stored procedure
	/// runs as SELECT * FROM the view of that name. Parameters are SQLite parameters.
	/// </summary>
	public class StandInCommand : DbCommand
	{
		private readonly SqliteCommand inner = new SqliteCommand();
		private StandInConnection connection;
		private string commandText = "";
		private CommandType commandType = CommandType.Text;

		public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }
		public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
		public override CommandType CommandType { get { return commandType; } set { commandType = value; } }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public override bool DesignTimeVisible { get; set; }
		protected override DbConnection DbConnection { get { return connection; } set { connection = (StandInConnection)value; } }
		protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
		protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }

		public override void Cancel() { inner.Cancel(); }
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

		public override int ExecuteNonQuery()
		{
			Ready();
			return inner.ExecuteNonQuery();
		}

		public override object ExecuteScalar()
		{
			Ready();
			return StandInDataReader.ToInt32(inner.ExecuteScalar());
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			Ready();
			return new StandInDataReader(inner.ExecuteReader(behavior));
		}

		private void Ready()
		{
			if (connection == null)
				throw new InvalidOperationException("The command has no connection.");
			inner.Connection = connection.Inner;
			inner.CommandType = CommandType.Text;
			inner.CommandText = commandType == CommandType.StoredProcedure ? "SELECT * FROM " + commandText : Dialect.Rewrite(commandText);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				inner.Dispose();
			base.Dispose(disposing);
		}
	}
}
