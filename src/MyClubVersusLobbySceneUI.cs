/*
 * Lays out the club versus lobby screen and fills it from a MyClub.VersusInfo. Init wires each
 * sub-panel's callbacks and initializes it. Apply then pushes the versus data, the manager's
 * roster, recent records, rank lists and scoreboard text into those panels, and finally resets
 * paging to the first page. Ready, rank and record clicks from the mode panel are re-raised
 * through this class's public Action fields. Player clicks in the formation open a detail box
 * instead. Every serialized panel is null-checked before use, so any of them may be left
 * unassigned.
 */
using Lorrotix.UI;

using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// MyClub Versus Lobby
/// </summary>
public class MyClubVersusLobbySceneUI : UIBase
{
    /// <summary>
    /// Serializable so Unity shows its fields in the inspector. It holds a title and a formation
    /// list, and passes the list's player-preview clicks on to onClickPlayer.
    /// </summary>
    [Serializable]
    public class FormationUI
    {
        public Text text_Title = null;
        public FormationListUI uiFormation = null;

        public Action<PlayerBase> onClickPlayer;

        public void Init()
        {
            UIUtil.SetText(text_Title, 930255);

            if (null != uiFormation)
            {
                // The preview hook is assigned before uiFormation.Init() runs.
                uiFormation.onPlayerPreview = OnClickPlayer;
                uiFormation.Init();
            }
        }

        public void Apply(Roster roster)
        {
            if(null != uiFormation)
            {
                uiFormation.Apply(roster);
            }
        }

        /// <summary>
        /// The null check drops clicks that arrive before the lobby has set onClickPlayer.
        /// </summary>
        private void OnClickPlayer(PlayerBase pBase)
        {
            if (null != onClickPlayer)
                onClickPlayer(pBase);
        }
    }

    /// <summary>
    /// Shows up to uiSlots.Length recent records, one per slot.
    /// </summary>
    [Serializable]
    public class RecentMatchUI
    {
        public Text                             text_Title;
        public MyClubVersusRecentMatchSlotUI[]  uiSlots;

        public void Init()
        {
            UIUtil.SetText(text_Title, 930256);
            
            // uiSlots is used without a null check, so it must be assigned in the inspector.
            for (int i = 0; i < uiSlots.Length; ++i)
            {
                uiSlots[i].Init();
            }
        }

        /// <summary>
        /// Slot i gets lst[i], and slots past the end of the list get null. For example, 5 slots
        /// and 3 records leave slots 3 and 4 with null. Records beyond the slot count are not
        /// shown. lst must not be null.
        /// </summary>
        public void Apply(List<MyClub.VersusRecentRecord> lst)
        {
            for (int i = 0; i < uiSlots.Length; ++i)
            {
                if(lst.Count <= i)
                {
                    uiSlots[i].Apply(null);
                }
                else
                {
                    uiSlots[i].Apply(lst[i]);
                }
            }
        }
    }

    [Header("Mode")]
    [SerializeField]
    private MyClubVersusModeInfoUI              uiModeInfo;

    [Header("Formation")]
    [SerializeField]
    private FormationUI                         uiFormation;

    [Header("최근 전적")]
    [SerializeField]
    private RecentMatchUI                       uiRecentMatch;

    [Header("기록")]
    [SerializeField]
    private MyClubVersusRecordRankUI            uiPitcherRank;
    [SerializeField]
    private MyClubVersusRecordRankUI            uiBatterRank;

    [HeaderAttribute("ElectronicDisplay")]
    [SerializeField]
    private Text                                text_Title_Record;         // 타이틀
    [SerializeField]
    private Text                                text_NextGrade;            // 다음 티어
    [SerializeField]
    private Text                                text_RemainTime;           // 시간남은기간

    // 슬라이딩 페이지
    [SerializeField]
    private GameObject[]                        pages;
    [SerializeField]
    private Unit.UnitRollingPageUI              scoreBoardRollingPageUI;

