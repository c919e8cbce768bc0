using System;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Lorrotix.DB
{
	/// <summary>
	/// One local SQLite database file under the app's data folder. Ready opens it, Finish closes
	/// it; the reader of the last command stays readable until the next command or Finish.
	/// </summary>
	public class DataBase
	{
		public DataBase(string dbName)
		{
			name = dbName;
		}

		public string name { get; private set; }
		public string path { get { return string.Format("{0}/{1}.db", Application.persistentDataPath, name); } }
		public bool isReady { get { return null != connection; } }
		public IDataReader reader { get; private set; }

		private SqliteConnection connection { get; set; }
		private SqliteTransaction transaction { get; set; }

		public void Ready()
		{
			connection = new SqliteConnection("Data Source=" + path);
			connection.Open();
		}

		public void Finish()
		{
			CloseReader();

			if (null != transaction)
			{
				transaction.Rollback();
				transaction = null;
			}

			if (null != connection)
			{
				connection.Close();
				connection = null;
			}
		}

		public void Close()
		{
			Finish();
		}

		public void BeginTran()
		{
			transaction = connection.BeginTransaction();
		}

		public void CommitTran()
		{
			if (null == transaction)
				return;

			transaction.Commit();
			transaction = null;
		}

		public void RollBackTran()
		{
			if (null == transaction)
				return;

			CloseReader();
			transaction.Rollback();
			transaction = null;
		}

		/// <summary>
		/// Runs command; with isRead its rows are left in reader. False when SQLite refuses it.
		/// </summary>
		public bool Execute(string command, bool isRead)
		{
			CloseReader();

			SqliteCommand cmd = connection.CreateCommand();
			cmd.CommandText = command;
			cmd.Transaction = transaction;
			try
			{
				if (isRead)
					reader = cmd.ExecuteReader();
				else
					cmd.ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				DataBaseLog.LogError("{0} : {1}", e.Message, command);
				return false;
			}
			return true;
		}

		private void CloseReader()
		{
			if (null != reader)
			{
				reader.Close();
				reader = null;
			}
		}
	}
}
