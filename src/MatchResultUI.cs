/*
 * Fills a post-match result screen from a Match.GameResult: team names, emblems and "my team"
 * markers, the win/lose/draw banner with winning and losing pitchers, hold and save text, the
 * per-inning scoreboard, total runs, and two sets of bar graphs counting hits, home runs, steals,
 * strikeouts, double plays and errors for each side. A single instance is kept in a static field,
 * created by one of the Load overloads and reset by Clear. Init must run before SetResult or
 * SetResultChamp, since it creates the record sub-panel, wires its close callback and hides it.
 * The record buttons later reactivate that panel and fill it from the stored gameResult. Away
 * figures come from top-half events and home figures from bottom-half events.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

using Unit;
using Manage;
using Manage.Emblem;


public class MatchResultUI : UIManager
{
    /// <summary>
    /// Shared instance returned by both Load overloads; Clear sets it back to null so the next Load
    /// creates a fresh screen.
    /// </summary>
    private static MatchResultUI mInstance = null;

    /// <summary>
    /// Resource id passed to UIResc when the screen is created by either Load overload.
    /// </summary>
    private const int RESC_TID = 9004;  // UI TID

    /// <summary>
    /// Slot indices for child UIs handled through NewBases, Active and Inactive; Max sizes the slot
    /// table.
    /// </summary>
    public enum UIType
    {
        ResultRecord,

        Max
    }


    [SerializeField] public UnitStringUI stringUIs;

    /// <summary>
    /// One text per inning for the away line of the scoreboard, index 0 being the first inning;
    /// SetScore writes Config.gameMaxInning entries, so the array must be at least that long.
    /// </summary>
    [SerializeField] private Text[] text_AwayScore;
    [SerializeField] private Text text_AwayRuns;       // 어웨이 득점
    [SerializeField] private BarGraph graph_Hits_A;     // 안타
    [SerializeField] private BarGraph graph_Homeruns_A;         // 홈런
    [SerializeField] private BarGraph graph_Steals_A;        // 도루
    [SerializeField] private BarGraph graph_StrikeOut_A;   // 삼진
    [SerializeField] private BarGraph graph_DoublePlay_A;       // 병살
    [SerializeField] private BarGraph graph_Errors_A; // 실책

    /// <summary>
    /// Home line of the scoreboard, with the same indexing and length rule as text_AwayScore.
    /// </summary>
    [SerializeField] private Text[] text_HomeScore;
    [SerializeField] private Text text_HomeRuns;       // 홈 득점
    [SerializeField] private BarGraph graph_Hits_H;     // 안타
    [SerializeField] private BarGraph graph_Homeruns_H;         // 홈런
    [SerializeField] private BarGraph graph_Steals_H;        // 도루
    [SerializeField] private BarGraph graph_StrikeOut_H;   // 삼진
    [SerializeField] private BarGraph graph_DoublePlay_H;       // 병살
    [SerializeField] private BarGraph graph_Errors_H; // 실책


    [SerializeField] private UnitTeamUI[] unit_TeamA;
    [SerializeField] private UnitTeamUI[] unit_TeamH;

    [SerializeField] private Text text_UserName_A;
    [SerializeField] private Text text_UserName_H;

    /// <summary>
    /// Objects shown only while the away side is the local user's team; go_MY_H plays the same role
    /// for the home side.
    /// </summary>
    [SerializeField] private GameObject[] go_MY_A;
    [SerializeField] private GameObject[] go_MY_H;

    [SerializeField] private Image image_AwayMyTeam;
    [SerializeField] private Image image_HomeMyTeam;

    [SerializeField] private Image image_AwayEmblem;
    [SerializeField] private Image image_HomeEmblem;

    [SerializeField] private Text text_PitcherW;
    [SerializeField] private Text text_PitcherL;

    [SerializeField] private Text text_HoldSave_Win;
    [SerializeField] private Text text_HoldSave_Lose;

    [SerializeField] private Image image_Win;
    [SerializeField] private Image image_Lose;
    [SerializeField] private Image image_Draw;

    [SerializeField]
    private UnityEngine.UI.Extensions.HorizontalScrollSnap scrollSnap;

    /// <summary>
    /// Result kept from the last SetResult or SetResultChamp call so the record buttons can fill
    /// the sub-panel later; null until one of those runs with a result.
    /// </summary>
    private Match.GameResult gameResult = null;


    /// <summary>
    /// Fixed range passed to every BarGraph.SetValue call, so all twelve graphs share one scale
    /// from -2 to 30.
    /// </summary>
    private float graphMin = -2;
    private float graphMax = 30;

    /// <summary>
    /// Returns the existing instance or creates it with UIBase.MakeUI under the given parent; the
    /// parent is ignored once an instance exists.
    /// </summary>
    public static MatchResultUI Load(GameObject parents = null)
    {
        if (null == mInstance)
        {
            mInstance = UIBase.MakeUI<MatchResultUI>(parents, new UIResc(RESC_TID));
        }

        return mInstance;
    }

    /// <summary>
    /// Same as the other Load, but creates the screen through uiMgr.Active in slot index; returns
    /// null without creating anything when uiMgr is null and no instance exists yet.
    /// </summary>
    public static MatchResultUI Load(UIManager uiMgr, int index, GameObject parents = null)
    {
        if (null == mInstance)
        {
            if (null == uiMgr)
                return null;

            mInstance = uiMgr.Active<MatchResultUI>(index, new UIResc(RESC_TID), parents);
        }

        return mInstance;
    }

    /// <summary>
    /// Record detail panel created in Init; the button handlers reuse it after reactivating it.
    /// </summary>
    public MatchResult_RecordUI matchResult_RecordUI { get; set; }


    public override void Init()
    {
        // The slot table has to exist before the record panel is activated into it on the next
        // line.
        NewBases((int)UIType.Max);

        matchResult_RecordUI = ActiveMatchResult_RecordUI();
        matchResult_RecordUI.onClickClose = OnClickCloseRecordUI;
        // The panel is created once and hidden right away, so Shuts and the button handlers find
        // it without it being visible.
        InactiveMatchResult_RecordUI();

        // Fills the seven static labels of stringUIs, positions 0 to 6, from string table ids.
        UnitStringUI.Set(stringUIs, 0, 920103);
        UnitStringUI.Set(stringUIs, 1, 900114);
        UnitStringUI.Set(stringUIs, 2, 900106);
        UnitStringUI.Set(stringUIs, 3, 900112);
        UnitStringUI.Set(stringUIs, 4, 900109);
        UnitStringUI.Set(stringUIs, 5, 900378);
        UnitStringUI.Set(stringUIs, 6, 900368);
    }

    /// <summary>
    /// Clears the static instance first so Load will rebuild the screen, then releases the record
    /// panel slot before the base cleanup.
    /// </summary>
    public override void Clear()
    {
        mInstance = null;

        RemoveUI((int)UIType.ResultRecord);

        base.Clear();
    }

    /// <summary>
    /// Close requests go to the record panel while it is open, so it closes first; otherwise this
    /// screen reports that it may close.
    /// </summary>
    public override bool Shuts()
    {
        return ((null != matchResult_RecordUI) && matchResult_RecordUI.isActive) ?
            matchResult_RecordUI.Shuts() : true;
    }


    /// <summary>
    /// Activates the record sub-panel in the ResultRecord slot from the "Match" resource; logs an
    /// error and returns null when activation fails.
    /// </summary>
    MatchResult_RecordUI ActiveMatchResult_RecordUI()
    {
        MatchResult_RecordUI ui = Active<MatchResult_RecordUI>(920, (int)UIType.ResultRecord, new UIResc("Match", "MatchResult_RecordUI"), null, false, true);
        if (ui == null)
        {
            Debug.LogErrorFormat("MatchResult_RecordUI active is failed!");
        }
        return ui;
    }

    /// <summary>
    /// Hides the panel in the ResultRecord slot and returns whatever Inactive returns.
    /// </summary>
    MatchResult_RecordUI InactiveMatchResult_RecordUI()
    {
        return Inactive<MatchResult_RecordUI>((int)UIType.ResultRecord);
    }


    /// <summary>
    /// Normal-match entry: each side counts as the user's when its userID equals the account id.
    /// Returns early when matchGameResult is null, leaving the previous display as it was.
    /// </summary>
    public void SetResult(Match.GameResult matchGameResult, string awayName, string homeName, int awayEmblemTID, int homeEmblemTID)
    {
        gameResult = matchGameResult;
        if (gameResult == null)
            return;

        // 승/무/패
        SetAwayTeam(gameResult.awayTeamRecord.userID == Singleton<UserInfo>.Inst.accountID,
            gameResult.awayTeamRecord.teamTID, awayName, awayEmblemTID);
        SetHomeTeam(gameResult.homeTeamRecord.userID == Singleton<UserInfo>.Inst.accountID,
            gameResult.homeTeamRecord.teamTID, homeName, homeEmblemTID);


        // 홀드/세이브
        List<int> listHoldA = new List<int>();
        List<int> listHoldH = new List<int>();
        gameResult.awayTeamRecord.GatherHoldPitcherIDs(ref listHoldA);
        gameResult.homeTeamRecord.GatherHoldPitcherIDs(ref listHoldH);

        // Banner state: a zero awayDeltaScore is a draw; otherwise the user loses only when
        // loseUserID is their account id and wins in every other case.
        Match.MatchResult state = Match.MatchResult.Win;
        if (gameResult.awayDeltaScore == 0)
        {
            state = Match.MatchResult.Draw;
        }
        else if (gameResult.loseUserID == Singleton<UserInfo>.Inst.accountID)
        {
            state = Match.MatchResult.Lose;
        }

        List<int> listHoldWin;
        List<int> listHoldLose;
        // The sign of awayDeltaScore picks which team's holds go on the win line: negative puts
        // listHoldA there, positive puts listHoldH there, and zero leaves both lines without
        // holds. Example: awayDeltaScore -3 sends the away holds to the win text and the home
        // holds to the lose text.
        if (gameResult.awayDeltaScore < 0)
        {
            listHoldWin = listHoldA;
            listHoldLose = listHoldH;
        }
        else if (gameResult.awayDeltaScore > 0)
        {
            listHoldWin = listHoldH;
            listHoldLose = listHoldA;
        }
        else
        {
            listHoldWin = new List<int>();
            listHoldLose = new List<int>();
        }

        SetPitcher(state, gameResult.winPitcherTID, gameResult.losePitcherTID);

        UIUtil.SetText(text_HoldSave_Win,   GetTextHoldSave(true, gameResult.savePitcherTID, ref listHoldWin));
        // The lose line never shows a save, so 0 is passed as the save id.
        UIUtil.SetText(text_HoldSave_Lose,  GetTextHoldSave(false, 0, ref listHoldLose));


        // 스코어보드
        SetScore(gameResult.gameScore);

        // 기록
        SetAwayRecord(gameResult.gameSituation);
        SetHomeRecord(gameResult.gameSituation);

        // 득점
        SetRuns(gameResult.gameScore.awayRecord.runs, gameResult.gameScore.homeRecord.runs);
    }

    /// <summary>
    /// Pulls both teams' names and emblem ids from the data manager's team info and forwards them
    /// with its gameResult.
    /// </summary>
    public void SetResult(Match.DataManager dataMgr)
    {
        SetResult(dataMgr.gameResult, dataMgr.teamMgr.awayTeam.teamName, dataMgr.teamMgr.homeTeam.teamName,
            dataMgr.teamMgr.awayTeam.userEmblemTID, dataMgr.teamMgr.homeTeam.userEmblemTID);
    }

    /// <summary>
    /// Championship variant: each side counts as the user's through isUserTeam rather than account
    /// ids, and a tied score is settled by GetWinner_Champ instead of showing a draw.
    /// </summary>
    public void SetResultChamp(Match.DataManager dataMgr)
    {
        gameResult = dataMgr.gameResult;
        if (gameResult == null)
            return;

        Match.TeamInfo awayTeamInfo = dataMgr.teamMgr.awayTeam;
        Match.TeamInfo homeTeamInfo = dataMgr.teamMgr.homeTeam;

        // 승/무/패
        SetAwayTeam(awayTeamInfo.isUserTeam, awayTeamInfo.teamTID, awayTeamInfo.teamName, awayTeamInfo.userEmblemTID);
        SetHomeTeam(homeTeamInfo.isUserTeam, homeTeamInfo.teamTID, homeTeamInfo.teamName, homeTeamInfo.userEmblemTID);

        // 홀드/세이브
        List<int> listHoldA = new List<int>();
        List<int> listHoldH = new List<int>();
        gameResult.awayTeamRecord.GatherHoldPitcherIDs(ref listHoldA);
        gameResult.homeTeamRecord.GatherHoldPitcherIDs(ref listHoldH);

        Match.MatchResult state = Match.MatchResult.Win;
        // On a tie the state stays Win unless the tiebreak winner is the side opposite the user's
        // team, so this method never shows the Draw banner; the hold lists are still left empty
        // for a tie.
        if (gameResult.awayDeltaScore == 0)
        {//무승부인 경우에는 Extra를 확인하자!(Champ만)

            FieldType winnerTeam = GetWinner_Champ(gameResult.gameSituation);

            if ((winnerTeam == FieldType.Away && homeTeamInfo.isUserTeam) ||
                (winnerTeam == FieldType.Home && awayTeamInfo.isUserTeam))
            {
                state = Match.MatchResult.Lose;
            }
        }   
        else if (gameResult.loseUserID == Singleton<UserInfo>.Inst.accountID)
        {
            state = Match.MatchResult.Lose;

        }

        List<int> listHoldWin;
        List<int> listHoldLose;
        if (gameResult.awayDeltaScore < 0)
        {
            listHoldWin = listHoldA;
            listHoldLose = listHoldH;
        }
        else if (gameResult.awayDeltaScore > 0)
        {
            listHoldWin = listHoldH;
            listHoldLose = listHoldA;
        }
        else
        {
            listHoldWin = new List<int>();
            listHoldLose = new List<int>();
        }

        SetPitcher(state, gameResult.winPitcherTID, gameResult.losePitcherTID);

        UIUtil.SetText(text_HoldSave_Win, GetTextHoldSave(true, gameResult.savePitcherTID, ref listHoldWin));
        UIUtil.SetText(text_HoldSave_Lose, GetTextHoldSave(false, 0, ref listHoldLose));


        // 스코어보드
        SetScore(gameResult.gameScore);

        // 기록
        SetAwayRecord(gameResult.gameSituation);
        SetHomeRecord(gameResult.gameSituation);

        // 득점
        SetRuns(gameResult.gameScore.awayRecord.runs, gameResult.gameScore.homeRecord.runs);
    }

    /// <summary>
    /// Shows the away "my team" objects and marker only when myTeam is true, applies a TeamUnit
    /// built from teamTID to every away team widget, then sets the name and emblem.
    /// </summary>
    void SetAwayTeam(bool myTeam, int teamTID, string name, int emblemTID)
    {
        for (int i = 0; i < go_MY_A.Length; ++i)
            UIUtil.SetActive(go_MY_A[i], myTeam);

        for (int i = 0; i < unit_TeamA.Length; ++i)
            unit_TeamA[i].Apply(TeamUnit.Build(teamTID));

        UIUtil.SetText(text_UserName_A, name);

        SetImageMyTeam(image_AwayMyTeam, myTeam);
        SetUserEmblem(image_AwayEmblem, emblemTID);
    }

    /// <summary>
    /// Marks only the side whose FieldType value equals fieldType as the user's; any other value
    /// hides the markers of both sides. Names, emblems and team widgets are left unchanged.
    /// </summary>
    public void SetUserTeamImages(int fieldType)
    {
        for (int i = 0; i < go_MY_A.Length; ++i)
            UIUtil.SetActive(go_MY_A[i], fieldType == (int)FieldType.Away ? true : false);

        for (int i = 0; i < go_MY_H.Length; ++i)
            UIUtil.SetActive(go_MY_H[i], fieldType == (int)FieldType.Home ? true : false);

        SetImageMyTeam(image_AwayMyTeam, fieldType == (int)FieldType.Away ? true : false);
        SetImageMyTeam(image_HomeMyTeam, fieldType == (int)FieldType.Home ? true : false);
    }

    void SetHomeTeam(bool myTeam, int teamTID, string name, int emblemTID)
    {
        for (int i = 0; i < go_MY_H.Length; ++i)
            UIUtil.SetActive(go_MY_H[i], myTeam);

        for (int i = 0; i < unit_TeamH.Length; ++i)
            unit_TeamH[i].Apply(TeamUnit.Build(teamTID));

        UIUtil.SetText(text_UserName_H, name);

        SetImageMyTeam(image_HomeMyTeam, myTeam);
        SetUserEmblem(image_HomeEmblem, emblemTID);
    }

    /// <summary>
    /// Shows exactly one of the three banner images. On a draw both pitcher labels read "-";
    /// otherwise they show the names looked up from winID and loseID.
    /// </summary>
    void SetPitcher(Match.MatchResult state, int winID, int loseID)
    {
        UIUtil.SetActive(image_Win,  state == Match.MatchResult.Win);
        UIUtil.SetActive(image_Lose, state == Match.MatchResult.Lose);
        UIUtil.SetActive(image_Draw, state == Match.MatchResult.Draw);

        if (state == Match.MatchResult.Draw)
        {
            UIUtil.SetText(text_PitcherW, "-");
            UIUtil.SetText(text_PitcherL, "-");
        }
        else
        {
            UIUtil.SetText(text_PitcherW, Manage.Utility.GetPlayerNameText(winID));
            UIUtil.SetText(text_PitcherL, Manage.Utility.GetPlayerNameText(loseID));
        }
    }


    /// <summary>
    /// Builds the hold/save line from string table formats: the first id in listHold is named and
    /// any further holders are given only as a count, and a save is added only on the win line with
    /// a positive saveID. Example: holds [12, 34, 56] with save 7 on the win line use 920145 with
    /// holder 12, count 2 and pitcher 7. No holds and no save give an empty string.
    /// </summary>
    string GetTextHoldSave(bool win, int saveID, ref List<int> listHold)
    {
        string str;
        if (1 < listHold.Count)
        {
            if (win && (0 < saveID))
                str = Manage.Utility.GetStringFormat(920145, Manage.Utility.GetPlayerNameText(listHold[0]), listHold.Count - 1, Manage.Utility.GetPlayerNameText(saveID));
            else
                str = Manage.Utility.GetStringFormat(920146, Manage.Utility.GetPlayerNameText(listHold[0]), listHold.Count - 1);
        }
        else if (listHold.Count == 1)
        {
            if (win && (0 < saveID))
                str = Manage.Utility.GetStringFormat(920147, Manage.Utility.GetPlayerNameText(listHold[0]), Manage.Utility.GetPlayerNameText(saveID));
            else
                str = Manage.Utility.GetStringFormat(920148, Manage.Utility.GetPlayerNameText(listHold[0]));
        }
        else
        {
            if (win && (0 < saveID))
                str = Manage.Utility.GetStringFormat(920149, Manage.Utility.GetPlayerNameText(saveID));
            else
                str = string.Empty;
        }

        return str;
    }

    void SetScore(Match.GameScoreboard gameScore)
    {
        // Every inning up to gameScore.inning has an away score; later innings show "-". Example:
        // inning 7 fills entries 0 to 6 and dashes the rest.
        for (int i = 0; i < Config.gameMaxInning; ++i)
        {
            if ((1 + i) <= gameScore.inning)
                UIUtil.SetText(text_AwayScore[i],
                    gameScore.GetInningScore((1 + i), true).ToString());
            else
                UIUtil.SetText(text_AwayScore[i], "-");
        }
        for (int i = 0; i < Config.gameMaxInning; ++i)
        {
            // Home scores appear for innings before the current one, and for the current inning
            // only when inningType is Bottom. Example: inning 9 with Top shows home innings 1 to 8
            // and "-" for 9.
            if ((1 + i) < gameScore.inning ||
                ((1 + i) == gameScore.inning &&
                 (gameScore.inningType == Match.InningType.Bottom)))
                UIUtil.SetText(text_HomeScore[i],
                    gameScore.GetInningScore((1 + i), false).ToString());
            else
                UIUtil.SetText(text_HomeScore[i], "-");
        }
        // Returns the scoreboard scroll view to its first page after each refill.
        if (scrollSnap != null) { scrollSnap.ChangePage(0); }
    }

    void SetRuns(int scoreA, int scoreH)
    {
        UIUtil.SetText(text_AwayRuns, scoreA.ToString());
        UIUtil.SetText(text_HomeRuns, scoreH.ToString());
    }

    /// <summary>
    /// Away values are counted from top-half events; the hits graph adds HIT, HIT_2B, HIT_3B and HR
    /// events, so home runs also count toward hits besides their own graph.
    /// </summary>
    void SetAwayRecord(Match.GameSituation situation)
    {
        int score = 0;
        List<Match.GameSituationInfo> list = situation.GetListByType(Match.GameSituationType.HIT, Match.InningType.Top);
        score += list.Count;
        list = situation.GetListByType(Match.GameSituationType.HIT_2B, Match.InningType.Top);
        score += list.Count;
        list = situation.GetListByType(Match.GameSituationType.HIT_3B, Match.InningType.Top);
        score += list.Count;
        list = situation.GetListByType(Match.GameSituationType.HR, Match.InningType.Top);
        score += list.Count;
        graph_Hits_A.SetValue(graphMin, graphMax, (float)score, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.HR, Match.InningType.Top);
        graph_Homeruns_A.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.SB, Match.InningType.Top);
        graph_Steals_A.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.SO, Match.InningType.Top);
        graph_StrikeOut_A.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.GDP, Match.InningType.Top);
        graph_DoublePlay_A.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.E, Match.InningType.Top);
        graph_Errors_A.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
    }

    /// <summary>
    /// Same counting as SetAwayRecord, using bottom-half events for the home graphs.
    /// </summary>
    void SetHomeRecord(Match.GameSituation situation)
    {
        int score = 0;
        List<Match.GameSituationInfo> list = situation.GetListByType(Match.GameSituationType.HIT, Match.InningType.Bottom);
        score += list.Count;
        list = situation.GetListByType(Match.GameSituationType.HIT_2B, Match.InningType.Bottom);
        score += list.Count;
        list = situation.GetListByType(Match.GameSituationType.HIT_3B, Match.InningType.Bottom);
        score += list.Count;
        list = situation.GetListByType(Match.GameSituationType.HR, Match.InningType.Bottom);
        score += list.Count;
        graph_Hits_H.SetValue(graphMin, graphMax, (float)score, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.HR, Match.InningType.Bottom);
        graph_Homeruns_H.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.SB, Match.InningType.Bottom);
        graph_Steals_H.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.SO, Match.InningType.Bottom);
        graph_StrikeOut_H.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.GDP, Match.InningType.Bottom);
        graph_DoublePlay_H.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
        list.Clear();

        list = situation.GetListByType(Match.GameSituationType.E, Match.InningType.Bottom);
        graph_Errors_H.SetValue(graphMin, graphMax, (list == null) ? 0 : list.Count, true);
    }

    /// <summary>
    /// Plays the OK sound and opens an OK message box with string 900200.
    /// </summary>
    public void OnClickSNS()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
        MessageBoxUI.Open(MsgType.Ok, 900200);
    }

    /// <summary>
    /// Reactivates the record panel before the null check, so it opens even with no result; with a
    /// result it is filled from the away team's record, passing true here where the home handler
    /// passes false.
    /// </summary>
    public void OnClickOpenAwayRecordUI()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
        ActiveMatchResult_RecordUI();

        if (gameResult == null)
            return;

        matchResult_RecordUI.SetMainRecord(true, gameResult.gameSituation, gameResult.awayTeamRecord);
        matchResult_RecordUI.Apply(gameResult, gameResult.awayTeamRecord);
    }

    public void OnClickOpenHomeRecordUI()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
        ActiveMatchResult_RecordUI();

        if (gameResult == null)
            return;

        matchResult_RecordUI.SetMainRecord(false, gameResult.gameSituation, gameResult.homeTeamRecord);
        matchResult_RecordUI.Apply(gameResult, gameResult.homeTeamRecord);
    }

    /// <summary>
    /// Wired as the record panel's onClickClose in Init.
    /// </summary>
    public void OnClickCloseRecordUI()
    {
        InactiveMatchResult_RecordUI();
    }

    /// <summary>
    /// A null image is ignored. For the user's team the marker depends on GameData.matchMode:
    /// MyClub uses "MC_SS_MARK_CLUB" from the "MyClubSeason" atlas, every other mode uses
    /// "S_TAG_002" from "QuickMatch"; if the atlas does not load, the marker is hidden.
    /// </summary>
    void SetImageMyTeam(Image image, bool isMyTeam)
    {
        if (null == image)
            return;

        if (!isMyTeam)
            UIUtil.SetActive(image, false);
        else
        {
            switch (GameData.matchMode)
            {
                case Match.GameMode.MyClub:
                    {
                        SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(
                            RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "MyClubSeason");
                        if (null != atlas)
                        {
                            UIUtil.SetActive(image, true);
                            UIUtil.SetImage(image, atlas, "MC_SS_MARK_CLUB");
                        }
                        else
                            UIUtil.SetActive(image, false);
                    }
                    break;

                default:
                    {
                        SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(
                            RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "QuickMatch");
                        if (null != atlas)
                        {
                            UIUtil.SetActive(image, true);
                            UIUtil.SetImage(image, atlas, "S_TAG_002");
                        }
                        else
                            UIUtil.SetActive(image, false);
                    }
                    break;
            }
        }
    }

    void SetUserEmblem(Image image, int emblemTID)
    {
        UIUtil.SetImage(image, Manage.Emblem.Utility.GetUserEmblem(emblemTID), false);
    }



    /// <summary>
    /// Tiebreak in three stages: home runs, then hits, then strikeouts, and a tie on all three goes
    /// to the away side. For home runs and hits the larger count wins for its own side. For
    /// strikeouts the two variables are loaded crosswise, so away wins when the home strikeout
    /// count is larger. Example: equal home runs and hits, away 5 strikeouts and home 3, gives
    /// homeHRCount 5 and awayHRCount 3, so Home is returned.
    /// </summary>
    FieldType GetWinner_Champ(Match.GameSituation situation)
    {

        int awayHRCount = GetHRCount(FieldType.Away, situation);
        int homeHRCount = GetHRCount(FieldType.Home, situation);

        if (awayHRCount == homeHRCount)
        {//HR이 동점일 경우 H

            awayHRCount = GetHITCount(FieldType.Away, situation);
            homeHRCount = GetHITCount(FieldType.Home, situation);

            if (awayHRCount == homeHRCount)
            {//HIT 또한 동점일 경우 SO

                homeHRCount = GetSOCount(FieldType.Away, situation);
                awayHRCount = GetSOCount(FieldType.Home, situation);

                if (awayHRCount == homeHRCount)
                {//최종 판단 어웨이 승리
                    return FieldType.Away;
                }
            }
        }

        //우승 전략
        //HR -> HIT -> SO -> 원정팀 승리    
        return ((awayHRCount > homeHRCount) ? FieldType.Away : FieldType.Home);
    }


    /// <summary>
    /// Away events are those in the top half of innings, home events those in the bottom half; a
    /// null list counts as 0.
    /// </summary>
    int GetHRCount(FieldType field, Match.GameSituation situation)
    {
        Match.InningType inningType = (field == FieldType.Away) ? Match.InningType.Top : Match.InningType.Bottom;
        List<Match.GameSituationInfo> list = situation.GetListByType(Match.GameSituationType.HR, inningType);
        return (list == null) ? 0 : list.Count;
    }

    /// <summary>
    /// Totals HIT, HIT_2B, HIT_3B and HR events for one side, the same sum that SetAwayRecord and
    /// SetHomeRecord plot as hits.
    /// </summary>
    int GetHITCount(FieldType field, Match.GameSituation situation)
    {
        Match.InningType inningType = (field == FieldType.Away) ? Match.InningType.Top : Match.InningType.Bottom;
        List<Match.GameSituationInfo> list;

        int hitCount = 0;

        list = situation.GetListByType(Match.GameSituationType.HIT, inningType);
        hitCount += list.Count;
        list = situation.GetListByType(Match.GameSituationType.HIT_2B, inningType);
        hitCount += list.Count;
        list = situation.GetListByType(Match.GameSituationType.HIT_3B, inningType);
        hitCount += list.Count;
        list = situation.GetListByType(Match.GameSituationType.HR, inningType);
        hitCount += list.Count;

        return hitCount;
    }

    int GetSOCount(FieldType field, Match.GameSituation situation)
    {
        Match.InningType inningType = (field == FieldType.Away) ? Match.InningType.Top : Match.InningType.Bottom;
        List<Match.GameSituationInfo> list = situation.GetListByType(Match.GameSituationType.SO, inningType);
        return (list == null) ? 0 : list.Count;
    }
}
