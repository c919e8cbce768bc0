/*
 * Drives the championship club lineup editing screen by connecting child panels to one shared
 * SetInfo object. Init gives each panel its callbacks, and Apply stores the SetInfo, team and
 * limit data and pushes them into every panel. Taps on the main and reserve lists record a source
 * and a destination player on SetInfo. When both are set, a lineup change dialog opens whose swap
 * callbacks are forwarded to onSwapPlayer and onSwapPosition, and whose refresh callback clears
 * the selection. Init should run before Apply so the callbacks are wired, and most handlers
 * dereference mSetInfo, so they rely on Apply having stored a non-null SetInfo.
 */
using System;
using UnityEngine;

using LineupUI;

public class ChampionshipMyClubTeamSettingUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI		unit_Strings;
    [SerializeField] private ChampionshipLineupSettingStepUI ui_Step;
    [SerializeField] private LineupManageTopUI		ui_MainTop;
    [SerializeField] private LineupManageListUI		ui_MainList;
    [SerializeField] private LineupManageTabUI		ui_LineupTab;
    [SerializeField] private LineupManageSubLitUI	ui_SubList;
    [SerializeField] private ChampionshipMyClubLimitUI	ui_Limit;
    [SerializeField] private Lorrotix.UI.UIButton		button_Action_L;
    [SerializeField] private Lorrotix.UI.UIButton		button_Action_R;

	//-------------------------------------------------
	//	プロパティ
	//-------------------------------------------------
	public System.Action<int, Roster>	onRosterComplete { get; set; }
	public OnChangePlayer				onSwapPlayer     { get; set; }
	public OnChangePlayer				onSwapPosition   { get; set; }
    private SetInfo					mSetInfo         { get; set; }
    private Championship.Team		mTeamInfo        { get; set; }
    private Championship.Limit		mLimits          { get; set; }

	//-------------------------------------------------
	//	プロパティ
	//-------------------------------------------------
	private bool isView			{ get { return mSetInfo != null && mSetInfo.isViewMode; } }
	/// <summary>
	/// Returns 0 when there is no source player, the same value OnResetSelected passes to
	/// SetSelectCard to show no highlighted card.
	/// </summary>
	private int  srcUniqueID	{ get { return mSetInfo == null || mSetInfo.changeSrcPlayer == null ? 0 : mSetInfo.changeSrcPlayer.cardUID; } }
	private int  dstUniqueID	{ get { return mSetInfo == null || mSetInfo.changeDstPlayer == null ? 0 : mSetInfo.changeDstPlayer.cardUID; } }

    //=========================================================
    //=== 初期化.
    //=========================================================

    //----------------------------------------
    // 開く.
    //----------------------------------------
    public override void Init()
    {
        base.Init();

        InitStringUI();

		// メインタブ
		if (ui_MainTop != null)
		{
			ui_MainTop.Init();
			ui_MainTop.onTabChange = OnMainTabChange;
		}

		// メインリスト
		if (ui_MainList != null)
		{
            ui_MainList.Init();
			ui_MainList.onSelectPlayer     = OnSelectPlayer;
			ui_MainList.onLongPress        = OnLogPressPlayer;
		}

		// ラインナップタブ.
        if (ui_LineupTab != null)
        {
            ui_LineupTab.Init();
            ui_LineupTab.onTabChange = OnSubTabChange;
        }

		// サブリスト.
		if (ui_SubList != null)
		{
			ui_SubList.Init();
			ui_SubList.onSelectPlayer = OnSelectSubPlayer;
            ui_SubList.onFiltering    = OnFilterPlayer;
            ui_SubList.onSorting      = OnSortingPlayer;
        }

		// 条件保持.
		if (ui_Limit != null)
		{
			ui_Limit.Init();
		}
	}

    //----------------------------------------
    // 閉じる.
    //----------------------------------------
    public override void Clear()
    {
		if (null != ui_MainTop)
		{
			ui_MainTop.Clear();
		}

		if (null != ui_MainList)
		{
			ui_MainList.Clear();
		}

		if (null != ui_LineupTab)
		{
			ui_LineupTab.Clear();
		}

		if (null != ui_SubList)
		{
			ui_SubList.Clear();
		}

		if (null != ui_Limit)
		{
			ui_Limit.Clear();
		}
		base.Clear();
	}

	//=========================================================
	//===
	//=========================================================

	//----------------------------------------
	// 反映
	//----------------------------------------
	public void Apply(SetInfo		setInfo,
					  Championship.Team  teamInfo,
					  Championship.Limit limits)
	{
		// The references are stored before the null check, so a null setInfo still replaces
		// earlier state but leaves every panel untouched.
		mSetInfo  = setInfo;
		mTeamInfo = teamInfo;
		mLimits   = limits;

		if (setInfo == null)
		{
			return;
		}

		// ステップ
		if (null != ui_Step)
		{
			// Always highlights step index 0 each time new data is applied.
			ui_Step.IsOn(0);
		}

		// 上メニューに反映.
		if (null != ui_MainTop)
		{
			ui_MainTop.Apply(mSetInfo.mainTab);
		}

		// 左のリスト
		if (null != ui_MainList)
		{
			ui_MainList.Apply(mSetInfo, false);
		}

		// タブ.
		if (null != ui_LineupTab)
		{
			ui_LineupTab.Apply(mSetInfo);
		}

		// 右のリスト
		if (null != ui_SubList)
		{
			ui_SubList.Apply(mSetInfo);
		}

		// 条件保持
		if (null != ui_Limit)
		{
			// teamInfo is dereferenced here and below, so it must be non-null whenever the limit
			// panel is assigned.
			ui_Limit.Apply(limits, teamInfo.teamRoster);
		}
		if (null != ui_Limit && null != ui_MainList)
		{
			// The valid OVR and kind reach the main list only when both the limit panel and the
			// main list exist and the lookup returns data.
			Championship.LimitUserData limitUserData = Championship.Utility.GetLimitUserData(limits, teamInfo.teamRoster);
			if (limitUserData != null)
			{
				ui_MainList.SetValidLimit(limitUserData.validOVR, limitUserData.validKind);
			}
		}

		// ボタン.
		UIUtil.SetActive(button_Action_L, false);
		UIUtil.SetActive(button_Action_R,  true);
	}

    public void Refresh()
    {
        // Both tabs are passed as their current values, so OnMainTabChange returns early and
        // OnSubTabChange only plays its sound; the real work is the main list reapply below.
        OnMainTabChange(mSetInfo.mainTab);
        OnSubTabChange(mSetInfo.subTab);

        if(ui_MainList != null)
        {
            ui_MainList.Apply(mSetInfo, true);
        }
	}

    //=========================================================
    //===
    //=========================================================

    //----------------------------------------
    // 翻訳反映.
    //----------------------------------------
    private void InitStringUI()
    {
		// Fills slots 0 to 6 of unit_Strings with the text for each numeric ID.
		Unit.UnitStringUI.Set(unit_Strings, 0, 990104); // 選手選択
		Unit.UnitStringUI.Set(unit_Strings, 1, 990105); // フィルター条件
		Unit.UnitStringUI.Set(unit_Strings, 2, 990107); // 並び替え条件
        Unit.UnitStringUI.Set(unit_Strings, 3, 950607); // カード切替
        Unit.UnitStringUI.Set(unit_Strings, 4, 950608); // カード強さの順番
        Unit.UnitStringUI.Set(unit_Strings, 5, 951025); // 情報復旧
        Unit.UnitStringUI.Set(unit_Strings, 6, 951166);
    }

	//----------------------------------------
	// メインタブ切り替え.
	//----------------------------------------
	private void OnMainTabChange(MainTab mainTab)
	{
		if (mSetInfo == null)
		{
			return;
		}

		// Returning early on the same tab keeps a repeated tap from resetting filter, sort and the
		// pending selection.
		if (mSetInfo.mainTab == mainTab)
		{
			return;
		}

		//--------------------------------
		// 変更
		//--------------------------------
		mSetInfo.mainTab             = mainTab;
		// A new main tab restarts with filter 0, Overall sort and no pending swap.
		mSetInfo.currentFilter       = 0;
		mSetInfo.currentSort         = PlayerSort.Overall;
		mSetInfo.changeSrcPlayer     = null;
		mSetInfo.changeDstPlayer     = null;

		// リスト.
		if (ui_MainList != null)
		{
            ui_MainList.Apply(mSetInfo, true);
        }

		// サブリスト.
		if (ui_SubList != null && !mSetInfo.isGraph)
		{
            ui_SubList.Apply(mSetInfo);
        }
	}

	//----------------------------------------
	// リストタブ切り替え.
	//----------------------------------------
	private void OnSubTabChange(SubTab subTab)
	{
		if (mSetInfo == null)
		{
			return;
		}

		// The sound plays before the same-tab check, so tapping the current tab still gives
		// feedback.
		AppSound.PlayUISound(UIEffectSound.Ok, true);

		if (mSetInfo.subTab == subTab)
		{
			return;
		}

		//--------------------------------
		// 変更
		//--------------------------------
		mSetInfo.subTab = subTab;

		// リスト.
		if (ui_MainList != null)
		{
            // The graph and the reserve list are mutually exclusive: the graph shows exactly when
            // the reserve list is hidden.
            ui_MainList.SetActiveGraph(mSetInfo.isGraph);

			if (mSetInfo.isGraph)
			{
                ui_MainList.PlayGraphAnimation();
			}
		}

		// サブリスト.
		if (ui_SubList != null)
		{
            ui_SubList.SetActive(!mSetInfo.isGraph);

            if(!mSetInfo.isGraph)
            {
                ui_SubList.Apply(mSetInfo);
            }
        }
    }

    //----------------------------------------
    // カード選択.
    //----------------------------------------
    private void OnSelectPlayer(PlayerBase playerBase)
	{
		if (isView)
		{
			return;
		}

		// For example, tap A gives src A; tap B gives dst B and opens the dialog; tapping A while
		// src A and dst B promotes B to source and clears dst; tapping B again only clears dst.
		if (mSetInfo.changeSrcPlayer == null)
		{
			// 変更元未選択.
			mSetInfo.changeSrcPlayer = playerBase;

			// The reserve list is refreshed when the source changes, but not when a main list tap
			// only changes the destination.
			if (ui_SubList != null)
			{
				ui_SubList.Refresh();
			}
		}
		else if (mSetInfo.changeSrcPlayer.cardUID == playerBase.cardUID)
		{
			// 変更元と同じものをタッチ.
			mSetInfo.changeSrcPlayer = null;

			if (mSetInfo.changeDstPlayer != null)
			{
				mSetInfo.changeSrcPlayer = mSetInfo.changeDstPlayer;
				mSetInfo.changeDstPlayer = null;
			}

			if (ui_SubList != null)
			{
				ui_SubList.Refresh();
			}
		}
		else if (mSetInfo.changeDstPlayer != null && mSetInfo.changeDstPlayer.cardUID == playerBase.cardUID)
		{
			mSetInfo.changeDstPlayer = null;
		}
		else
		{
			mSetInfo.changeDstPlayer = playerBase;
		}

		if (ui_MainList != null)
		{
			ui_MainList.SetSelectCard(srcUniqueID, dstUniqueID);
		}

		OnFinishSelected();
	}

	//----------------------------------------
	// 控えカード選択.
	//----------------------------------------
	private void OnSelectSubPlayer(PlayerBase playerBase)
	{
		if (isView)
		{
			return;
		}

		// Reserve list taps only set or toggle the destination, so the dialog opens only if a
		// source was already chosen on the main list.
		if (mSetInfo.changeDstPlayer != null && mSetInfo.changeDstPlayer.cardUID == playerBase.cardUID)
		{
			mSetInfo.changeDstPlayer = null;
		}
		else
		{
			mSetInfo.changeDstPlayer = playerBase;
		}

		if (ui_SubList != null)
		{
			ui_SubList.SetSelectCard(srcUniqueID, dstUniqueID);
		}

		OnFinishSelected();
	}

	//----------------------------------------
	// 選手選択が完了した時の処理.
	//----------------------------------------
	private void OnFinishSelected()
	{
		// The dialog needs both ends of the swap, so a single selection just waits for the next
		// tap.
		if (mSetInfo.changeSrcPlayer != null && mSetInfo.changeDstPlayer != null)
		{
			// changeInfo is refilled before every open, so the dialog always gets the current
			// roster, team ID and callbacks.
			mSetInfo.changeInfo.teamRoster    = mSetInfo.teamRoster;
            mSetInfo.changeInfo.onSwapPlayer  = OnSwapPlayer;
            mSetInfo.changeInfo.onSwapPosition= OnSwapPosition;
            mSetInfo.changeInfo.onRefresh     = OnResetSelected;
            mSetInfo.changeInfo.teamTID       = mSetInfo.teamTID;

            LineupChangeUI.Open(mSetInfo.changeInfo);
        }
	}

    //-----------------------------------------
    // 選択解除.
    //-----------------------------------------
    private void OnResetSelected(bool isChanged)
	{
		// Called by the dialog through onRefresh. It clears both selections and the filter but
		// keeps the current sort.
		mSetInfo.changeSrcPlayer = null;
		mSetInfo.changeDstPlayer = null;
		mSetInfo.currentFilter   = 0;

		// isGraph is read once so that both panels follow the same mode decision.
		bool isGraph = mSetInfo.isGraph;

        if (ui_MainList != null)
		{
			ui_MainList.SetSelectCard(0, 0);
		}

		if (ui_SubList != null && !isGraph)
		{
			ui_SubList.SetSelectCard(0, 0);
		}

		if (ui_MainList != null)
		{
			ui_MainList.SetSelectCard(0, 0);

			// A completed change rebuilds the list with true, while a cancelled dialog reapplies
			// it with false, as Apply does for first display.
			if (isChanged)
			{
				ui_MainList.Apply(mSetInfo, true);
			}
			else
			{
				ui_MainList.Apply(mSetInfo, false);
			}
		}

		if (ui_SubList != null && !isGraph)
		{
			ui_SubList.SetSelectCard(0, 0);

			// After a change the reserve list is fully reapplied; if nothing changed, a refresh is
			// enough.
			if (isChanged)
			{
				ui_SubList.Apply(mSetInfo);
			}
			else
			{
				ui_SubList.Refresh();
			}
		}

		if (null != ui_Limit)
		{
			// The limit panel is checked again against mTeamInfo's roster, the same roster that
			// Apply used.
			ui_Limit.Apply(mLimits, mTeamInfo.teamRoster);
		}
	}

	//----------------------------------------
	// フィルタリング完了時.
	//----------------------------------------
	private void OnFilterPlayer(int index)
	{
		// The index is stored before the refresh so that the reserve list is rebuilt with the new
		// filter.
		mSetInfo.currentFilter = index;

		if (ui_SubList != null)
		{
			ui_SubList.Refresh();
		}
	}

	//----------------------------------------
	// 並び替え完了時.
	//----------------------------------------
	private void OnSortingPlayer(PlayerSort sortType)
	{
		// The sort type is stored on SetInfo, so it lasts until a main tab change resets it to
		// Overall.
		mSetInfo.currentSort = sortType;

		if (ui_SubList != null)
		{
			ui_SubList.Refresh();
		}
	}

    //----------------------------------------
    // 長押し選手選択.
    //----------------------------------------
    private void OnLogPressPlayer(PlayerBase playerBase)
	{
		if (isView)
		{
			return;
		}

		// A long press replaces any current source and drops the destination, instead of toggling
		// as a tap does, so the swap selection starts over from this card.
		mSetInfo.changeSrcPlayer = playerBase;
		mSetInfo.changeDstPlayer = null;

		if (ui_SubList != null)
		{
			ui_SubList.Refresh();
		}

		if (ui_MainList != null)
		{
			ui_MainList.SetSelectCard(srcUniqueID, dstUniqueID);
		}

		OnFinishSelected();
	}

	//----------------------------------------
	// 選手交代
	//----------------------------------------
	private void OnSwapPlayer(Roster   teamRoster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		// Forwards the dialog's swap request to the owner only when a handler is set; otherwise
		// the request is dropped.
		if (onSwapPlayer == null)
		{
			return;
		}

		onSwapPlayer(teamRoster, srcUID, srcRoster, dstUID, dstRoster);
	}

	//----------------------------------------
	// ポジション交代
	//----------------------------------------
	private void OnSwapPosition(Roster   teamRoster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		// Same forwarding as OnSwapPlayer, but for position swaps through onSwapPosition.
		if (onSwapPosition == null)
		{
			return;
		}

		onSwapPosition(teamRoster, srcUID, srcRoster, dstUID, dstRoster);
    }

    //=========================================================
    // ボタン
    //=========================================================

    //----------------------------------------
    // Rボタン
    //----------------------------------------
    public void OnRButtonAction()
	{
		// With no handler set, the R button does nothing. Otherwise it hands over the team ID and
		// the roster kept on SetInfo, so mSetInfo must already be set.
		if (onRosterComplete == null)
		{
			return;
		}

		//-------------------------------------
		// チーム登録.
		//-------------------------------------
		onRosterComplete(mSetInfo.teamTID, mSetInfo.teamRoster);
	}
}
