using UnityEngine;

/// <summary>
/// The quick match screens the protocol refreshes: the preparation of a match against another
/// user (in its slot), the match record, and the refresh of the scene's screens after an answer.
/// </summary>
public class QuickMatchSceneUI : UIManager
{
	public enum UIType
	{
		Prepare = 0,
		Record,
		Result,
		Max,
	}

	public QuickMatchPrepareUI quickMatchPrepareUI { get; private set; }
	/// <summary>
	/// The record screen, made the first time it is asked for.
	/// </summary>
	public QuickMatchRecord_UserPlayPatternUI recordUI
	{
		get
		{
			if (null == mRecordUI)
				ActiveUI(UIType.Record);
			return mRecordUI;
		}
	}
	QuickMatchRecord_UserPlayPatternUI mRecordUI;

	/// <summary>
	/// Refreshes the screen in use after an answer changed the match data.
	/// </summary>
	public System.Action onRefresh;

	/// <summary>
	/// The match against another user is over and both its result (from the match room) and its
	/// reward (from the game server) are in; the two come in either order.
	/// </summary>
	public System.Action onResult;
	bool isResultIn;

	public void ActiveUI(UIType type)
	{
		switch (type)
		{
			case UIType.Prepare:
				if (null == quickMatchPrepareUI)
					quickMatchPrepareUI = Active<QuickMatchPrepareUI>((int)type, new UIResc("QuickMatch", "QuickMatchPrepareUI"));
				UIUtil.SetActive(quickMatchPrepareUI, true);
				break;
			case UIType.Record:
				if (null == mRecordUI)
					mRecordUI = Active<QuickMatchRecord_UserPlayPatternUI>((int)type, new UIResc("QuickMatch", "QuickMatchRecord_UserPlayPatternUI"));
				break;
		}
	}

	/// <summary>
	/// The back key closes the record screen before the scene is left.
	/// </summary>
	public override bool Shuts()
	{
		if (null != mRecordUI && mRecordUI.isActive)
		{
			mRecordUI.SetActive(false);
			return true;
		}
		return base.Shuts();
	}

	void Refresh()
	{
		if (null != onRefresh)
			onRefresh();
	}

	public void ApplyBookmark() { Refresh(); }
	public void RefreshPrepareUI() { Refresh(); }
	public void ApplyReady() { Refresh(); }
	public void OnApplyRecord() { Refresh(); }

	public void OnMatchingRandom()
	{
		if (null != quickMatchPrepareUI)
			quickMatchPrepareUI.ApplyMode();
		Refresh();
	}

	public void OnResult()
	{
		isResultIn = true;
		OnReward();
	}

	public void OnReward()
	{
		if (!isResultIn || !Singleton<QuickMatchManager>.Inst.matchDataMgr.gameReward.isValid)
			return;

		isResultIn = false;
		if (null != onResult)
			onResult();
	}

	/// <summary>
	/// The result pages of a match against another user, over the scene's screens.
	/// </summary>
	public MatchResultSceneUI OpenMatchResult()
	{
		return Active<MatchResultSceneUI>((int)UIType.Result, new UIResc("Match", string.Empty, "MatchResultSceneUI"));
	}
}