    [SerializeField]
    private Button                              button_LeftArrow;
    [SerializeField]
    private Button                              button_RightArrow;

    /// <summary>
    /// The page currently shown. Only SetPage writes it, after clamping it to the pages array.
    /// </summary>
    private int                                 currPage;
    /// <summary>
    /// These three callbacks re-raise clicks from uiModeInfo to whoever owns this lobby.
    /// </summary>
    public Action<int>                          onClickRecord;
    public Action<int>                          onClickRank;
    public Action<int, int, bool>               onClickReady;

    //-----------------------------------------------------------------------------
    public MyClubManager myClubMgr
    {
        // Reads the MyClubManager singleton on every access rather than caching it.
        get { return Singleton<MyClubManager>.Inst; }
    }


    /// <summary>
    /// 초기화
    /// </summary>
    public override void Init()
    {
        // Each callback is assigned before the matching panel's Init(), so the panel has its
        // handlers when it initializes.
        base.Init();

        if (null != uiModeInfo)
        {
            uiModeInfo.onClickReady = OnClickReady;
            uiModeInfo.onClickRank = OnClickRank;
            uiModeInfo.onClickRecord = OnClickRecord;
            uiModeInfo.Init();
        }

        if(null != uiFormation)
        {
            uiFormation.onClickPlayer = OnClickPlayer;
            uiFormation.Init();
        }

        if(null != uiRecentMatch)
        {
            uiRecentMatch.Init();
        }

        if (null != uiPitcherRank)
        {
            uiPitcherRank.Init();
        }

        if (null != uiBatterRank)
        {
            uiBatterRank.Init();
        }

		if( null!= scoreBoardRollingPageUI )
			scoreBoardRollingPageUI.Init();

		UIUtil.SetText(text_Title_Record, 930336);
	}

    /// <summary>
    /// Ready 정보를 인자로 받아 갱신한다
    /// </summary>
    public void Apply(MyClub.VersusInfo versusInfo)
    {
        // The steps touch separate panels. SetPage(0) comes last, so every Apply returns the view
        // to the first page.
        SetModeInfo(versusInfo);

        SetFormation();

        SetRecentMatch(versusInfo);

        SetRecord(versusInfo);

        SetElectronicDisplay(versusInfo);

        SetPage(0);
    }

    public void Adjust()
    {
    }

    private void SetModeInfo(MyClub.VersusInfo versusInfo)
    {
        if(null != uiModeInfo)
        {
            // The placement flag comes from the manager's placement record for this versus type,
            // not from versusInfo itself.
            uiModeInfo.Apply(versusInfo, myClubMgr.placementMatchRec.IsPlacement(versusInfo.type));
        }
    }

    private void SetFormation()
    {
        if(null != uiFormation)
        {
            // The roster comes from the manager, not from versusInfo, so this can also run alone,
            // as it does when the player detail box closes.
            uiFormation.Apply(myClubMgr.roster);
        }
    }

    private void SetRecentMatch(MyClub.VersusInfo versusInfo)
    {
        if(null != uiRecentMatch)
        {
            // versusInfo.record must be non-null here.
            uiRecentMatch.Apply(versusInfo.record.teamRecentRecords);
        }
    }

    private void SetRecord(MyClub.VersusInfo versusInfo)
    {
        if (null != uiPitcherRank)
        {
            uiPitcherRank.Apply(versusInfo);
        }

        if (null != uiBatterRank)
        {
            uiBatterRank.Apply(versusInfo);
        }
    }

