// Stand-in for the SQL Server / Access database over SQLite: the data reader, which gives integers as Int32 as SQL Server gives int.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace DbStandIn
{
	/// <summary>
	/// Reader over a SqliteDataReader. SQLite integers (Int64) come back as Int32, as SQL Server's
	/// int columns, keys and counts do, so that (int) casts of DataRow values hold.
	/// </summary>
	public class StandInDataReader : DbDataReader
	{
		private readonly SqliteDataReader inner;

		public StandInDataReader(SqliteDataReader inner)
		{
			this.inner = inner;
		}

		/// <summary>
		/// An Int64 within the Int32 range as Int32; any other value as it is.
		/// </summary>
		public static object ToInt32(object value)
		{
			// Any Int64 in range, from any column, comes back as Int32 here, unlike SqlDataReader,
			// which returns Int64 for a bigint column. Values beyond the Int32 range stay Int64.
			if (value is long)
			{
				long l = (long)value;
				if (l >= int.MinValue && l <= int.MaxValue)
					return (int)l;
			}
			return value;
		}

		public override Type GetFieldType(int ordinal)
		{
			Type t = inner.GetFieldType(ordinal);
			// Every Int64 column is reported as int, even where GetValue returns Int64 for a value
			// out of range.
			return t == typeof(long) ? typeof(int) : t;
		}

		public override object GetValue(int ordinal) { return ToInt32(inner.GetValue(ordinal)); }

		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, inner.FieldCount);
			for (int i = 0; i < n; i++)
				values[i] = GetValue(i);
			return n;
		}

		public override DataTable GetSchemaTable()
		{
			DataTable t = inner.GetSchemaTable();
			if (t != null && t.Columns.Contains("DataType"))
			{
				foreach (DataRow r in t.Rows)
				{
					if (r["DataType"] as Type == typeof(long))
						r["DataType"] = typeof(int);
				}
			}
			return t;
		}

		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override int GetInt32(int ordinal) { return Convert.ToInt32(inner.GetValue(ordinal)); }
		public override long GetInt64(int ordinal) { return Convert.ToInt64(inner.GetValue(ordinal)); }
		public override short GetInt16(int ordinal) { return Convert.ToInt16(inner.GetValue(ordinal)); }

		public override int Depth { get { return inner.Depth; } }
		public override int FieldCount { get { return inner.FieldCount; } }
		public override bool HasRows { get { return inner.HasRows; } }
		public override bool IsClosed { get { return inner.IsClosed; } }
		public override int RecordsAffected { get { return inner.RecordsAffected; } }
		public override bool GetBoolean(int ordinal) { return inner.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return inner.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return inner.GetDouble(ordinal); }
		public override float GetFloat(int ordinal) { return inner.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
		public override string GetName(int ordinal) { return inner.GetName(ordinal); }
		public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
		public override string GetString(int ordinal) { return inner.GetString(ordinal); }
		public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
		public override bool NextResult() { return inner.NextResult(); }
		public override bool Read() { return inner.Read(); }
		public override void Close() { inner.Close(); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				inner.Dispose();
			base.Dispose(disposing);
		}
	}
}
