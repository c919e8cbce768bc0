// Replaces Mono.Data.Sqlite's command: hands on to Microsoft.Data.Sqlite's, joining the connection's open transaction as Mono does.
using System.Data;
using System.Data.Common;

namespace Mono.Data.Sqlite
{
	public class SqliteCommand : Microsoft.Data.Sqlite.SqliteCommand
	{
		public SqliteCommand()
		{
		}

		public SqliteCommand(string commandText) : base(commandText)
		{
		}

		public SqliteCommand(string commandText, SqliteConnection connection) : base(commandText, connection)
		{
		}

		public new SqliteConnection Connection
		{
			get { return (SqliteConnection)base.Connection; }
			set { base.Connection = value; }
		}

		// Kept as named; the statement runs in the connection's open transaction either way, as in Mono.
		public new SqliteTransaction Transaction { get; set; }

		public override int ExecuteNonQuery()
		{
			JoinTransaction();
			try
			{
				return base.ExecuteNonQuery();
			}
			catch (Microsoft.Data.Sqlite.SqliteException e)
			{
				throw new SqliteException(e);
			}
		}

		public override object ExecuteScalar()
		{
			JoinTransaction();
			try
			{
				return base.ExecuteScalar();
			}
			catch (Microsoft.Data.Sqlite.SqliteException e)
			{
				throw new SqliteException(e);
			}
		}

		public new SqliteDataReader ExecuteReader()
		{
			return (SqliteDataReader)ExecuteDbDataReader(CommandBehavior.Default);
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			JoinTransaction();
			try
			{
				return new SqliteDataReader(base.ExecuteReader(behavior));
			}
			catch (Microsoft.Data.Sqlite.SqliteException e)
			{
				throw new SqliteException(e);
			}
		}

		void JoinTransaction()
		{
			SqliteConnection connection = base.Connection as SqliteConnection;
			// Microsoft.Data.Sqlite refuses to run a command on a connection with a pending
			// transaction unless the command names it, so it is copied from the connection.
			base.Transaction = (null != connection && null != connection.transaction) ? connection.transaction.inner : null;
		}
	}
}
