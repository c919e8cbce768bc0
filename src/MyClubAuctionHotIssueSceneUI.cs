/*
 * Shows the auction's hot-issue list: the week number, each slot's card name and money value,
 * interest markers and a sub-tab bar. Init loads the tab bar once, and Apply stores the info and
 * fills everything. The week buttons and the tabs report through onClickPage and onClickTab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hot issue list: each hot card's name and figure, with the week shown.
/// </summary>
public class MyClubAuctionHotIssueSceneUI : UIBase
{
	[SerializeField] private GameObject	go_TabRoot;
	[SerializeField] private Text		text_Week;
	[SerializeField] private Text[]		text_Names;
	[SerializeField] private Text[]		text_Values;
	[SerializeField] private GameObject[] go_Interests;

	public Action<MyClubSubScene.Type> onClickTab;
	public Action<byte> onClickPage;

	private MyClubSubTabUI uiTab;
	private Net.AuctionHotIssueInfo info;

	public override void Init()
	{
		base.Init();

		// The tab bar is loaded only once. Its click handler reads onClickTab at click time, so a
		// handler set after Init still receives the tab.
		if (null == uiTab && null != go_TabRoot)
			uiTab = MyClubSubTabUI.Load(go_TabRoot, new UIResc("MyClub", "Contents/MyClubRecruit/Auction", "MyClubAuctionSubTabUI"));
		if (null != uiTab)
			uiTab.onClickTab = (type) => { if (null != onClickTab) onClickTab(type); };
	}

	public void Apply(Net.AuctionHotIssueInfo info)
	{
		this.info = info;

		// Apply needs a non-null info; a null lstPlayerDatas blanks every row.
		UIUtil.SetText(text_Week, info.prevWeek.ToString());
		for (int i = 0; i < text_Names.Length; ++i)
		{
			MyClubAuctionHotIssueScene.SlotData data = (null != info.lstPlayerDatas && i < info.lstPlayerDatas.Count) ? info.lstPlayerDatas[i] : null;
			UIUtil.SetText(text_Names[i], null == data ? string.Empty : Manage.Utility.GetPlayerYearNameText(data.cardTID));
			if (i < text_Values.Length)
				UIUtil.SetText(text_Values[i], null == data ? string.Empty : Manage.Utility.GetMoneyText(data.value));
		}

		Adjust_Interest();

		if (null != uiTab)
			uiTab.Apply(MyClub.Utility.GetSubSceneTypeList(MyClubSubScene.Type.AuctionHotIssue), MyClubSubScene.Type.AuctionHotIssue);
	}

	public void Adjust_Interest()
	{
		if (null == info || null == info.lstPlayerDatas)
			return;

		// Markers past the list's length are hidden. Example: three cards and five markers leave
		// markers 3 and 4 off.
		for (int i = 0; i < go_Interests.Length; ++i)
			UIUtil.SetActive(go_Interests[i], i < info.lstPlayerDatas.Count && MyClub.Utility.IsInterest(info.lstPlayerDatas[i].cardTID));
	}

	public void OnClickThisWeek()
	{
		// Page 0 is sent for this week and 1 for the previous week.
		if (null != onClickPage) onClickPage(0);
	}

	public void OnClickPrevWeek()
	{
		if (null != onClickPage) onClickPage(1);
	}
}
