/*
 * One team's panel in the quick-match lobby. Init creates the shared common-team panel through
 * QuickMatch.Utility and routes its team-selection, lineup and pitcher events to private handlers
 * that forward them to the public Action fields. Apply pushes team, ready and matching state into
 * the widgets. OnMatchingSearchStart toggles the search view and restarts matchingTimer, and
 * Update polls that timer while isMatching is set to refresh the countdown and report expiry.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class QuickMatchUserTeamUI : UIBase
{
	#region UnityEngine.SerializeField

	[SerializeField]
	private GameObject go_RootCommon;

	[SerializeField]
	private GameObject go_Empty;

	[SerializeField]
	private UIButton button_Matching;

	[SerializeField]
	private Unit.UnitStringUI stringUIs;

	[SerializeField]
	private GameObject go_Ready;

	[SerializeField]
	private GameObject go_Unmatching;

	[SerializeField]
	private GameObject go_Matching;

	[SerializeField]
	private UILabel label_MatchingTimer;

	[SerializeField]
	private UILabel label_MatchingDesc;

	#endregion

	private QuickMatchCommonTeamUI								uiCommonTeam;
	/// <summary>
	/// Created with the panel and restarted by OnMatchingSearchStart; only read while isMatching is
	/// true.
	/// </summary>
	private ExpireTimer											matchingTimer = new ExpireTimer();
	/// <summary>
	/// Gates the work in Update; set by Apply and OnMatchingSearchStart, cleared by Init and Clear.
	/// </summary>
	private bool												isMatching;

	public Action<int>											onSelTeam;
	public Action<int, bool>									onClickLineup;
	public Action<bool>											onClickMatching;
	public Action												onExpireMatchingTime;
	public Action												onClickChangePitcher;

	public override void Init()
	{
		base.Init();

		QuickMatch.Utility.LoadCommonTeamUI(ref uiCommonTeam, go_RootCommon, OnSelectedTeam, OnClickLineup, OnClickChangePitcher);

		SetStaticUIs();

		// Cleared after the common panel is loaded, so a freshly initialised panel starts with no
		// search running.
		isMatching		= false;
	}

	public override void Clear()
	{
		// Cleared first so Update stops refreshing the countdown once the panel is torn down.
		isMatching = false;

		if(null != uiCommonTeam)
		{
			uiCommonTeam.Clear();
		}

		base.Clear();
	}

	//-----------------------------------------------------------------------------------------

	private void SetStaticUIs()
	{
		UIUtil.SetText(label_MatchingDesc, 920047);
	}

	/// <summary>
	/// Runs every frame. After expiry the callback fires again on each frame until isMatching is
	/// cleared, for example by OnMatchingSearchStart(false, 0) or Clear.
	/// </summary>
	private void Update()
	{
		if(true == isMatching)
		{
			// The cast truncates totalSeconds to whole seconds, so 12.9 displays as 12.
			UIUtil.SetText(label_MatchingTimer, ((int)matchingTimer.totalSeconds).ToString());
			
			if(true == matchingTimer.isExpire)
			{
				if(null != onExpireMatchingTime)
				{
					onExpireMatchingTime();
				}
			}
		}
	}

	//-----------------------------------------------------------------------------------------

	public void Apply(int selTeamTID, int emblemTID, string name, bool isMyTeam, FieldType type, PlayerBase starterPb, bool isAbleMatching, bool isReady, bool isMatchingSearch)
	{
		// When no search is running, the timer, button text and matching views are reset to the
		// idle state with zero seconds.
		isMatching = isMatchingSearch;
		if(false == isMatching)
		{	// 매칭 돌리는증일 때 처리하지 않음
			OnMatchingSearchStart(false, 0);
		}

		// OnReady runs before SetEnableTeamSelect, so team selection here stays disabled while the
		// own team is ready.
		OnReady(isReady, isMyTeam);
		// SetEmpty only picks the empty-state texts by ownership; whether they are visible is
		// decided after SetCommonTeam below.
		SetEmpty(isMyTeam);
		SetEnableMatching(isAbleMatching);
		SetEnableTeamSelect(isMyTeam && !isReady);

		// The empty view shows when the common panel is missing or its Apply returns false.
		if(true == SetCommonTeam(selTeamTID, emblemTID, name, isMyTeam, type, starterPb))
		{
			SetActiveEmpty(false);
		}
		else
		{
			SetActiveEmpty(true);
		}
	}

	//-----------------------------------------------------------------------------------------

	public void OnMatchingSearchStart(bool isActive, int seconds)
	{
		// The timer restarts with the given seconds even when isActive is false, and the button
		// text and the two views swap with isActive.
		isMatching = isActive;
		matchingTimer.Active(seconds);

		UIUtil.SetButtonName(button_Matching, (false == isActive) ? 920097 : 920048);
		UIUtil.SetActive(go_Matching, isActive);
		UIUtil.SetActive(go_Unmatching, !isActive);
	}

	public void OnReady(bool isReady, bool isMyTeam)
	{
		UIUtil.SetActive(go_Ready, isReady);

		if(true == isMyTeam)
		{	// 내 팀이 레디인 경우 선수 바꾸기 불가능
			SetEnableTeamSelect(!isReady);
		}
	}

	//-----------------------------------------------------------------------------------------

	private bool SetCommonTeam(int selTeamTID, int emblemTID, string name, bool isMyTeam, FieldType type, PlayerBase starterPb)
	{
		// Short-circuits to false when there is no common panel.
		return (null != uiCommonTeam) && uiCommonTeam.Apply(selTeamTID, emblemTID, name, isMyTeam, type, starterPb);
	}

	private void SetEnableMatching(bool isAbleMatching)
	{
		UIUtil.SetButtonEnabled(button_Matching, isAbleMatching);
	}

	private void SetEmpty(bool isMyTeam)
	{
		Unit.UnitStringUI.Set(stringUIs, 0, (false == isMyTeam) ? 920043 : 990601);
		Unit.UnitStringUI.Set(stringUIs, 1, (false == isMyTeam) ? 920044 : 920020);
	}

	private void SetActiveEmpty(bool isEmpty)
	{
		UIUtil.SetActive(go_Empty, isEmpty);
	}

	private void SetEnableTeamSelect(bool isEnable)
	{
		if(null != uiCommonTeam)
		{
			uiCommonTeam.SetEnableTeamSelect(isEnable);
		}
	}

	//-----------------------------------------------------------------------------------------
	// 이벤트 처리

	private void OnSelectedTeam(int teamTID)
	{	// 팀 선택
		if(null != onSelTeam)
		{
			onSelTeam(teamTID);
		}
	}

	private void OnClickLineup(int teamTID, bool isMyTeam)
	{	// 라인업 선택
		if(null != onClickLineup)
		{
			onClickLineup(teamTID, isMyTeam);
		}
	}

	/// <summary>
	/// Public so the matching button can call it. It reports the current isMatching, so the
	/// listener receives true when the click happens during a search.
	/// </summary>
	public void OnClickMatching()
	{	// 매칭 돌리기
		if(null != onClickMatching)
		{
			onClickMatching(isMatching);
		}
	}

	private void OnClickChangePitcher()
	{
		if(null != onClickChangePitcher)
		{
			onClickChangePitcher();
		}
	}
}
