// Replaces Mono.Data.Sqlite's transaction: hands on to Microsoft.Data.Sqlite's.
using System.Data;
using System.Data.Common;

namespace Mono.Data.Sqlite
{
	public class SqliteTransaction : DbTransaction
	{
		readonly SqliteConnection connection;
		internal readonly Microsoft.Data.Sqlite.SqliteTransaction inner;

		internal SqliteTransaction(SqliteConnection connection, Microsoft.Data.Sqlite.SqliteTransaction inner)
		{
			this.connection = connection;
			this.inner = inner;
		}

		public override IsolationLevel IsolationLevel
		{
			get { return inner.IsolationLevel; }
		}

		protected override DbConnection DbConnection
		{
			get { return connection; }
		}

		public override void Commit()
		{
			inner.Commit();
			End();
		}

		public override void Rollback()
		{
			inner.Rollback();
			End();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				inner.Dispose();
				End();
			}
			base.Dispose(disposing);
		}

		void End()
		{
			if (connection.transaction == this)
				connection.transaction = null;
		}
	}
}
