// Replaces Mono.Data.Sqlite's connection: hands on to Microsoft.Data.Sqlite, taking Mono's connection strings ("URI=file:path", "Version=3").
using System;
using System.Data;
using System.Data.Common;

namespace Mono.Data.Sqlite
{
	public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
	{
		// The open transaction, which Mono's commands join without naming it.
		internal SqliteTransaction transaction;

		public SqliteConnection()
		{
		}

		public SqliteConnection(string connectionString) : base(connectionString)
		{
		}

		public override string ConnectionString
		{
			get { return base.ConnectionString; }
			set { base.ConnectionString = ToMicrosoft(value); }
		}

		public new SqliteCommand CreateCommand()
		{
			return new SqliteCommand(null, this);
		}

		public new SqliteTransaction BeginTransaction()
		{
			return (SqliteTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			transaction = new SqliteTransaction(this, base.BeginTransaction(isolationLevel));
			return transaction;
		}

		// "URI=file:path" becomes "Data Source=path"; keys Microsoft.Data.Sqlite lacks (Version, New, ...) are dropped.
		static string ToMicrosoft(string connectionString)
		{
			Microsoft.Data.Sqlite.SqliteConnectionStringBuilder builder = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder();
			foreach (string part in (connectionString ?? string.Empty).Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq < 0)
					continue;
				string key = part.Substring(0, eq).Trim();
				string value = part.Substring(eq + 1).Trim();
				if (key.Equals("URI", StringComparison.OrdinalIgnoreCase))
					builder.DataSource = value.StartsWith("file://") ? value.Substring(7) : (value.StartsWith("file:") ? value.Substring(5) : value);
				else if (builder.ContainsKey(key))
					builder[key] = value;
			}
			return builder.ToString();
		}
	}
}
