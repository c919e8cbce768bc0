/*
 * Holds cheat settings read elsewhere and offers actions that edit the live game through the game
 * manager's gameInfo. Each count, inning or score change is followed by raising the static
 * onEvent, so listeners can refresh after every edit; Update freezes the game clock while stop is
 * set.
 */
using UnityEngine;
using Match;

public class cheat_util : cheatBase
{
    public delegate void delegateVoid();

    public int overallAway = 130;
    public int overallHome = 130;
    public int LackCount = 1000000;
    public bool speedAccept = false;
    public float AISimulationSpeed = 1.0f;
    public bool stop = false;
    public bool staticOverall = false;
    public bool forceLack = false;
    public bool randomBallCount = false;
    /// <summary>
    /// Static, so it is shared by all instances; the null check before each call skips raising it
    /// when nothing has subscribed.
    /// </summary>
    public static delegateVoid onEvent;
    public bool LogPitchControlCorrection = false;
    public IngameDirectionType ingameDirection = IngameDirectionType.HomeRun;
    public Match.GameSituationType gameSituationType = Match.GameSituationType.Max;
    public bool useActive = false;

    void Update()
    {
        // Clearing stop leaves timeScale at 0; this method never writes any other value.
        if (stop)
            Time.timeScale = 0;
    }
    public int overallValue(bool home)
    {
        return (home) ? overallHome : overallAway;
    }

    public void SetDirection()
    {
        // None means there is no direction to play, so the game is not reset either.
        if (ingameDirection == IngameDirectionType.None)
            return;

        gameMgr.OnReset();
        gameMgr.gameDirection.PlayDirection(ingameDirection, false);
    }

    public void IncInning()
    {
        // Capped at inningLimit: at the limit the inning stays put, but onEvent still fires.
        if (gameMgr.gameInfo.inning < gameMgr.gameInfo.inningLimit)
            gameMgr.gameInfo.SetInning(gameMgr.gameInfo.inning + 1);

        if (onEvent != null)
            onEvent();
    }
    public void DecInning()
    {
        // The inning never goes below 1 here; onEvent fires even when nothing changed.
        if (gameMgr.gameInfo.inning > 1)
            gameMgr.gameInfo.SetInning(gameMgr.gameInfo.inning - 1);

        if (onEvent != null)
            onEvent();
    }
    public void IncStrikeCount()
    {
        gameMgr.gameInfo.IncStrikeCount();
        if (onEvent != null)
            onEvent();
    }
    public void DecStrikeCount()
    {
        gameMgr.gameInfo.DecStrikeCount();
        if (onEvent != null)
            onEvent();
    }
    public void IncBallCount()
    {
        gameMgr.gameInfo.IncBallCount();
        if (onEvent != null)
            onEvent();
    }
    public void DecBallCount()
    {
        gameMgr.gameInfo.DecBallCount();
        if (onEvent != null)
            onEvent();
    }
    public void IncOutCount()
    {
        gameMgr.gameInfo.IncOutCount();
        if (onEvent != null)
            onEvent();
    }
    public void DecOutCount()
    {
        gameMgr.gameInfo.DecOutCount();
        if (onEvent != null)
            onEvent();
    }
    public void IncScore(Match.InningType innType)
    {
        // Adds 1 through AddScore for the side given by innType; DecScore passes -1 the same way,
        // with no floor checked in this class.
        gameMgr.gameInfo.gameScore.AddScore(1, innType);
        if (onEvent != null)
            onEvent();
    }
    public void DecScore(Match.InningType innType)
    {
        gameMgr.gameInfo.gameScore.AddScore(-1, innType);
        if (onEvent != null)
            onEvent();
    }
}
