/*
 * Builds and runs SQL on a local database through the DataBaseManager singleton to keep per-career
 * game records. One method creates the GameRecord table, which has eighteen integer record
 * columns. Another adds a finished pennant race's pitcher and batter records into that table.
 * Every command follows the same order: ReadyCommand with a key, UseDB, write lines into the
 * returned writer, then ExecuteEx. OnReadDataBase only logs the key it receives.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Lorrotix.DB;

public class GlobalDataBase : Singleton<GlobalDataBase>
{
    DataBaseManager dbMgr { get { return DataBaseManager.Inst; } }

    public void OnReadDataBase(int key, DataBaseReader reader)
    {
        DATABASE_KEY dataBaseKey = (DATABASE_KEY)key;
        Debug.LogFormat("[ DATABASE ] Read DataBase >> {0} !!", key.ToString());

        Debug.LogWarning("##DataBase Read : " + key);
    }

    #region EXECUTE_METHOD

    /// <summary>
    /// 게임 기록은 커리어 단위로 관리/저장한다.
    /// 커리어 Key(GameIndex) have Unique CardKey(CardUID)
    /// </summary>
    public void OnExec_CREATE_GAMERECORD()
    {
        // The statement is written into the writer returned here, and ExecuteEx later runs what it
        // holds.
        DataBaseWriter cmdWriter = dbMgr.ReadyCommand((int)DATABASE_KEY.CREATE_GAMERECORD);

        dbMgr.UseDB("KBO3_LocaL_DataBase");

        cmdWriter.Line("CREATE TABLE IF NOT EXISTS GameRecord (");

        cmdWriter.Line("GameIndex BIGINT NOT NULL, ");              //커리어 키
        cmdWriter.Line("GameMode TINYINT NOT NULL, ");
        cmdWriter.Line("GameSubMode TINYINT NOT NULL, ");
        cmdWriter.Line("CardUID INT NOT NULL, ");
        cmdWriter.Line("CardTID INT NOT NULL, ");

        cmdWriter.Line("Rec01 INT DEFAULT 0, ");
        cmdWriter.Line("Rec02 INT DEFAULT 0, ");
        cmdWriter.Line("Rec03 INT DEFAULT 0, ");
        cmdWriter.Line("Rec04 INT DEFAULT 0, ");
        cmdWriter.Line("Rec05 INT DEFAULT 0, ");
        cmdWriter.Line("Rec06 INT DEFAULT 0, ");
        cmdWriter.Line("Rec07 INT DEFAULT 0, ");
        cmdWriter.Line("Rec08 INT DEFAULT 0, ");
        cmdWriter.Line("Rec09 INT DEFAULT 0, ");
        cmdWriter.Line("Rec10 INT DEFAULT 0, ");
        cmdWriter.Line("Rec11 INT DEFAULT 0, ");
        cmdWriter.Line("Rec12 INT DEFAULT 0, ");
        cmdWriter.Line("Rec13 INT DEFAULT 0, ");
        cmdWriter.Line("Rec14 INT DEFAULT 0, ");
        cmdWriter.Line("Rec15 INT DEFAULT 0, ");
        cmdWriter.Line("Rec16 INT DEFAULT 0, ");
        cmdWriter.Line("Rec17 INT DEFAULT 0, ");
        cmdWriter.Line("Rec18 INT DEFAULT 0, ");

        // With this four-column key, a card has one row per career, mode and sub-mode. The
        // update-then-insert pair below relies on that uniqueness.
        cmdWriter.Line("CONSTRAINT PK_GameRecord PRIMARY KEY (GameIndex, GameMode, GameSubMode, CardUID) )");

        dbMgr.ExecuteEx(true);
    }

    public void OnExec_UPDATE_GAMERECORD()
    {
    }

    public void OnExec_UPDATE_MYCLUB_SEASON_RECORD(int league)
    {
        // Extract Records 
        var scheduleMgr = Singleton<MyClubManager>.Inst.season.scheduleMgr;

        // The account ID is stored as GameIndex, so each account counts as one career in this
        // table.
        int accountID = Singleton<UserInfo>.Inst.accountID;

        int gameMode = (int)GameModeType.MyClubLeagure;
        int gameSubMode = (int)MyClubLeagueType.PennantRace;

        List<BatterRecord> batterRecordList;
        List<PitcherRecord> pitcherRecordList;

        var matchPlaying = scheduleMgr.pennantRace.matchPlaying;
        if (!matchPlaying.GatherPlayerRecords(out batterRecordList, out pitcherRecordList, league))
        {
            Debug.LogError("[ MyClub::Season ] User's player record isn't gather!");
        }

        // Nothing is written when neither list has any records.
        if (batterRecordList.Count == 0 && pitcherRecordList.Count == 0)
            return;

        DataBaseWriter cmdWriter = dbMgr.ReadyCommand((int)DATABASE_KEY.UPDATE_GAMERECORD);
        dbMgr.UseDB("KBO3_LocaL_DataBase");

        // Push Records
        foreach (var record in pitcherRecordList)
        {
            // Reset empties the writer so that each statement starts clean. The update and the
            // insert for one record are built and executed in turn.
            cmdWriter.Reset();

            cmdWriter.Line(@"UPDATE OR IGNORE GameRecord SET ");
            // For j = 0 this writes Rec01 = Rec01 + record[0], and it continues up to Rec18 from
            // record[17]. Each value is added to the stored total rather than replacing it.
            for (int j = 0; j < 18; ++j)
                cmdWriter.Line(@"Rec{0:d2} = Rec{0:d2} + {1}, ", j + 1, record[j]);

            // The last SET clause ends in a comma and a space that must not come before WHERE,
            // which is why Delete(2) follows the loop.
            cmdWriter.Delete(2);
            cmdWriter.Line(@" WHERE GameIndex = {0} AND GameMode = {1} AND GameSubMode = {2} AND CardUID = {3}",
                accountID, gameMode, gameSubMode, record.uniqueID);

            dbMgr.ExecuteEx(true);

            // Insert
            cmdWriter.Reset();

            // The update runs before the insert so that a record is never counted twice. If the
            // row existed, the update added the values and this insert is ignored because of the
            // primary key. If it did not exist, the update matched nothing and this insert creates
            // the row with the values unchanged.
            cmdWriter.Line(@"INSERT OR IGNORE INTO GameRecord( GameIndex, GameMode, GameSubMode, CardUID, CardTID");

            cmdWriter.Line(@", Rec01, Rec02, Rec03, Rec04, Rec05, Rec06, Rec07, Rec08, Rec09");
            cmdWriter.Line(@", Rec10, Rec11, Rec12, Rec13, Rec14, Rec15, Rec16, Rec17, Rec18 )");

            cmdWriter.Line(@" VALUES ( {0}, {1}, {2}, {3}, {4}", accountID, gameMode, gameSubMode, record.uniqueID, record.cardTID);

            for (int j = 0; j < 18; ++j)
                cmdWriter.Line(@", {0}", record[j]);

            cmdWriter.Line(@")");

            dbMgr.ExecuteEx(true);
        }

        // Batters go through the same update-then-insert pair as pitchers, into the same table.
        foreach (var record in batterRecordList)
        {
            cmdWriter.Reset();

            cmdWriter.Line(@"UPDATE OR IGNORE GameRecord SET ");
            for (int j = 0; j < 18; ++j)
                cmdWriter.Line(@"Rec{0:d2} = Rec{0:d2} + {1}, ", j + 1, record[j]);

            cmdWriter.Delete(2);
            cmdWriter.Line(@" WHERE GameIndex = {0} AND GameMode = {1} AND GameSubMode = {2} AND CardUID = {3}",
                accountID, gameMode, gameSubMode, record.uniqueID);

            dbMgr.ExecuteEx(true);

            // Insert
            cmdWriter.Reset();

            cmdWriter.Line(@"INSERT OR IGNORE INTO GameRecord( GameIndex, GameMode, GameSubMode, CardUID, CardTID");

            cmdWriter.Line(@", Rec01, Rec02, Rec03, Rec04, Rec05, Rec06, Rec07, Rec08, Rec09");
            cmdWriter.Line(@", Rec10, Rec11, Rec12, Rec13, Rec14, Rec15, Rec16, Rec17, Rec18 )");

            cmdWriter.Line(@" VALUES ( {0}, {1}, {2}, {3}, {4}", accountID, gameMode, gameSubMode, record.uniqueID, record.cardTID);

            for (int j = 0; j < 18; ++j)
                cmdWriter.Line(@", {0}", record[j]);

            cmdWriter.Line(@")");

            dbMgr.ExecuteEx(true);
        }
    }

    #endregion
}
