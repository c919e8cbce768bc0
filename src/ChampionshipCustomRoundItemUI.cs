/*
 * Shows one match row of a championship bracket board, built from a RoundMatch and the member
 * list. Apply looks up both seats by seed number and hides the row when the match is null or
 * neither seat has a user. It then shows either the waiting widgets or the result widgets.
 * SetUsers works out the win flags and passes each seat to the nested User class, which sets its
 * icons and state label. The click handlers read the users that Apply stored, so they only report
 * a user after Apply has found one.
 */
using System;
using Championship;
using Lorrotix.UI;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipCustomRoundItemUI : UIBase
{
    /// <summary>
    /// Slots 0 to 5 of this string set are filled by ApplyString on every Apply call.
    /// </summary>
    [Header("웹 리소스 UI")]
    [SerializeField]
    private Unit.UnitStringUI unit_StringUI;
    [SerializeField]
    private UISprite image_BG;

    [Header("선수 관련")]
    [SerializeField]
    private User ui_TopSeed;
    [SerializeField]
    private User ui_BotSeed;

    [Header("준비, 결과 UI")]
    [SerializeField]
    private GameObject go_ReadyGroup;
    [SerializeField]
    private GameObject go_MatchEndGroup;

    [SerializeField] private UILabel text_Score;
    [SerializeField] private UILabel text_ScoreTitle;
    [SerializeField] private UILabel text_GameNo;
    [SerializeField] private UILabel text_GameName;
    [SerializeField]
    private RectTransform rt_ScoreGrid;

    /// <summary>
    /// Apply sets these fields; SetUsers, ApplyMatchEndGroup and the click handlers read them
    /// afterwards.
    /// </summary>
    private RoundMatch roundMatch = null;
    private Championship.User topUser = null;
    private Championship.User botUser = null;

    /// <summary>
    /// Receives the clicked user's accountID first and accountDivision second; when it is unset,
    /// clicks do nothing.
    /// </summary>
    public Action<int, int> onDetailUser { get; set; }

    #region .보드판 시스템

    /// <summary>
    /// The order of steps matters: roundMatch is stored before anything else, because
    /// ApplyMatchEndGroup and SetUsers read the field rather than the parameter.
    /// </summary>
    public void Apply(UserList memberList, RoundMatch roundMatch, bool bWatcher)
    {
        ApplyString();

        this.roundMatch = roundMatch;

        if (null == roundMatch)
        {
            SetActive(false);
            return;
        }

        this.topUser = memberList.FindBySeedNo(roundMatch.topSeedNo);
        this.botUser = memberList.FindBySeedNo(roundMatch.botSeedNo);

        // A match with no user in either seat has nothing to show, so the whole row is hidden.
        if (null == this.topUser && null == this.botUser)
        {
            SetActive(false);
            return;
        }

        // Both seats empty has already returned, so this is true only when exactly one seat has a
        // user. For example, seed 3 found and seed 6 missing makes an unearned match, and the
        // present user is treated as the winner.
        bool bUnearnedMatch = (null == topUser || null == botUser);

        SetActive(true);

        if (roundMatch.isMatchEnd)
        {
            ApplyMatchEndGroup(bUnearnedMatch);
        }
        else
        {
            ApplyReadyGroup();
        }

        // The match number is passed as the format argument of the fixed string id.
        UIUtil.SetText(text_GameNo, 950612, roundMatch.matchNo);

        SetUsers();
    }

    public void Refresh()
    {
    }

    #endregion

    /// <summary>
    /// Alternates the row background; when image_BG is not assigned, nothing changes.
    /// </summary>
    public void SetBackground(bool bOdd)
    {
        if (null == image_BG)
            return;

        ColorUnit.State state = bOdd ? ColorUnit.State.Odd : ColorUnit.State.Even;

        image_BG.SetColorOption((ColorUnit.State)state);
    }

    public void SetGameName(int gameNameNo)
    {
        // A gameNameNo of zero or below leaves the label empty, and no string lookup is made.
        string strGameName = string.Empty;

        if (0 < gameNameNo)
        {
            strGameName = Manage.Utility.GetString(gameNameNo);
        }

        UIUtil.SetText(text_GameName, strGameName);
    }

    #region .String UI

    private void ApplyString()
    {
        Unit.UnitStringUI.Set(unit_StringUI, 0, 950128);    // 나
        Unit.UnitStringUI.Set(unit_StringUI, 1, 950129);    // 상대방
        Unit.UnitStringUI.Set(unit_StringUI, 2, 950136);    // 점수
        Unit.UnitStringUI.Set(unit_StringUI, 3, 950136);
        Unit.UnitStringUI.Set(unit_StringUI, 4, 951148);    // 승
        Unit.UnitStringUI.Set(unit_StringUI, 5, 951149);    // 패

        Unit.UnitStringUI.Set(unit_StringUI, 4, 951148);    // 승
        Unit.UnitStringUI.Set(unit_StringUI, 5, 951149);    // 패
    }

    #endregion

    #region .준비, 결과 시스템

    private void ApplyReadyGroup()
    {
        UIUtil.SetActive(go_ReadyGroup, true);
        UIUtil.SetActive(go_MatchEndGroup, false);
    }

    /// <summary>
    /// An unearned match shows a fixed string in place of numbers and hides the score title. A
    /// played match shows both scores, for example "2 : 5".
    /// </summary>
    private void ApplyMatchEndGroup(bool bUnearnedMatch)
    {
        UIUtil.SetActive(go_ReadyGroup, false);
        UIUtil.SetActive(go_MatchEndGroup, true);

        if (bUnearnedMatch)
        {
            UIUtil.SetText(text_Score, 950141);
            UIUtil.SetActive(text_ScoreTitle, false);
        }
        else
        {
            UIUtil.SetText(text_Score, "{0} : {1}", roundMatch.topScore, roundMatch.botScore);
            UIUtil.SetActive(text_ScoreTitle, true);
        }

        // The score text changes width, so the grid layout is rebuilt now rather than later, which
        // keeps its children placed for this frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(rt_ScoreGrid);
    }

    #endregion

    /// <summary>
    /// Returns early if either seat widget is unassigned. roundMatch is non-null here because Apply
    /// only calls this after its null check.
    /// </summary>
    private void SetUsers()
    {
        if (null == ui_TopSeed || null == ui_BotSeed)
            return;

        int nTopSeedNo = roundMatch.topSeedNo;
        int nBotSeedNo = roundMatch.botSeedNo;
        bool topWin = false;
        bool botWin = false;

        // The seat that has a user wins an unearned match. Otherwise each flag compares its seed
        // with winSeedNo: top 2, bot 7 and winner 7 gives botWin only. A winSeedNo that matches
        // neither seed leaves both flags false.
        if (null == topUser)
        {
            topWin = false;
            botWin = true;
        }
        else if (null == botUser)
        {
            topWin = true;
            botWin = false;
        }
        else
        {
            topWin = (nTopSeedNo == roundMatch.winSeedNo);
            botWin = (nBotSeedNo == roundMatch.winSeedNo);
        }
        
        // A null user makes the seat show its empty group and skips all other widgets.
        ui_TopSeed.Apply(topUser, topWin, roundMatch.isMatchEnd, roundMatch.drawType);
        ui_BotSeed.Apply(botUser, botWin, roundMatch.isMatchEnd, roundMatch.drawType);
    }
    #region .메뉴 시스템

    /// <summary>
    /// Ignored until a handler is set and this seat has a resolved user.
    /// </summary>
    public void OnClickTopUser()
    {
        if (null == onDetailUser || null == topUser)
            return;

        onDetailUser(topUser.accountID, topUser.accountDivision);
    }

    public void OnClickBotUser()
    {
        if (null == onDetailUser || null == botUser)
            return;

        onDetailUser(botUser.accountID, botUser.accountDivision);
    }

    public void OnClickSound()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    #endregion

    /// <summary>
    /// The widget set for one seat, assigned in the inspector; most widgets may be left unassigned
    /// and are null-checked.
    /// </summary>
    [System.Serializable]
    public class User
    {
        public GameObject go_MainGroup;
        public GameObject go_EmptyGroup;

        public ChampionshipCustomMemberBaseUI ui_Base;
        public UISprite image_Win;
        public UISprite image_Lose;
        public UISprite image_DrawHR;
        public UISprite image_DrawHIT;
        public UISprite image_DrawSO;
        public UISprite image_DrawAWAY;

        public UISprite image_Disconnect;
        public UISprite image_Connect;
        public UISprite image_Ready;
        public UISprite image_Playing;
        public UISprite image_MatchEnd;

        public RectTransform rt_LayoutGrid;

        public UILabel text_State;
        public UILabel text_Tryout;

        public UISprite sprite_MyBorder;

        /// <summary>
        /// connectState drives the icons: 0 shows the disconnect icon, 1 shows connect or ready
        /// depending on isReady, and 2 or more shows playing. Connect and ready are both hidden
        /// once the match has ended.
        /// </summary>
        public void Apply(Championship.User user, bool isWin, bool isMatchEnd, Championship.DrawRecType drawType)
        {
            if (null == user)
            {
                SetEmpty(true);
                return;
            }

            SetEmpty(false);

            if (null != ui_Base)
            {
                ui_Base.Apply(user);
            }

            if (null != image_Win)
            {
                UIUtil.SetActive(image_Win, isMatchEnd ? isWin : false);
            }

            if (null != image_Lose)
            {
                // Lose is shown only after the match ends, so a seat in a match still in progress
                // shows neither win nor lose.
                UIUtil.SetActive(image_Lose, isMatchEnd && false == isWin);
            }

            if (null != image_Disconnect)
            {
                UIUtil.SetActive(image_Disconnect, 0 == user.connectState);
            }

            if (null != image_Connect)
            {
                UIUtil.SetActive(image_Connect, 1 == user.connectState && (false == user.isReady) && (false == isMatchEnd));
            }

            if (null != image_Ready)
            {
                UIUtil.SetActive(image_Ready, 1 == user.connectState && user.isReady && (false == isMatchEnd));
            }

            if (null != image_Playing)
            {
                UIUtil.SetActive(image_Playing, 2 <= user.connectState);
            }

            if (null != image_MatchEnd)
            {
                UIUtil.SetActive(image_MatchEnd, (1 == user.connectState) && isMatchEnd);
            }

            // Only the winner of an ended match shows a draw icon, picked by drawType; FIELD maps
            // to the AWAY sprite.
            if (null != image_DrawHR)
            {
                UIUtil.SetActive(image_DrawHR, isMatchEnd && isWin && (DrawRecType.HR == drawType));
            }

            if (null != image_DrawHIT)
            {
                UIUtil.SetActive(image_DrawHIT, isMatchEnd && isWin && (DrawRecType.HIT == drawType));
            }

            if (null != image_DrawSO)
            {
                UIUtil.SetActive(image_DrawSO, isMatchEnd && isWin && (DrawRecType.SO == drawType));
            }

            if (null != image_DrawAWAY)
            {
                UIUtil.SetActive(image_DrawAWAY, isMatchEnd && isWin && (DrawRecType.FIELD == drawType));
            }

            UIUtil.SetActive(sprite_MyBorder, user.isUser);

            UIUtil.SetText(text_Tryout, 951144, user.tryoutRank);

            // The label follows a priority order: disconnected, then playing, then the user's own
            // isMatchEnd flag (not the match's), then ready, then the remaining state. For
            // example, connectState 1 with isReady true and user.isMatchEnd false shows 950127.
            if (0 == user.connectState)
            {
                UIUtil.SetText(text_State, 950125);
            }
            else if (2 <= user.connectState)
            {
                UIUtil.SetText(text_State, 951158);
            }
            else if (user.isMatchEnd)
            {
                UIUtil.SetText(text_State, 951159);
            }
            else if (user.isReady)
            {
                UIUtil.SetText(text_State, 950127);
            }
            else
            {
                UIUtil.SetText(text_State, 950126);
            }

            // The label and icon changes above can resize children, so the seat layout is rebuilt
            // at once.
            LayoutRebuilder.ForceRebuildLayoutImmediate(rt_LayoutGrid);
        }

        public void SetEmpty(bool isEmpty)
        {
            UIUtil.SetActive(go_MainGroup, false == isEmpty);
            UIUtil.SetActive(go_EmptyGroup, isEmpty);
            // The border is cleared here; Apply turns it back on from user.isUser for a filled
            // seat, so an empty seat never keeps an old highlight.
            UIUtil.SetActive(sprite_MyBorder, false);
        }
    }
}
