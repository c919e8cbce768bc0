/*
 * Shows the join popup for one custom league room. A caller fills a SetInfo with the room, its
 * user list and a password, and Open activates the popup and hands that SetInfo to Apply. Apply
 * sets the title, the room info and fee display and the member list, then shows the first tab. Tab
 * clicks only switch which groups are visible and set a flag that LateUpdate turns into a layout
 * rebuild. Pressing join first asks for a password when the room is secret and none is stored. It
 * then opens the lineup-setting popup, whose close callback sends the join request with the stored
 * password.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;
using Unit;

/// <summary>
///  < 리그전-커스텀 > 입장하기 팝업 UI
/// </summary>
public class ChampionshipCustomEnterBoxUI : UIBase
{
    #region static
    /// <summary>
    /// This is the input bundle passed to Open. Apply's helpers read roomInfo and userList without
    /// null checks, so both must be set before opening.
    /// </summary>
    public class SetInfo
    {
        public Championship.RoomInfo roomInfo;
        public Championship.UserList userList;
		/// <summary>
		/// OnClickJoin treats zero or less as not yet entered, and OnOpenLineupSetting overwrites
		/// it with the password the flow supplies.
		/// </summary>
		public int password; // 비밀번호

        public SetInfo()
        {
            Reset();
        }

        public void Reset()
        {
            roomInfo = null;
            userList = null;
            password = 0;
        }
    }

    /// <summary>
    /// Returns the popup's own SetInfo reference when the popup exists and holds one, so edits
    /// change the live instance; otherwise it returns a fresh empty one.
    /// </summary>
    public static SetInfo GetSetInfo()
    {
        ChampionshipCustomEnterBoxUI ui = MainUI.GetUI<ChampionshipCustomEnterBoxUI>(UI.ChampionshipCustomEnterBoxUI);
        if (null != ui)
        {
            return ui.mSetInfo != null ? ui.mSetInfo : new SetInfo();
        }
        return new SetInfo();
    }

    /// <summary>
    /// A null SetInfo opens nothing; otherwise the popup is activated through MainUI and filled by
    /// Apply.
    /// </summary>
    public static void Open(SetInfo setInfo)
    {
        if (setInfo == null)
        {
            return;
        }

        ChampionshipCustomEnterBoxUI ui = MainUI.ActiveUI<ChampionshipCustomEnterBoxUI>(UI.ChampionshipCustomEnterBoxUI, new UIResc(2018), 920);
        if (null != ui)
        {
            ui.Apply(setInfo);
        }
    }

    public static void Close()
    {
        ChampionshipCustomEnterBoxUI ui = MainUI.GetUI<ChampionshipCustomEnterBoxUI>(UI.ChampionshipCustomEnterBoxUI);
        if (null != ui)
        {
            ui.ClosePopup();
        }
    }
    #endregion
    #region Variables
    [SerializeField] private UnitStringUI unit_Strings;
    [SerializeField] private PopupFrameUI ui_Frame; // 팝업 배경 + 닫기버튼 + 타이틀
    [SerializeField] private UILabel[] label_TabNames; 
    [SerializeField] private ChampionshipCustomRoomInfoUI ui_RoomInfo; // 방 정보 탭 UI
	[SerializeField] private ChampionshipCustomRoomRewardUI ui_RoomReward; // 방 보상 양식 탭 UI
	[SerializeField] private UnitScrollRectUI unit_MemberScroll; // 참가자 탭 UI
    [SerializeField] private UIButton button_Join; // [참가하기] 버튼

    [SerializeField] private UISprite sprite_FeeType;		// 참가비 종류 이미지
	[SerializeField] private UILabel  label_FeeValue;		// 참가비 값


    SetInfo mSetInfo { get; set; }
    /// <summary>
    /// 0 is the room info tab and 1 is the member tab, matching RefreshGroup and the tab click
    /// handlers.
    /// </summary>
    int curTabNo { get; set; }
    /// <summary>
    /// Set by Refresh and consumed by LateUpdate.
    /// </summary>
    private bool isRebuild { get; set; }
    /// <summary>
    /// Apply resets this to false, and OnOpenLineupSetting passes it on to the lineup popup.
    /// </summary>
    private bool isRosterOK { get; set; }

    /// <summary>
    /// Layouts that Rebuild forces to recalculate after visibility changes.
    /// </summary>
    [SerializeField] private RectTransform[] rt_Rebuilds;
    #endregion
    #region Unity Generic Methods
    void LateUpdate()
    {
        // The flag is cleared before rebuilding, so several Refresh calls in one frame cause a
        // single layout pass.
        if (isRebuild)
        {
            isRebuild = false;
            Rebuild();
        }
    }

    public override void Init()
    {
        base.Init();
        InitString();

        // 팝업 프레임
        if (null != ui_Frame)
        {
            ui_Frame.Init();
        }
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }
    #endregion
    #region Methods
    void InitString()
    {
		UnitStringUI.Set(unit_Strings,  0, 950595); // 방 정보
		UnitStringUI.Set(unit_Strings,  1, 950596); // 참가하기		
		UnitStringUI.Set(unit_Strings,  2, 950597); // 대회 참가비
		UnitStringUI.Set(unit_Strings,  3, 950598); // 모드 설명
		UnitStringUI.Set(unit_Strings,  4, 950599); // 보상 양식
		UnitStringUI.Set(unit_Strings,  5, 950605); // 참가자
		UnitStringUI.Set(unit_Strings,  6, 950600); // 현재 리그 참가자가 없습니다.
    }

    // 팝업 표시
	public void Apply(SetInfo setInfo)
    {
        // Stores setInfo first, because every Apply helper reads mSetInfo. A null value is stored,
        // but nothing else runs.
        mSetInfo = setInfo;
        if (mSetInfo == null)
        {
            return;
        }

        // Each open starts on the info tab with the roster marked not ready.
        curTabNo = 0;
        isRosterOK = false;
        ApplyFrame();
        ApplyInfo();
        ApplyMember();
        Refresh();
    }

    public void Refresh()
    {
        RefreshTab();
        RefreshGroup();
        // The layout pass is deferred to LateUpdate rather than run here.
        isRebuild = true;
    }

    void ApplyFrame()
    {
        if (null != ui_Frame)
        {
            // The title is formatted from the room's ID and name.
            string title = Utility.GetStringFormat(950604, mSetInfo.roomInfo.roomID, mSetInfo.roomInfo.roomName);
            ui_Frame.SetTitle(title);
        }
    }

	void ApplyInfo()
	{
		if(null != ui_RoomInfo)
		{
			ui_RoomInfo.Apply(mSetInfo.roomInfo);
		}

		if(null != ui_RoomReward)
		{
			ui_RoomReward.Apply(mSetInfo.roomInfo);
		}

		// 대회 비용이 0인 경우
		if(mSetInfo.roomInfo.joinFee <= 0)
		{
			// Fees of zero or below hide both the fee icon and the fee amount.
			UIUtil.SetActive(sprite_FeeType, false);
			UIUtil.SetActive(label_FeeValue, false);
		}
		else
		{
			UIUtil.SetActive(sprite_FeeType, true);
			UIUtil.SetActive(label_FeeValue, true);
			UIUtil.SetText(label_FeeValue, Utility.GetNumberString(mSetInfo.roomInfo.joinFee));
			// The icon is chosen from joinFeeType; the amount label shows the formatted joinFee.
			Utility.SetMoneyIcon(sprite_FeeType, mSetInfo.roomInfo.joinFeeType, false);
		}
	}

    void ApplyMember()
    {
        if (null == unit_MemberScroll)
        {
            return;
        }

        unit_MemberScroll.RemoveAll();
        // The item count is padded to an even number so the last row is full: 5 users give max 6,
        // and the sixth item gets a null user, while 4 users stay at 4.
        int dataCount = mSetInfo.userList.Count;
        int max = dataCount;
        if(dataCount % 2 == 1)
        {
            max += 1;
        }

        for(int i = 0; i < max; ++i)
        {
            ChampionshipCustomMemberItemUI item = unit_MemberScroll.AddItem<ChampionshipCustomMemberItemUI>();
            if(null != item)
            {
                Championship.User user = (i < dataCount) ? mSetInfo.userList[i] : null;
                item.Apply(user);
                // Each item's detail request is routed to OnOpenUserDetail.
                item.onDetailUser = OnOpenUserDetail;
            }
        }
        unit_MemberScroll.Reposition();
    }

    void RefreshTab()
    {
        // The tab number is cast straight to a color state, and the same state goes to every tab
        // label; with curTabNo 1, all labels get state 1.
        ColorUnit.State colorState = (ColorUnit.State)curTabNo;
        for (int i = 0; i < label_TabNames.Length; ++i)
        {
            label_TabNames[i].SetColorOption(colorState);
        }
    }

    void RefreshGroup()
    {
        // Tab 0 shows room info and rewards together, tab 1 shows only the member list, and any
        // other number hides all three.
        UIUtil.SetActive(ui_RoomInfo, curTabNo == 0);
		UIUtil.SetActive(ui_RoomReward, curTabNo == 0);
        UIUtil.SetActive(unit_MemberScroll, curTabNo == 1);
    }

    void RefreshButton()
    {
        UIUtil.SetButtonEnabled(button_Join, isRosterOK);
    }

    void ClosePopup()
    {
        SetActive(false);
    }

    void Rebuild()
    {
        for (int i = 0; i < rt_Rebuilds.Length; ++i)
        {
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(rt_Rebuilds[i]);
        }
    }

    void OnTabChange(int tabNo)
    {
        // Selecting the current tab again does nothing.
        if (curTabNo == tabNo)
        {
            return;
        }

        curTabNo = tabNo;
        Refresh();
    }

    void OnOpenUserDetail(int accountID, int divisionNo)
    {
        // Requests the chosen user's lineup info from the server by account ID.
        Singleton<DataGlobalProtocol>.Inst.OnSend_R_CHAMP_USER_LINEUP_INFO(accountID);
    }

    void OnOpenLineupSetting(int password = 0)
    {
        // This is reached directly from OnClickJoin or as the password popup's onComplete
        // callback, and the password is kept for the join request in OnCompleteLineup.
        mSetInfo.password = password;
        ChampionshipLineupSettingBoxUI.SetInfo setInfo = ChampionshipLineupSettingBoxUI.GetSetInfo();
        setInfo.Reset();

        Championship.RosterType roomInfoRosterType = mSetInfo.roomInfo.useRoster;

        // Compares the lineup popup's rosterType, as left by Reset, with the room's roster type;
        // the result tells BuildRoster whether to start over.
        bool isRosterChange = setInfo.rosterType != roomInfoRosterType;

        setInfo.roomInfo = mSetInfo.roomInfo;
        setInfo.rosterType = roomInfoRosterType;
        setInfo.rosterGroupTID = mSetInfo.roomInfo.rosterGroupTID;
        setInfo.isRosterOK = isRosterOK;
        // When the lineup popup closes with a room and team, the join request is sent.
        setInfo.onClose = OnCompleteLineup;
        
        setInfo.BuildRoster(isRosterChange);  // 오픈할 때, 변경된게 있으면 초기화. 없으면 이전 셋팅 유지.
        ChampionshipLineupSettingBoxUI.Open(setInfo);
    }

    void OnCompleteLineup(Championship.RoomInfo roomInfo, Championship.Team teamInfo)
    {
        // A null room or team sends nothing.
        if (roomInfo == null || teamInfo == null)
        {
            return;
        }
        Singleton<DataGlobalProtocol>.Inst.OnSend_R_CHAMP_JOIN(roomInfo.roomID, mSetInfo.password, teamInfo.teamTID, teamInfo.teamRoster);
    }
    #endregion
    #region UGUI Methods
    public void OnClickJoin()
    {
        int password = mSetInfo.password;

        // For a secret room with no stored password, the password popup collects one and calls
        // OnOpenLineupSetting with it; otherwise the stored password goes straight through.
        if(mSetInfo.roomInfo.isSecret && password <= 0)
        {
            ChampionshipCustomRoomPasswordInputBoxUI.SetInfo setInfo = ChampionshipCustomRoomPasswordInputBoxUI.GetSetInfo();
            setInfo.roomID = mSetInfo.roomInfo.roomID;
            setInfo.onComplete = OnOpenLineupSetting;
            ChampionshipCustomRoomPasswordInputBoxUI.Open(setInfo);
        }
        else
        {
            OnOpenLineupSetting(password);
        }
    }

    public void OnClickInfoTab()
    {
        OnTabChange(0);
    }

    public void OnClickMemberTab()
    {
        OnTabChange(1);
    }

    public void OnClickClose()
    {
        ClosePopup();
    }

    public void OnOkSound()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    public void OnMenuSound()
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect);
    }

    public void OnCancelSound()
    {
        AppSound.PlayUISound(UIEffectSound.Cancel);
    }
    #endregion
}
