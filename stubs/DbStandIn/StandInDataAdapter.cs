// Stand-in for the SQL Server / Access database over SQLite: the data adapter, which fills through a StandInCommand.
using System.Data.Common;

namespace DbStandIn
{
	/// <summary>
	/// Data adapter whose commands are StandInCommands; Fill and its paging overloads come from DbDataAdapter.
	/// </summary>
	public class StandInDataAdapter : DbDataAdapter
	{
	}
}
