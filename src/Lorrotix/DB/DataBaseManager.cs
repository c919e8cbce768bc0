/*
 * Keeps one shared manager that owns named database objects, tracks which one is current, and runs
 * SQL text against it through one reusable command writer. Initialize must run first. AddDataBase
 * then registers databases, and the first one added becomes current unless UseDB picks another.
 * ReadyCommand and the writer build a command, and Ready, Execute and Finish run it, or ExecuteEx
 * runs it alone. Results go to the single callback set by RegistReadCallback, tagged with the
 * integer key given to ReadyCommand. Transaction state lives in isUseTran and is cleared by each
 * commit or rollback.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Lorrotix.DB
{
	/// <summary>
	/// Lorrotix's DataBase Manager Class
	/// @brief	데이터베이스를 관리한다.
	/// </summary>
	public class DataBaseManager
	{
        /// <summary>
        /// Created lazily by Inst, but the public constructor still allows separate instances, each
        /// with its own state.
        /// </summary>
        private static DataBaseManager instance;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DataBaseManager()
        {
        }

        /// <summary>
        /// Inst does not call Initialize, so dataBases and dbWriter stay null until Initialize is
        /// called on the instance.
        /// </summary>
        public static DataBaseManager Inst
        {
            get
            {
                if (instance == null)
                {
                    instance = new DataBaseManager();
                }

                return instance;
            }
        }

        private Dictionary<string, DataBase> dataBases { get; set; }
        /// <summary>
        /// True only when Initialize has run, Destroy has not, and at least one database is
        /// registered; lookups and Close return early otherwise.
        /// </summary>
        private bool isValidDBs { get { return dataBases == null == false && 0 < dataBases.Count; } }
        private DataBaseWriter dbWriter { get; set; }
        /// <summary>
        /// The single game-wide read callback; RegistReadCallback replaces any earlier one.
        /// </summary>
        private Action<int, DataBaseReader> onReadFunc { get; set; }
        private DataBase currentDB { get; set; }
        private bool isUseDB { get; set; }
        /// <summary>
        /// Set by Ready(true) and cleared by CommitTran or RollbackTran, which Execute and
        /// ExecuteEx call after every command run while it is set.
        /// </summary>
        private bool isUseTran { get; set; }
		
		////////////////////////////////////////////////////////////////
        #region >> Public Function

		/// <summary>
        /// Database Manager 초기화
        /// </summary>
        public void Initialize()
        {
            // Replaces the registry and the writer, dropping any databases added earlier without
            // closing them.
            dataBases = new Dictionary<string, DataBase>();
            dbWriter = new DataBaseWriter();
            currentDB = null;
            isUseDB = false;
        }

        /// <summary>
        /// Database Manager 소멸.
        /// </summary>
        public void Destroy()
        {
            // Closes every database before the registry is cleared and set to null; after this,
            // Initialize must run again before AddDataBase can be used.
            Close();

            dataBases.Clear();
            dataBases = null;
        }
		
		/// <summary>
        /// DataBase 추가
        /// </summary>
        /// <param name="dbName"></param>
        /// <returns></returns>
        public DataBase AddDataBase(string dbName)
        {
            if (string.IsNullOrEmpty(dbName))
                return null;

            // A duplicate name returns the registered instance instead of creating a second one.
            if (dataBases.ContainsKey(dbName))
            {
                DataBaseLog.LogWarning("Already contain key. Return database by key.");
                return dataBases[dbName];
            }

            DataBase dataBase = new DataBase(dbName);

            dataBases.Add(dbName, dataBase);

            // The first database added becomes current automatically, so single-database callers
            // can skip UseDB.
            if (isUseDB == false)
            {
                UseDB(dbName);
            }

            return dataBase;
        }

        public DataBase GetDataBase(string dbName)
        {
            // With no registered databases this returns null without logging; an unknown name logs
            // an error and returns null.
            if (isValidDBs == false)
                return null;

            DataBase db = null;

            if (dataBases.TryGetValue(dbName, out db) == false)
            {
                DataBaseLog.LogError("NOT found database. (Database's name is {0})", dbName);
            }

            return db;
        }

        /// <summary>
        /// Closes each registered database but keeps it registered, so it can still be looked up by
        /// name.
        /// </summary>
        public void Close()
        {
            if (isValidDBs == false)
                return;

            foreach (var pair in dataBases)
            {
                pair.Value.Close();
            }
        }

        public void Close(string dbName)
        {
            if (isValidDBs == false)
                return;

            if (dataBases.ContainsKey(dbName))
            {
                dataBases[dbName].Close();
            }
        }

        /// <summary>
        /// An unknown name clears the selection: isUseDB becomes false, and later calls to Ready,
        /// Execute and Finish log an error and return.
        /// </summary>
        public void UseDB(string dbName)
        {
            currentDB = GetDataBase(dbName);
            isUseDB = currentDB != null;
        }

        /// <summary>
        /// sql문을 작성하기 전 '한번만' 호출 해주어야 한다.
        /// </summary>
        /// <param name="key">식별 key. 시점을 늦춰도 된다.</param>
        /// <returns></returns>
        public DataBaseWriter ReadyCommand(int key)
        {
            // The one writer is shared, so this discards any command text built since the last
            // ReadyCommand and replaces its key.
            dbWriter.Reset(key);
            return dbWriter;
        }

        /// <summary>
        /// DB Ready.
        /// </summary>
        /// <param name="isTransaction"></param>
        public void Ready(bool isTransaction)
        {
            // DB not set.
            if (isUseDB == false)
            {
                Debug.LogError("[Lorrotix::DataBase] Please set using database.");
                Debug.DebugBreak();
                return;
            }

            // already ready 
            if (currentDB.isReady)
            {
                // A second Ready on an already ready database returns here before BeginTran, so
                // the isTransaction flag of that call is ignored.
                DataBaseLog.LogWarning("Already database ready.");
                return;
            }

            // Ready
            currentDB.Ready();

            // The transaction begins only after the current database is readied; isUseTran records
            // it for Execute.
            if (isTransaction)
            {
                currentDB.BeginTran();
                isUseTran = true;
            }
        }

        /// <summary>
        /// 다른 곳에서 QA::Transaction을 사용했을 때, QA::Execute 사이에 탈 경우
        /// commit이 빠지면서 다음 transaction때 오류를 일으킨다.
        /// 이 처리를 하기 위한 함수.
        /// </summary>
        public void CommitTran()
        {
            if (isUseTran == false)
            {
                DataBaseLog.LogWarning("Not using transaction.");
                return;
            }

            // Commits on whichever database is current now, which differs from the one Ready used
            // if UseDB ran in between.
            currentDB.CommitTran();

            isUseTran = false;
        }

        public void RollbackTran()
        {
            if (isUseTran == false)
            {
                Debug.LogWarning("[Lorrotix::DataBase] Not using transaction.");
                return;
            }

            currentDB.RollBackTran();

            isUseTran = false;
        }

        public void Finish()
        {
            if (isUseDB == false)
            {
                Debug.LogError("[Lorrotix::DataBase] Please set using database.");
                Debug.DebugBreak();
                return;
            }

            // Finish requires a prior Ready; without it this logs a warning and pauses via
            // Debug.DebugBreak instead of finishing.
            if (currentDB.isReady == false)
            {
                Debug.LogWarning("[Lorrotix::DataBase] Not ready database. Please ready.");
                Debug.DebugBreak();
                return;
            }

            currentDB.Finish();
        }

        /// <summary>
        /// sql문 실행.
        /// </summary>
        public void Execute()
        {
            // Runs the text built in the shared writer with the key from ReadyCommand; the writer
            // is not reset afterwards, so a second call runs the same command again.
            Execute(dbWriter.execKey, dbWriter.ToCommand());
        }

        /// <summary>
        /// Runs the command on the current database without calling Ready or Finish, which are left
        /// to the caller; ExecuteEx wraps both.
        /// </summary>
        public void Execute(int key, string command)
        {
            // DB not set.
            if (isUseDB == false)
            {
                DataBaseLog.LogError("Please set using database.");
                Debug.DebugBreak();
                return;
            }

            try
            {
                // SQL set & execute.
                bool isExecutedSuccess = currentDB.Execute(command, true);

                // Each successful command is committed and each failed one is rolled back at once;
                // because that clears isUseTran, only the first Execute after Ready(true) runs
                // inside the transaction.
                if (isUseTran)
                {
                    if (isExecutedSuccess)
                    {
                        CommitTran();
                    }
                    else
                    {
                        RollbackTran();
                    }
                }

                // A failed command still reaches the callback, but with a reader wrapping null, so
                // its isOK is false and every Read returns a default.
                DataBaseLog.Log("Execute Complete");
                
                // 게임 전체에서 딱 1개의 콜백메서드를 두는 형식.
                if (onReadFunc != null)
                    onReadFunc(key, new DataBaseReader(!isExecutedSuccess ? null : currentDB.reader));
            }
            catch (Exception e)
            {
                // An exception is logged and swallowed after rolling back an open transaction, and
                // the callback is not called.
                Debug.LogErrorFormat("[Lorrotix::DataBase] {0}", e.ToString());

                if (isUseTran)
                {
                    RollbackTran();
                }
            }
        }
		
		/// <summary>
        /// transaction을 사용하지 않을 때도 안전하게 사용하는 execute
        /// update, alter 등등 읽어 들이는 과정이 없을 때 ready, finish의 과정이 필요없으므로 이를 묶어서 한번에 처리합니다.
        /// </summary>
        /// <param name="isTransaction">트랜잭션 사용 설정</param>
        public void ExecuteEx(bool isTransaction = true)
        {
            // Uses the same key and shared-writer text as Execute(), with a transaction by
            // default.
            ExecuteEx(dbWriter.execKey, dbWriter.ToCommand(), isTransaction);
        }

        public void ExecuteEx(int key, string command, bool isTransaction)
        {
            // DB not set.
            if (isUseDB == false)
            {
                Debug.LogError("[Lorrotix::DataBase] Please set using database.");
                Debug.DebugBreak();
                return;
            }

            // Readies the database only when it is not ready yet; if it already is, isTransaction
            // is ignored and any transaction already open is used.
            if (currentDB.isReady == false)
            {
                Ready(isTransaction);
            }

            try
            {
                // SQL set & execute.
                bool isExecutedSuccess = currentDB.Execute(command, true);

                if (isUseTran)
                {
                    if (isExecutedSuccess)
                    {
                        CommitTran();
                    }
                    else
                    {
                        RollbackTran();
                    }
                }

                DataBaseLog.Log("Execute Complete");

                // 게임 전체에서 딱 1개의 콜백메서드를 두는 형식.
                if (onReadFunc != null)
                    onReadFunc(key, new DataBaseReader(!isExecutedSuccess ? null : currentDB.reader));
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("[Lorrotix::DataBase] {0}", e.ToString());

                if (isUseTran)
                {
                    RollbackTran();
                }
            }

            // Finish runs even when the command threw, since the catch swallows the exception; it
            // closes out either the Ready done above or the caller's earlier one.
            currentDB.Finish();
        }

		#endregion >> Public Function

		/// <summary>
        /// RegistReadCallback
        /// @param onEvent select 이벤트에 대한 콜백.
        /// </summary>
        /// <param name="onEvent"></param>
        public void RegistReadCallback(Action<int, DataBaseReader> onEvent)
        {
            // Passing null turns off result delivery, since Execute checks for null before
            // calling.
            onReadFunc = onEvent;
        }
	}
}
