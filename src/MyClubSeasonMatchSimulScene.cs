/*
 * Simulates the rest of the current post-season series when the sub scene is entered. Round by
 * round, it resets, runs, finishes and records each round until the series reports that it has
 * ended. It then sends the R_SEASON_POSTSEASON_SIMULATION message with the series type and the
 * starting round. Any failed check or step makes Enter log an error and call Debug.Break. Refresh
 * does nothing.
 */
using MyClub;
using LeagueSeason;
using UnityEngine;

public class MyClubSeasonMatchSimulScene : MyClubSubScene
{

    public MyClubSeasonMatchSimulScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
    {

    }
    //---------------------------------------------------------------------------

    LeagueSeason.ScheduleManager scheduleMgr { get { return seasonMgr.scheduleMgr; } }

    public override void Enter()
    {
        base.Enter();

        // A series that has already ended also returns false, so it is reported as an error here
        // as well.
        if (false == OnFinishPostSeasonSeries(scheduleMgr.seriesType))
        {
            Debug.LogErrorFormat("!!!--ERROR--!!! {0}", scheduleMgr.seriesType);
            Debug.Break();
        }
    }

    public override void Exit()
    {
        base.Exit();
    }
    public override bool Back()
    {
        return true;
    }

    //---------------------------------------------------------------------------
    public void Refresh()
    {
    }

    //---------------------------------------------------------------------------
    bool OnFinishPostSeasonSeries(LeagueSeason.SeriesType seriesType)
    {
        // The series must have valid post-season data, must not have ended yet and must be enabled
        // before any round is simulated.
        if (false == scheduleMgr.postSeason.isValid)
            return false;

        if (scheduleMgr.postSeason.IsSeriesEnding(seriesType))
            return false;

        if (false == scheduleMgr.postSeason.IsSeriesEnable(seriesType))
            return false;

        // 현재 라운드
        int curRound = scheduleMgr.scheduleInfo.roundNumber;

        // 플레이오프 시작라운드
        int startRound = scheduleMgr.scheduleInfo.roundNumber;
        // Each pass simulates one round, with startRound counting up from the current round. For
        // example, starting at round 5, the passes reset rounds 5, 6, 7 and so on until
        // IsSeriesEnding turns true.
        while (scheduleMgr.postSeason.IsSeriesEnding(seriesType) == false)
        {
            scheduleMgr.Reset(seriesType, startRound++, MatchState.Waiting);
            // Any failed step returns at once. Rounds already applied stay applied, and no message
            // is sent.
            if (false == scheduleMgr.ApplyNextRound())
                return false;

            if (false == scheduleMgr.ApplyRoundFinish(false, true))
                return false;

            if (false == scheduleMgr.ApplyRoundResult())
                return false;
        }

        // curRound was read before the loop, so the message carries the round the simulation
        // started from.
        sceneProtocol.OnSend_R_SEASON_POSTSEASON_SIMULATION(seriesType, curRound);
        return true;
    }
}
