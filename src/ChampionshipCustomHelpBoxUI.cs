/*
 * Shows a help popup for league matches with three pages: base rules, a round-interval timeline
 * graph and win/lose rules. Open activates the popup and passes a SetInfo to Apply, which turns on
 * the first toggle, shows the requested page and writes the time labels. Apply also fills the
 * base-rule text from ChampionshipManager's current room, then widens or restores the wait graph.
 * Init must run before Apply, because it records the original text positions and graph sizes that
 * Apply and SetPage restore each time. The toggle click handlers recolor the toggles and swap the
 * visible page.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Manage;
using Unit;
using Lorrotix.UI;

/// <summary>
/// < 리그전 > 도움말 팝업
/// </summary>
public class ChampionshipCustomHelpBoxUI : UIBase
{
    #region static
    /// <summary>
    /// currentPageType picks the page shown on open. The three times are formatted by
    /// Utility.GetStringMinuteToHour, and when singlePlayTime equals shutdownTime the single-play
    /// segment of the graph is hidden.
    /// </summary>
    public class SetInfo
    {
        public PageType currentPageType;
        public int singlePlayTime;
        public int shutdownTime;
        public int maxTime;

        public SetInfo()
        {
        }
    }
    #region Variables
    [SerializeField] private PopupFrameUI popupFrameUI;
    [SerializeField] private UnitStringUI unitStringUI;
	/// <summary>
	/// Indexed by PageType, so the array order must match the enum values.
	/// </summary>
	[SerializeField] private GameObject[] group_Pages; // 기본 ActionPlay 규칙, Auto-Run 규칙
	[SerializeField] private Toggle[] toggle_Toggles;
	[SerializeField] private Text text_BaseRuleDesc;
    [SerializeField] private Text text_WinLoseDesc;
    [SerializeField] private Text text_MarkingStart;
    [SerializeField] private Text text_MarkingEnd;
    [SerializeField] private Text text_MarkingSinglePlayTime;
    [SerializeField] private Text text_MarkingShutdownTime;
    [SerializeField] private Text text_RoundInterval;
	[SerializeField] private GameObject group_Marking_1;
	[SerializeField] private GameObject group_WaitGraph;
	[SerializeField] private GameObject group_PossibleSinglePlayGraph;

	[SerializeField] private RectTransform rt_WaitGraphParent;
    [SerializeField] private RectTransform rt_SinglePlayParent;
	[SerializeField] private RectTransform rt_WaitGraphHead;
	[SerializeField] private RectTransform rt_WaitGraphBody;
	[SerializeField] private RectTransform rt_WaitGraphDesc;
    /// <summary>
    /// These are captured once in Init and restored before each layout change, so repeated Apply
    /// calls do not move the text or widen the graph cumulatively.
    /// </summary>
    private Vector2 baseRuleDescOriginPosition;
    private Vector2 winLoseDescOriginPosition;
    Vector2 waitGraphParentOriginSize ;
	Vector2 waitGraphHeadOriginSize;
	Vector2 waitGraphBodyOriginSize;
	Vector2 waitGraphDescOriginSize;
	
	private SetInfo setInfo;
    #endregion
    #region Methods
    /// <summary>
    /// A null SetInfo opens nothing; otherwise the popup is activated, filled by Apply and then
    /// shown.
    /// </summary>
    public static ChampionshipCustomHelpBoxUI Open(SetInfo setInfo)
    {
        if (setInfo == null)
        {
            return null;
        }

        ChampionshipCustomHelpBoxUI ui = MainUI.ActiveUI<ChampionshipCustomHelpBoxUI>(UI.ChampionshipCustomHelpBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomHelpBoxUI"), 920, false);
        if (null != ui)
        {
            ui.Apply(setInfo);
            ui.SetActive(true);
        }

        return null;
    }

    /// <summary>
    /// Returns the live SetInfo reference when the popup exists and has one; otherwise it returns a
    /// new empty instance.
    /// </summary>
    public static SetInfo GetSetInfo()
    {
        ChampionshipCustomHelpBoxUI ui = MainUI.GetUI<ChampionshipCustomHelpBoxUI>(UI.ChampionshipCustomHelpBoxUI);
        if (null != ui)
        {
            return ui.setInfo != null ? ui.setInfo : new SetInfo();
        }
        return new SetInfo();
    }

    public static void Close()
    {
        ChampionshipCustomHelpBoxUI ui = MainUI.GetUI<ChampionshipCustomHelpBoxUI>(UI.ChampionshipCustomHelpBoxUI);
        if (null != ui)
        {
            ui.ClosePopup();
        }
    }
	#endregion
	#endregion
	#region Types
	/// <summary>
	/// The values double as indexes into group_Pages, and Max equals the number of pages.
	/// </summary>
	public enum PageType
	{
		BaseRule = 0, // 대회 진행 규칙
		RoundInterval = 1, // 제한시간
        WinLoseProcessingRule = 2, // 승패 처리
		Max
	}
	#endregion
	#region Methods
	/// <summary>
	/// True when the index lies inside group_Pages and that slot is assigned; with three pages, Max
	/// (3) fails the length check.
	/// </summary>
	public bool IsValid(PageType pageType)
	{
		return (int)pageType < group_Pages.Length && null != group_Pages[(int)pageType];
	}

	public override void Init()
	{
		base.Init();

		if(null != popupFrameUI)
		{
			popupFrameUI.Init();
			popupFrameUI.SetTitle(950564);
		}

		if(null != unitStringUI)
        {
            unitStringUI.Init();
            UnitStringUI.Set(unitStringUI, 0, 950565); // 액션 모드 규칙
            UnitStringUI.Set(unitStringUI, 1, 950566); // 대회 진행 규칙
            UnitStringUI.Set(unitStringUI, 2, 950567); // 전체 소요시간
            UnitStringUI.Set(unitStringUI, 4, 950569); // Interval TIme
            UnitStringUI.Set(unitStringUI, 5, 950573); // 대상
            UnitStringUI.Set(unitStringUI, 6, 950574); // 참여비
            UnitStringUI.Set(unitStringUI, 7, 950575); // 대기 시간
            UnitStringUI.Set(unitStringUI, 8, 950576); // 1회전
            UnitStringUI.Set(unitStringUI, 9, 950577); // 2회전
            UnitStringUI.Set(unitStringUI, 10, 950578); // 대기
            UnitStringUI.Set(unitStringUI, 11, 950579); // 3회전
            UnitStringUI.Set(unitStringUI, 12, 950580); // 경기 준비
			UnitStringUI.Set(unitStringUI, 13, 950582); // 싱글 플레이
        }

		// These reads have no null checks, so the texts and graph rects must all be assigned for
		// Init to finish.
		baseRuleDescOriginPosition = text_BaseRuleDesc.transform.position;
        winLoseDescOriginPosition = text_WinLoseDesc.transform.position;
        waitGraphParentOriginSize = rt_WaitGraphParent.sizeDelta;
		waitGraphDescOriginSize = rt_WaitGraphDesc.sizeDelta;
		waitGraphHeadOriginSize = rt_WaitGraphHead.sizeDelta;
		waitGraphBodyOriginSize = rt_WaitGraphBody.sizeDelta;
    }

	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

    public void Apply(SetInfo setInfo)
    {
        // setInfo is stored first, because ApplyGauge and ApplyRoundIntervalGraph read it.
        this.setInfo = setInfo;

        ResetToggle();
        SetPage(setInfo.currentPageType);
        ApplyGauge();
        ApplyBaseRuleDesc();
        ApplyRoundIntervalGraph();
    }

	void ApplyBaseRuleDesc()
	{
        // The room comes from ChampionshipManager, not from SetInfo; with no current room the text
        // is left as it was.
        Championship.RoomInfo roomInfo = Singleton<ChampionshipManager>.Inst.roomInfo;
        if (roomInfo == null) return;
        
		string roomName = roomInfo.roomName;
		int minUser = roomInfo.entryData.entryMin;
		int maxUser = roomInfo.entryData.entryMax;

        // The format gets nine arguments: room name, a mode label, the inning string, minimum and
        // maximum entries, the guest cost in its money type, the recruit time from the define
        // table, the interval time and the roster name.
        string ruleDesc = Utility.GetStringFormat(950568
            , roomName
            , "액션 플레이"
            , Utility.GetString(roomInfo.inningData.inningStringID)
            , minUser
            , maxUser
            , Utility.GetMonyValue((MoneyType)roomInfo.costData.guestCostType, roomInfo.costData.guestCost)
            , Utility.GetStringMinuteToHour(ChampionshipDefineTBL.GetData(ChampionshipDefineData.ChampionshipRecruitTime), Utility.GetString(950540))
            , Utility.GetStringMinuteToHour(roomInfo.inningData.intervalTime, Utility.GetString(950541))
            , Utility.GetString(roomInfo.rosterData.nameStringID)
            );

        // Restores the position that Init recorded before the text is replaced.
        text_BaseRuleDesc.transform.position = baseRuleDescOriginPosition;
        UIUtil.SetText(text_BaseRuleDesc, ruleDesc);
	}

	void ApplyRoundIntervalGraph()
	{
		// useSPaly is true when single-play time equals shutdown time. In that case the extra
		// marker and the single-play graph are hidden, and the wait graph takes over their width.
		bool useSPaly = (setInfo.singlePlayTime == setInfo.shutdownTime);

        UIUtil.SetActive(group_Marking_1, !useSPaly);
		UIUtil.SetActive(group_PossibleSinglePlayGraph, !useSPaly);

		if(null == rt_WaitGraphParent)
		{
			return;
		}

		// Originals are restored first, so switching between the two cases always starts from the
		// same sizes.
		rt_WaitGraphParent.sizeDelta = waitGraphParentOriginSize;
		rt_WaitGraphHead.sizeDelta = waitGraphHeadOriginSize;
		rt_WaitGraphBody.sizeDelta = waitGraphBodyOriginSize;
		rt_WaitGraphDesc.sizeDelta = waitGraphDescOriginSize;

		if(useSPaly)
		{
			// Every wait rect grows by the single-play width and keeps its height: a 400-wide
			// parent next to a 100-wide single-play area becomes 500 wide.
			rt_WaitGraphParent.sizeDelta = new Vector2(rt_WaitGraphParent.sizeDelta.x + rt_SinglePlayParent.sizeDelta.x, rt_WaitGraphParent.sizeDelta.y);
			rt_WaitGraphHead.sizeDelta = new Vector2(rt_WaitGraphHead.sizeDelta.x + rt_SinglePlayParent.sizeDelta.x, rt_WaitGraphHead.sizeDelta.y);
			rt_WaitGraphBody.sizeDelta = new Vector2(rt_WaitGraphBody.sizeDelta.x + rt_SinglePlayParent.sizeDelta.x, rt_WaitGraphBody.sizeDelta.y);
			rt_WaitGraphDesc.sizeDelta = new Vector2(rt_WaitGraphDesc.sizeDelta.x + rt_SinglePlayParent.sizeDelta.x, rt_WaitGraphDesc.sizeDelta.y);
		}
	}

	void ResetToggle()
	{
		for(int i = 0; i < toggle_Toggles.Length; ++i)
		{
			// Only the first toggle is turned on, whatever page currentPageType selects.
			toggle_Toggles[i].isOn = (i == 0 ? true : false);
		}
	}

    void ApplyGauge()
    {
		// 게이지 관련
		List<ChampionshipInningOptionData> dataList = Singleton<ChampionshipInningOptionTBL>.Inst.lst;
		// Labels are written only when the inning option table has rows; the time values
		// themselves come from setInfo.
		if(null == dataList || dataList.Count == 0)
		{
			return;
		}

		string realMax = Utility.GetStringMinuteToHour(setInfo.maxTime, string.Empty);
		string realShutdown = Utility.GetStringMinuteToHour(setInfo.shutdownTime, string.Empty);
		string realSingle = Utility.GetStringMinuteToHour(setInfo.singlePlayTime, string.Empty);
        UIUtil.SetText(text_RoundInterval, Utility.GetStringFormat(950570, realMax));
		// The start marker is always formatted with 0.
		UIUtil.SetText(text_MarkingStart, Utility.GetStringFormat(950571, 0));
		UIUtil.SetText(text_MarkingEnd, realMax);
		UIUtil.SetText(text_MarkingShutdownTime, realShutdown);
        UIUtil.SetText(text_MarkingSinglePlayTime, realSingle);
    }

	void SetPage(PageType pageType)
	{
		// An invalid or unassigned page leaves the current page visible.
		if(IsValid(pageType) == false)
		{
			return;
		}

		// UI 오픈 시에 초기 위치로 고정해주는 처리
		if (pageType == PageType.BaseRule)
		{
			text_BaseRuleDesc.transform.position = baseRuleDescOriginPosition;
		}
        else if (pageType == PageType.WinLoseProcessingRule)
        {
            text_WinLoseDesc.transform.position = winLoseDescOriginPosition;
        }

		
		// Hiding every page before showing the chosen one leaves exactly one page active.
		for(int i = 0; i < group_Pages.Length; ++i)
		{
			UIUtil.SetActive(group_Pages[i], false);
		}

		UIUtil.SetActive(group_Pages[(int)pageType], true);
	}

	void RefreshToggle()
	{
		for(int i = 0; i < toggle_Toggles.Length; ++i)
		{
			Toggle toggle = toggle_Toggles[i];
			if(null == toggle)
			{
				continue;
			}

			// Toggles that are off get the Active state, and toggles that are on get ActiveText.
			ColorSetterUtil.SetColorSetter(toggle, (toggle.isOn == false ? ColorSetter.State.Active : ColorSetter.State.ActiveText));
		}
	}
	#endregion
	#region UI Methods
	public void ClosePopup()
	{
		SetActive(false);
	}

	public void OnClickBaseRule()
	{
		// RefreshToggle runs before SetPage and reads each toggle's isOn at that moment.
		RefreshToggle();
		SetPage(PageType.BaseRule);
	}

	public void OnClickRoundInterval()
	{
        RefreshToggle();
        SetPage(PageType.RoundInterval);
    }

    public void OnClickWinLoseProcessingRule()
    {
        RefreshToggle();
        SetPage(PageType.WinLoseProcessingRule);
    }
	#endregion
}