    private void SetElectronicDisplay(MyClub.VersusInfo versusInfo)
    {
        // The next-grade label is shown only when nextGradeData exists. Its text is filled only in
        // that case.
        if( null != scoreBoardRollingPageUI )
            scoreBoardRollingPageUI.Apply();

        MyClubVersusGradePointData data = versusInfo.nextGradeData;

        // The label is shown only when there is next grade data.
        UIUtil.SetActive(text_NextGrade, (null != data));

        if (data != null)
        {
            // The placeholder is overwritten on both branches below.
            string strDesc = "null";
            if(myClubMgr.placementMatchRec.IsPlacement(versusInfo.type))
            {
                strDesc = Manage.Utility.GetStringFormat(930354);
            }
            else
            {
                // Points still needed are data.minPoint minus the current winPoint. For example,
                // 1200 - 1050 gives "150".
                strDesc = Manage.Utility.GetStringFormat(930356, data.name, (data.minPoint - versusInfo.curRank.winPoint).ToString());
            }
            UIUtil.SetText(text_NextGrade, strDesc);
        }

		// Combines the manager's versus season number with a countdown built from
		// versusInfo.ExpireSeason.
		UIUtil.SetText(text_RemainTime, Manage.Utility.GetStringFormat(930358, myClubMgr.versus.seasonNo.ToString(), Manage.Utility.ToExpireTimerString(versusInfo.ExpireSeason)));
    }

    private void SetPage(int page)
    {
        // Clamping lets the arrow handlers pass any value. With 3 pages, a right click on page 2
        // asks for 3 and stays on 2.
        page = Mathf.Clamp(page, 0, pages.Length - 1);

        currPage = page;

        // All pages are hidden first, so at most one page is visible afterwards.
        foreach (var page_obj in pages)
            UIUtil.SetActive(page_obj, false);

        // The index check covers an empty pages array, where the clamp gives -1.
        if(Manage.Utility.IsVaildArrayIndex(pages, page))
            UIUtil.SetActive(pages[page], true);

        
        // With 3 pages, page 0 disables the left arrow, page 2 disables the right one, and page 1
        // enables both.
        bool isLeft = page != 0;
        bool isRight = page < pages.Length - 1;

        if (null != button_LeftArrow)
            ColorSetterUtil.SetColorSetter(button_LeftArrow, (false == isLeft ? ColorSetter.State.Disabled : ColorSetter.State.Normal));

        if (null != button_RightArrow)
            ColorSetterUtil.SetColorSetter(button_RightArrow, (false == isRight ? ColorSetter.State.Disabled : ColorSetter.State.Normal));

        // Color and interactability are set separately. Both must change for an arrow to look and
        // act disabled.
        UIUtil.SetButtonEnabled(button_LeftArrow, isLeft);
        UIUtil.SetButtonEnabled(button_RightArrow, isRight);
    }

    /// <summary>
    /// 클럽 승부 레코드 클릭
    /// </summary>
    /// <param name="page"></param>
    public void OnClickRecord(int page)
    {
        if (null != onClickRecord)
            onClickRecord(page);
    }

    /// <summary>
    /// No bounds check is needed here because SetPage clamps.
    /// </summary>
    public void OnClickLeftArrow()
    {
        SetPage(currPage - 1);
    }

    public void OnClickRightArrow()
    {
        SetPage(currPage + 1);
    }

    private void OnClickPlayer(PlayerBase pBase)
    {
        // The fields are filled on the value taken from PlayerDetailBoxUI.setInfo and then passed
        // to Open. isMyPlayer is false, so the player is shown as not owned.
        PlayerDetailBoxUI.SetInfo info = PlayerDetailBoxUI.setInfo;
        info.isMyPlayer = false;
        info.isUseTab = true;
        info.teamTID = myClubMgr.teamTID;
        info.pBase = pBase;
        // When the box closes, the formation is re-applied from the manager's current roster.
        info.onClose = SetFormation;
        info.currType = PlayerDetailBoxUI.UIType.Stat;
        PlayerDetailBoxUI.Open(info);
    }

    private void OnClickRank(int type)
    {
        if (null != onClickRank)
            onClickRank(type);
    }

    /// <summary>
    /// Passes the mode panel's type, inning count and continue flag through unchanged.
    /// </summary>
    private void OnClickReady(int type, int inning, bool isContinue)
    {
        if (null != onClickReady)
            onClickReady(type, inning, isContinue);
    }
}
