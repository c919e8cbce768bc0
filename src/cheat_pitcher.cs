/*
 * Debug pitching overrides. Fields select the release, careless pitch type, held base and aim.
 * SetFatigue writes straight to the current defending pitcher, and ChangePitcher drives
 * substitutions for AI-controlled sides through the game's change manager.
 */
using Manage;

using Match;

public class cheat_pitcher : cheatBase
{
    public bool Catmull_Rom_Spline;
    public bool pitchReleaseAccept = false;
    public bool forcecareless = false;
    public float aimPow = 0.5f;

    public int pitchTID;
    public int fatigue;

    public PitchRelease pitchRelease = PitchRelease.Normal;
    public CarelessPitchType careless = CarelessPitchType.Max;
    public Match.BaseType	holdBase = Match.BaseType.Max;

    public void SetFatigue(int fatigue)
    {
        // Writes to the pitcher currently on the defending team, so a pitcher brought in later
        // does not get this value.
        gameMgr.defenseTeam.pitcher.playerBase.fatigue = fatigue;
    }

    public void ChangePitcher(int nIndex)
    {
        //수비팀 투수 교체
        if (gameMgr.defenseTeam.isAI)
        {
            int pitcherIndex = nIndex;
            // -1 skips the pitcher change; any other value indexes defenseTeam.pitchers.
            if(pitcherIndex != -1)
            {
                gameMgr.changeMgr.Start(false);
                gameMgr.changeMgr.Change(gameMgr.defenseTeam.pitchers[pitcherIndex].cardTID, gameMgr.defenseTeam.pitcher.cardTID);
                System.Collections.Generic.List<ChangeData> dataList = null;
                // Start, Change and ChangeComplete run in that order. If completion fails the
                // method returns, which also skips the batter check below.
                bool isComplete = gameMgr.changeMgr.ChangeComplete(out dataList);
                if (false == isComplete)
                    return;
                // Outside network games the change is sent through GameKeeper and the game is
                // paused.
                if (false == gameMgr.isNetworkGame)
                {
                    GameKeeper.OnSend_INGAME_PLAYER_CHANGE(gameMgr.defenseTeam.fieldType, dataList);
                    gameMgr.SetGameState(Match.GameStateType.Pause);
                }
            }
        }

        //공격팀 타자 교체
        if (gameMgr.attackTeam.isAI)
        {
            Match.Player changeBatter = gameMgr.aiPlayerFunc.CheckBatterChange();
            // A null result skips the batter change.
            if (changeBatter != null)
            {
                gameMgr.changeMgr.Start(true);
                gameMgr.changeMgr.Change(changeBatter.cardTID, gameMgr.attackTeam.curBatter.cardTID);
                System.Collections.Generic.List<ChangeData> dataList = null;
                bool isComplete = gameMgr.changeMgr.ChangeComplete(out dataList);
                if(false == isComplete)
                    return;

                if (false == gameMgr.isNetworkGame)
                {
                    GameKeeper.OnSend_INGAME_PLAYER_CHANGE(gameMgr.attackTeam.fieldType, dataList);
                    gameMgr.SetGameState(Match.GameStateType.Pause);
                }
            }
        }
    }
}
