/*
 * Runs the quick-match sub-scene against the computer. Enter activates its UI, wires every UI
 * callback and calls Apply, which prepares the match info unless this is a rematch and then pushes
 * the manager state to the UI. Team picks, lineup swaps, pitcher changes and field swaps all
 * change quickMatchMgr first and then call Refresh, so the screen always mirrors the manager. Game
 * settings change the manager and then update only the setting part of the UI. SetReplay reads the
 * QuickMatchManager singleton and its match data manager to build the replay record with both
 * teams' lineups.
 */
using UnityEngine;
using Match;

public class QuickMatchComScene : QuickMatchSubSceneX
{
    #region instances
    public QuickMatchComSceneUI subSceneUI { get; private set; }
    #endregion


    #region life cycle
    public QuickMatchComScene(QuickMatchSceneX root, QuickMatchSubSceneX.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
    {

    }
    #endregion

    #region override
    public override void Enter()
    {
        base.Enter();

        MainTopUI.Active(910229);

        // All callbacks are assigned before Init, and Apply runs after Init, so the first Refresh
        // reaches a prepared UI. If the UI cannot be activated, no callbacks are wired, but Apply
        // still runs.
        subSceneUI = sceneUI.ActiveSubSceneUI<QuickMatchComSceneUI>(QuickMatchSceneUIX.UIType.vsCom);
        if (null != subSceneUI)
        {
            subSceneUI.onSelectedAwayTeam        = OnSelectedAwayTeam;
            subSceneUI.onSelectedHomeTeam        = OnSelectedHomeTeam;

            subSceneUI.onClickLineup             = OnClickLineup;
            subSceneUI.onClickGameSetting        = OnClickGameSetting;
            subSceneUI.onClickStart              = OnClickStart;
            subSceneUI.onClickAwayChangePitcher  = OnClickAwayChangePitcher;
            subSceneUI.onClickHomeChangePitcher  = OnClickHomeChangePitcher;
            subSceneUI.onClickMatchRecord        = ReqestMatchRecord;
            subSceneUI.onClickStatistic          = OnClickStatistic;
            subSceneUI.onClickUniform            = OnClickUniform;

            subSceneUI.onClickContents = OnClickContents;
            subSceneUI.onClickSwapField          = OnClickSwapField;

            subSceneUI.Init();
        }

        Apply();
    }

    public override void Execute()
    {
        base.Execute();
    }

    public override void Exit()
    {
        // Exit relies on Enter having set subSceneUI. It clears the UI before the reference is
        // dropped and the sub-scene UI is deactivated.
        subSceneUI.Clear();
        subSceneUI = null;
        sceneUI.InactiveSubSceneUI<QuickMatchComSceneUI>(QuickMatchSceneUIX.UIType.vsCom);

        base.Exit();
    }

    public override bool Back()
    {
        return false;
    }

    public bool OnBack()
    {
        // The back action always leaves for the main menu scene and reports that it handled the
        // request by returning true.
        AppScene.Load(SceneType.MainMenuScene);

        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }
    #endregion

    #region Refresh UI
    private void Reset()
    {
        // Both teams are cleared as well as the match info. OnClickContents calls this before
        // switching sub-scenes, so the next sub-scene starts from empty data.
        quickMatchMgr.matchInfo.Clear();
        quickMatchMgr.matchInfo.myTeam.Clear();
        quickMatchMgr.matchInfo.opTeam.Clear();
    }

    public void Apply()
    {
        // On a rematch the existing match info, teams and stadium are kept. Otherwise the start
        // teams and play mode are set for the vsCom mode, and the stadium becomes the home ground
        // of the user's team if the team table has an entry for it.
        if (!quickMatchMgr.matchInfo.isRematch)
        {
            // 대전 설정
            quickMatchMgr.matchInfo.SettingStartTeam(QuickMatch.Mode.vsCom);
            quickMatchMgr.matchInfo.SetPlayMode(QuickMatch.Mode.vsCom);

            TeamListData teamData = TeamListTBL.GetData(quickMatchMgr.matchInfo.myTeam.teamTID);
            if (teamData != null)
                quickMatchMgr.matchInfo.SetStadium(teamData.teamGround);
        }
        Refresh();
    }

    private void Refresh()
    {
        // Each refresh sends the away team, the home team, the match info and its isAblePlay flag
        // together.
        subSceneUI.Refresh(quickMatchMgr.awayTeam, quickMatchMgr.homeTeam, quickMatchMgr.matchInfo, quickMatchMgr.matchInfo.isAblePlay);
    }
    #endregion

    #region UI_Event
    private void OnSelectedAwayTeam(int teamTID)
    {
        MakeTeamInfo(teamTID, FieldType.Away);
        Refresh();
    }

    private void OnSelectedHomeTeam(int teamTID)
    {
        MakeTeamInfo(teamTID, FieldType.Home);
        Refresh();
    }

    private void MakeTeamInfo(int teamTID, FieldType type)
    {
        TeamListData teamListData = TeamListTBL.GetData(teamTID);
        // A teamTID with no table entry changes nothing, although the caller still refreshes.
        if (teamListData == null)
            return;

        // The computer's emblem and nickname are looked up on every call, even when the chosen
        // side belongs to the user.
        int emblemTID = UserEmblemListTBL.GetAITID();
        int aiNickname = QuickMatchCommonDefineTBL.GetData(QuickMatchCommonDefineData.AI_NICKNAME_DEFAULT_ID);
        string nickName = Manage.Utility.GetString(aiNickname);

        // The side marked isMyTeam gets the user's emblem and account name, and the other side
        // gets the computer's emblem and nickname. For example, if the away team is the user's,
        // picking team 12 for Away builds it with the user's identity.
        if (type == FieldType.Away)
        {
            if (quickMatchMgr.awayTeam.isMyTeam)
                quickMatchMgr.matchInfo.MakeTeamInfo(teamTID, Singleton<UserInfo>.Inst.emblemTID, Singleton<UserInfo>.Inst.accountName, type);
            else
                quickMatchMgr.matchInfo.MakeTeamInfo(teamTID, emblemTID, nickName, type);

        }
        else if (type == FieldType.Home)
        {
            if (quickMatchMgr.homeTeam.isMyTeam)
                quickMatchMgr.matchInfo.MakeTeamInfo(teamTID, Singleton<UserInfo>.Inst.emblemTID, Singleton<UserInfo>.Inst.accountName, type);
            else
                quickMatchMgr.matchInfo.MakeTeamInfo(teamTID, emblemTID, nickName, type);
        }
    }

    private void OnClickLineup(int teamTID, bool isMyTeam)
    {
        // The isMyTeam flag chooses between the user's team and the opponent. The teamTID argument
        // is not read here.
        QuickMatch.Team team = isMyTeam ? quickMatchMgr.myTeam : quickMatchMgr.opTeam;
        if (team == null)
            return;

        // Of the two handlers, the first swaps players between roster slots with SwapPlayer and
        // the second swaps only positions by UID. Both close the box with the result, show message
        // 990126 on failure and then refresh either way.
        QuickMatch.Utility.OnOpenLineupBox(team,
            (Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster) =>
            {
                // 교체 성공
                if (team.roster.SwapPlayer(srcUID, srcRoster, dstUID, dstRoster))
                {
                    LineupChangeUI.Close(true);
                }
                else
                {
                    LineupChangeUI.Close(false);
                    MessageBoxUI.Open(MsgType.Ok, 990126, 0f);
                }

                Refresh();
            },
            (Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster) =>
            {
                if (team.roster.SwapPosition(srcUID, dstUID))
                {
                    LineupChangeUI.Close(true);
                }
                else
                {
                    LineupChangeUI.Close(false);
                    MessageBoxUI.Open(MsgType.Ok, 990126, 0f);
                }

                Refresh();
            });
    }

    private void OnClickGameSetting()
    {
        QuickMatchSettingUI.Open((int stadiumTID, int playTypeOptionTID, int weatherTID, int timeTID) =>
        {
            // 설정 적용
            quickMatchMgr.Refresh(playTypeOptionTID, stadiumTID, weatherTID, timeTID);
            subSceneUI.Refresh_GameSetting(stadiumTID, weatherTID, timeTID, quickMatchMgr.matchInfo.playRuleType, quickMatchMgr.matchInfo.isAblePlay);
        });
    }

    // 시작하기
    private void OnClickStart()
    {
        // ai 대전 시작 요청
        sceneProtocol.OnSend_N_QUICKMATCH_AI_MATCH_START();

        // The start request is sent first, then any friend match is cancelled, and then the game
        // starts in Quick_AI sub mode as a single play.
        QuickMatch.Utility.OnCancelFriend();
        QuickMatch.Utility.OnGameStart(GameSubMode.Quick_AI, PlayModuleType.SinglePlay);
    }

    // 원정 팀 - 선발 투수 변경
    private void OnClickAwayChangePitcher()
    {
        // The flag is false for the away team and true for the home team. The screen refreshes
        // after the change completes.
        QuickMatch.Utility.OnPitcherChange(false, () =>
        {
            Refresh();
        });
    }

    // 홈 팀 - 선발 투수 변경
    private void OnClickHomeChangePitcher()
    {
        QuickMatch.Utility.OnPitcherChange(true, () =>
        {
            Refresh();
        });
    }

    // 스테이터스 확인
    private void OnClickStatistic()
    {
        // r_quickmatch_statistics 요청
        sceneProtocol.OnSend_R_QUICKMATCH_STATISTICS();
    }

    // 유니폼 변경
    private void OnClickUniform()
    {
        // Only the user's team uniform is changed, and no Refresh follows here.
        QuickMatchUniformUI.Open((int uniformTID) =>
        {
            quickMatchMgr.myTeam.uniformTID = uniformTID;
        });
    }

    private void OnClickContents(Type type)
    {
        Reset();
        // The match data is wiped before switching, and false is passed as the second argument.
        scene.ChangeSubScene(type, false);
    }

    private void OnClickSwapField(FieldType type)
    {
        // The opponent always gets the opposite side. For example, passing Home puts the user at
        // Home and the opponent at Away.
        quickMatchMgr.myTeam.fieldType = type;
        quickMatchMgr.opTeam.fieldType = (type == FieldType.Home ? FieldType.Away : FieldType.Home);
        Refresh();
    }

    public void SetReplay(GameMode mode, GameSubMode subMode)
    {
        // The replay is built from the QuickMatchManager singleton and its match data manager, not
        // from quickMatchMgr.
        QuickMatchManager inst = Singleton<QuickMatchManager>.Inst;
        Match.DataManager mgr = inst.matchDataMgr;

        // playType is always 5, and isTieBreaking is true only when the singleton's play rule is
        // TieBreaking.
        Replay.MatchInfo matchInfo = new Replay.MatchInfo()
        {
            gameNo      = mgr.setInfo.gameNo
            , gameRule  = (int)mgr.setInfo.gameRule
            , gameLevel = (int)mgr.setInfo.gameLevel
            , playRuleType = (int)inst.PlayRuleType
            , gameMode = (int)mode
            , gameSubMode = (int)subMode
            , playType      = 5
            , stadiumTID    = inst.StadiumTID
            , weatherTID    = inst.WeatherTID
            , timeTID       = inst.TimeTID
            , isWithDH = mgr.setInfo.isWithDH
            , isTieBreaking = inst.PlayRuleType == PlayRuleType.TieBreaking
        };

        // The home team is built before the away team, and both are stored in a new ReplayData
        // that becomes the current replay.
        Replay.Team homeTeam;
        SetReplayTeam(FieldType.Home, out homeTeam);

        Replay.Team awayTeam;
        SetReplayTeam(FieldType.Away, out awayTeam);

        DataCenter.ReplayData replayData = new DataCenter.ReplayData();
        replayData.SetMatchInfo(matchInfo);
        replayData.SetTeam(FieldType.Home, homeTeam);
        replayData.SetTeam(FieldType.Away, awayTeam);

        DataCenter.Inst.replayMgr.SetCurrentReplay(replayData);
    }

    private void SetReplayTeam(FieldType type, out Replay.Team team)
    {
        QuickMatchManager inst = Singleton<QuickMatchManager>.Inst;
        // Team identity comes from the quick-match team for that side, and the lineups come from
        // the match data manager's TeamInfo for the same side.
        QuickMatch.Team teamData = (type == FieldType.Home ? inst.HomeTeam : inst.AwayTeam);
        TeamInfo mTeamInfo = (type == FieldType.Home ? inst.matchDataMgr.teamMgr.homeTeam : inst.matchDataMgr.teamMgr.awayTeam);

        team = new Replay.Team()
        {
            teamTID = teamData.teamTID
            , IsHome = (FieldType.Home == type)
            , IsMyTeam = teamData.isMyTeam
            , uniformTID = teamData.uniformTID
            , emblemTID = teamData.emblemTID
            , patchTID = 0
            , coachTID = null
            , masteryTID = null
            , masteryLv = null
        };
        // Batters are stored with the flag true and pitchers with the flag false.
        team.SetPlayer(true, MakeReplayPlayer(mTeamInfo.GetLineupBatters()));
        team.SetPlayer(false, MakeReplayPlayer(mTeamInfo.GetLineupPitchers()));
    }

    private Replay.Player[] MakeReplayPlayer(PlayerBase[] players)
    {
        // The result has the same length as the input, and a null player leaves its slot null so
        // indexes still line up. For example, [A, null, C] becomes [A', null, C'].
        Replay.Player[] playerData = new Replay.Player[players.Length];
        for (int i = 0; i < players.Length; i++)
        {
            if (players[i] == null)
                continue;

            playerData[i] = new Replay.Player()
            {
                TID = players[i].cardTID
                , training = 0
                , skillTID = null
                , condition = (int)players[i].conditionState
                , addStat = null
            };
        }
        return playerData;
    }
    #endregion

}
