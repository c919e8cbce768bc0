/*
 * Builds the main menu's mode-entry panel: six mode buttons, a shared ad banner, and three info
 * sections for the club, championship counts and daily live matches. Init labels each button and
 * wires its click to a handler. Most handlers go through OnEnterContents, which plays the OK sound
 * and loads a scene chosen from the content and the button's rolling-page index; two handlers open
 * a message box instead. Init also fills the nested sections from manager singletons. Update
 * redraws the daily section's texts every frame from the current brief info.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;

/// <summary>
/// MainMenu의 메뉴 진입 UI
/// </summary>
public class MainMenuEntryUI : UIBase
{
	/// <summary>
	/// Identifies the destination passed to OnEnterContents. Max comes after the real entries and
	/// has no case in that switch.
	/// </summary>
	public enum Contents
	{
		QuickMatch = 0,
		MyClub,
		League,
		ClubUnion,
		EventMatch,
		Challenge,
		Today,

		Max,
	}

	[SerializeField] private MainMenuModeBtnUI TMButtonUI = null;
	[SerializeField] private MainMenuModeBtnUI MCButtonUI = null;
	[SerializeField] private MainMenuModeBtnUI LMButtonUI = null;
	[SerializeField] private MainMenuModeBtnUI QMButtonUI = null;
	[SerializeField] private MainMenuModeBtnUI EMButtonUI = null;
	[SerializeField] private MainMenuModeBtnUI CMButtonUI = null;
	[SerializeField] private Unit.UnitStringUI stringUI = null;
	[SerializeField] private GameObject pivot_CommonAdBannerUI = null;


	[SerializeField] MyClubUI myClubUI;
	[SerializeField] ChampUI champUI;
	[SerializeField] TodayUI todayUI;

	/// <summary>
	/// Created once in Init under pivot_CommonAdBannerUI. The null check keeps repeated Init calls
	/// from building a second one.
	/// </summary>
	private CommonAdBannerUI commonAdBannerUI = null;

	public Action<Contents, int> onEnterContents;

	/// <summary>
	/// Reads the singleton afresh on each access.
	/// </summary>
	MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
	
	[Serializable]
	public class MyClubUI
	{
		[SerializeField]
		private Lorrotix.UI.UILabel text_MyClubTeamName;
		[SerializeField]
		private Lorrotix.UI.UILabel text_MyClubEmptyDesc;
		[SerializeField]
		private Lorrotix.UI.UILabel text_MyClubOverall;

		[SerializeField]
		private Lorrotix.UI.UILabel[] text_ActionRankings;
		[SerializeField]
		private Lorrotix.UI.UILabel[] text_HighlightRankings;

		[SerializeField]
		private Lorrotix.UI.UILabel text_SeasonSituation;
		[SerializeField]
		private Lorrotix.UI.UILabel text_SeasonLevel;
		[SerializeField]
		private Lorrotix.UI.UISprite image_Level;

		[SerializeField]
		private GameObject group_Seasonal;
		[SerializeField]
		private GameObject group_Seasonless;

		/// <summary>
		/// Unlike the outer property, this field holds the singleton taken when the MyClubUI
		/// instance is constructed.
		/// </summary>
		MyClubManager myClubMgr = Singleton<MyClubManager>.Inst;

		/// <summary>
		/// The team name shows or the empty description shows, depending on isCreateMyClub, and
		/// isCreateSeason switches the seasonal and seasonless groups. The season texts and icon
		/// come from the manager's briefSeasonInfo and the difficulty-table row for its
		/// leagueLevel. The ranking texts come from briefVersusInfo. Either block is skipped when
		/// its info is null.
		/// </summary>
		public void Set(int overall, int teamGroupTID, bool isCreateMyClub, bool isCreateSeason, LeagueSeason.SeriesType seriesType)
		{
			//MyClub
			UIUtil.SetActive(text_MyClubEmptyDesc, !isCreateMyClub);
			UIUtil.SetActive(text_MyClubTeamName, isCreateMyClub);
			UIUtil.SetText(text_MyClubTeamName,Utility.GetTeamName(teamGroupTID, false, false));
			// A non-zero overall prints as a plain number. Zero goes through the D2 format
			// instead, so 0 becomes "00".
			UIUtil.SetText(text_MyClubOverall, overall != 0 ? overall.ToString() : string.Format("{0:D2}", overall));
			
			//Season
			UIUtil.SetActive(group_Seasonal, isCreateSeason);
			UIUtil.SetActive(group_Seasonless, !isCreateSeason);

			if (myClubMgr.briefSeasonInfo != null)
			{
				var data = SeasonSettingDifficultTBL.GetData(myClubMgr.briefSeasonInfo.leagueLevel);
				// A missing table row leaves the season state, level text and icon as they were.
				if (data != null)
				{
					var state = MyClub.Utility.GetSeasonStateDescription(
						myClubMgr.briefSeasonInfo.leagueRound,
						data.gameCount,
						myClubMgr.briefSeasonInfo.totalWin,
						myClubMgr.briefSeasonInfo.totalLose,
						(LeagueSeason.SeriesType)myClubMgr.briefSeasonInfo.seriesType);

					UIUtil.SetText(text_SeasonSituation, state); // 현황변경

					// The level icon is looked up by name in a sprite atlas loaded through the
					// asset manager.
					var atlas = Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", "", "SeasonLevelIcon");
					UIUtil.SetImageWithAtlas(image_Level, atlas, data.iconRescName);
					UIUtil.SetText(text_SeasonLevel, data.levelName);
				}
			}

			if (myClubMgr.briefVersusInfo != null)
			{
				// 액션랭킹
				MyClub.Utility.SetRankingTexts(text_ActionRankings, Singleton<MyClubManager>.Inst.briefVersusInfo.lstActionRankInfo);
				// 하이라이트랭킹
				MyClub.Utility.SetRankingTexts(text_HighlightRankings, Singleton<MyClubManager>.Inst.briefVersusInfo.lstHighlightRankInfo);
			}
		}
	}

	[Serializable]
	public class ChampUI
	{
		[SerializeField]
		private Lorrotix.UI.UILabel text_State;
		[SerializeField]
		private Lorrotix.UI.UILabel text_OfficialPlaying;
		[SerializeField]
		private Lorrotix.UI.UILabel text_CustomRoomCount;

		/// <summary>
		/// The visibility of the labels is set first, then all three texts are written. text_State
		/// picks one of two texts by isOfficialOpen and takes customRoomCount as its argument.
		/// </summary>
		public void Set( int officialPlayingCount, int customRoomCount, bool isOfficialOpen)
		{ 
			UIUtil.SetActive(text_OfficialPlaying, isOfficialOpen);
			UIUtil.SetActive(text_State, false);
			UIUtil.SetActive(text_OfficialPlaying, false);

			UIUtil.SetText(text_State, !isOfficialOpen ? 929024 : 929025, customRoomCount);
			UIUtil.SetText(text_CustomRoomCount, 929023, customRoomCount);
			UIUtil.SetText(text_OfficialPlaying, 929020, officialPlayingCount);
		}
	}

	[Serializable]
	public class TodayUI
	{
		[Header("Live")]
		[SerializeField]
		MainMenuStadiumSlotUI[] stadiumSlotUIs = null;
		[SerializeField]
		private GameObject group_HavingGames;
		[SerializeField]
		private GameObject group_Rest;
		[SerializeField]
		private Lorrotix.UI.UILabel text_HavingGamesDesc;

		[SerializeField]
		private Lorrotix.UI.UILabel text_HavingGamesSubDesc;

		[Header("1 Pick")]
		[SerializeField]
		private GameObject group_NoPicking;
		[SerializeField]
		private GameObject group_Picking;

		[SerializeField]
		private Unit.UnitCardUI unit1PickCardUI;

		[SerializeField]
		private Lorrotix.UI.UILabel text_topDesc;

		[SerializeField]
		private Lorrotix.UI.UILabel text_bottomDesc;

		ExpireTimer expireTimer = new ExpireTimer();

		/// <summary>
		/// A null briefInfo leaves the whole section unchanged.
		/// </summary>
		public void Set(Today.TodayBriefInfo briefInfo)
		{
			if (briefInfo == null)
				return;

			// isLiveOn is true only when no stadium entry has stadium <= 0. For example, stadiums
			// [3, 0] give one match, so isLiveOn is false and the rest view shows. An empty list
			// counts as live.
			bool isLiveOn = 0 >= briefInfo.lstStadium.FindAll(a => a.stadium <= 0).Count; // 구장 장착 여부
			// Status 4 also forces the rest view, whatever the stadiums hold.
			bool isRest = briefInfo.status == 4 || false == isLiveOn;
			UIUtil.SetActive(group_HavingGames, !isRest); // 라이브 관전중
			UIUtil.SetActive(group_Rest, isRest); // 휴식중

			UIUtil.SetActive(group_Picking, !isRest); // Picking Info
			UIUtil.SetActive(group_NoPicking, isRest); // Not Picking Info

			// Slot i reads lstStadium[i] and lstPredict[i], so both lists need at least as many
			// entries as there are slot UIs.
			for (int i = 0; i < stadiumSlotUIs.Length; i++)
			{
				if (null != stadiumSlotUIs[i])
				{
					stadiumSlotUIs[i].Apply((Today.LiveMatchStatus)briefInfo.status, briefInfo.lstStadium[i], briefInfo.lstPredict[i]);
				}
			}

			if (false == isRest)
			{
				// The manager's running timer wins while it has time left. Otherwise the brief
				// info's remainTimeSec starts the countdown.
				if(DataCenter.Inst.todayMgr.state.remainTimer.totalSeconds > 0)
					expireTimer.Active((int)DataCenter.Inst.todayMgr.state.remainTimer.totalSeconds);
				else
					expireTimer.Active(briefInfo.remainTimeSec); // 타이머 적용

				UIUtil.SetActive(unit1PickCardUI, briefInfo.choiceCardTID > 0); // 투모카드 보유
				// Filling the texts here shows them right after the timer starts, without waiting
				// for the first Update.
				UpdatePredictTime(ref briefInfo);

				if (briefInfo.choiceCardTID > 0)
				{
					unit1PickCardUI.Apply(PlayerFactory.BuildNewCard(briefInfo.choiceCardTID), false);
				}
			}
		}
		

		/// <summary>
		/// Called from Set and from the outer Update every frame. The status picks which texts
		/// appear. In status 1, an expired timer sets status to 2 on the passed info. Because the
		/// status blocks are separate ifs checked in order, the status-2 block then runs in the
		/// same call, so the texts switch at once.
		/// </summary>
		public void UpdatePredictTime(ref Today.TodayBriefInfo briefInfo)
		{
			if (briefInfo == null)
				return;

			UIUtil.SetActive(unit1PickCardUI, briefInfo.choiceCardTID > 0); // 투모카드 보유

			if (briefInfo.status == 1)
			{
				// hasPredict is true when any prediction has a team chosen. The sub-description
				// counts the ones without a team. For example, predictTeamIDs [5, 0, 0] give
				// hasPredict true and a count of 2.
				bool hasPredict = briefInfo.lstPredict.FindAll(a => a.predictTeamID > 0).Count > 0;

				if (hasPredict)
				{
					UIUtil.SetText(text_HavingGamesDesc, 929040, Utility.ToExpireTimerString(expireTimer));
				}
				else
				{
					UIUtil.SetText(text_HavingGamesDesc, 929010);
				}
				UIUtil.SetText(text_HavingGamesSubDesc, 929011, briefInfo.lstPredict.FindAll(a => a.predictTeamID <= 0).Count);

				// With a choice card held, the top text shows the remaining time as well.
				if (briefInfo.choiceCardTID > 0)
				{
					UIUtil.SetText(text_topDesc, 929065, Utility.ToExpireTimerString(expireTimer));
					UIUtil.SetText(text_bottomDesc, 929071);
				}
				else
				{
					UIUtil.SetText(text_topDesc, 929094);
					UIUtil.SetText(text_bottomDesc, 929095);
				}

				if (expireTimer.isExpire)
				{
					briefInfo.status = 2;
				}
			}

			if (briefInfo.status == 2)
			{
				UIUtil.SetText(text_HavingGamesDesc, 929027);
				UIUtil.SetText(text_HavingGamesSubDesc, 929028, briefInfo.lstPredict.FindAll(a => a.predictTeamID > 0).Count);
				UIUtil.SetText(text_topDesc, briefInfo.choiceCardTID <= 0 ? 929067 : 929071);
				UIUtil.SetText(text_bottomDesc, briefInfo.choiceCardTID <= 0 ? 929074 : 929072);
			}

			// The acquired points appear only when a choice card is held.
			if (briefInfo.status == 3)
			{
				UIUtil.SetText(text_HavingGamesDesc, 929096);
				UIUtil.SetText(text_HavingGamesSubDesc, 929056, briefInfo.lstPredict.FindAll(a => a.predictTeamID > 0).Count);
				UIUtil.SetText(text_topDesc, 929073);

				if (briefInfo.choiceCardTID <= 0)
				{
					UIUtil.SetText(text_bottomDesc, 929074);
				}
				else
				{
					UIUtil.SetText(text_bottomDesc, 929093, briefInfo.acquirePoint);
				}
			}
		}
	}

	

	/// <summary>
	/// Each button gets a pair of text IDs for its two name labels, plus its click handler. Buttons
	/// that are not assigned are skipped.
	/// </summary>
	public override void Init()
	{
		base.Init();

		if (null != MCButtonUI)
		{
			MCButtonUI.Apply(929057, 929058);	
			MCButtonUI.onAction = OnMyClub;
		}

		if (null != LMButtonUI)
		{
			LMButtonUI.Apply(929059, 929060);
			LMButtonUI.onAction = OnLeagueMode;
		}

		if (null != QMButtonUI)
		{
			QMButtonUI.Apply(929061, 929062);
			QMButtonUI.onAction = OnQuickMatch;
		}

		if (null != EMButtonUI)
		{
			EMButtonUI.Apply(929063, 929064);
			EMButtonUI.onAction = OnEventMode;
		}

		if (null != CMButtonUI)
		{
			CMButtonUI.Apply(929068, 929069);
			CMButtonUI.onAction = OnChallenge;
		}

		if (null != TMButtonUI)
		{
			TMButtonUI.Apply(929070, 929071);
			TMButtonUI.onAction = OnToday;
		}		

		if (null != stringUI)
		{
			stringUI.Init();
		}

		if (null == commonAdBannerUI)
		{
			commonAdBannerUI = MakeUI<CommonAdBannerUI>(pivot_CommonAdBannerUI, new UIResc("Common", "Banner", "CommonAdBannerUI"), true, false);
			if (null != commonAdBannerUI)
			{
				commonAdBannerUI.onClickShop = OnClickShop;
				commonAdBannerUI.Init();
				commonAdBannerUI.Apply();
			}
		}

		// The club section is filled only when season info exists. A non-zero seriesType counts as
		// a created season.
		if (myClubUI != null && myClubMgr.briefSeasonInfo != null)
		{
			myClubUI.Set(
				myClubMgr.mainRosterOverall,
				myClubMgr.teamGroupTID,
				myClubMgr.isCreate,
				myClubMgr.briefSeasonInfo.seriesType != 0,
				(LeagueSeason.SeriesType)myClubMgr.briefSeasonInfo.seriesType);
		}

		// champUI
		if (champUI != null)
		{
			// Without season info, -1 is passed as the room count.
			int count = myClubMgr.briefSeasonInfo == null ? -1 : myClubMgr.briefSeasonInfo.customCount;
			champUI.Set(999, count, true);
		}

		if (todayUI != null)
		{
			Today.TodayBriefInfo info = DataCenter.Inst.todayMgr.common.briefInfo;
			todayUI.Set(info);
		}
	}

	/// <summary>
	/// Unity calls this every frame. Re-reading the brief info keeps the countdown and status texts
	/// current.
	/// </summary>
	public void Update()
	{
		if(todayUI != null)
		{
			Today.TodayBriefInfo info = DataCenter.Inst.todayMgr.common.briefInfo;
			todayUI.UpdatePredictTime(ref info);
		}
	}

	private void OnQuickMatch(int index)
	{
		OnEnterContents(Contents.QuickMatch, index);
	}
	private void OnMyClub(int index)
	{
		OnEnterContents(Contents.MyClub, index);
	}
	/// <summary>
	/// The League and Challenge buttons only open a message box; they load no scene.
	/// </summary>
	private void OnLeagueMode(int index)
	{
		MessageBoxUI.Open(MsgType.Ok, Utility.GetString(939071), 0f);
	}
	private void OnEventMode(int index)
	{
		OnEnterContents(Contents.EventMatch, index);
	}
	private void OnChallenge(int index)
	{
		MessageBoxUI.Open(MsgType.Ok, Utility.GetString(939072), 0f);
	}

	private void OnToday(int index)
	{
		OnEnterContents(Contents.Today, index);
	}

	/// <summary>
	/// Opens the friend invite box on the Friend tab with the QuickMatch invite type.
	/// </summary>
	private void OnClickFriendlyMatch(int index)
	{
		FriendInviteBoxUI.SetInfo setInfo = new FriendInviteBoxUI.SetInfo();
		setInfo.inviteType = FriendInviteBoxUI.InviteType.QuickMatch;
		setInfo.curMainTab = FriendInviteBoxUI.MainTab.Friend;
		FriendInviteBoxUI.Open(setInfo);
	}


	/// <summary>
	/// The OK sound plays for every content. League, ClubUnion and Challenge do nothing more.
	/// </summary>
	private void OnEnterContents(Contents content, int index)
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true);

		switch (content)
		{
			case Contents.QuickMatch:
				// The rolling-page index starts at zero, so page 0 loads the quick match scene
				// with 1.
				AppScene.Load(SceneType.QuickMatchSceneX, index + 1, true);
				break;
			case Contents.MyClub:
				OnEnterMyClub(index);
				break;
			case Contents.League:
				break;
			case Contents.ClubUnion:
				break;
			case Contents.EventMatch:
				// isRoomEnter is cleared before the championship scene loads.
				Singleton<ChampionshipManager>.Inst.joinInfo.isRoomEnter = false;
				OnEnterEventMode(index);
				break;
			case Contents.Challenge:
				break;
			case Contents.Today:
				OnEnterToday(index);
				break;
		}
	}

	private void OnEnterMyClub(int index)
	{
		AppScene.Load(SceneType.MyClubScene, true);
	}

	/// <summary>
	/// Page 0 passes 6 and page 1 passes 1. Any other index loads nothing.
	/// </summary>
	private void OnEnterEventMode(int index)
	{
		switch (index)
		{
			case 0:
				AppScene.Load(SceneType.ChampionshipScene, 6, true);
				break;
			case 1:
				AppScene.Load(SceneType.ChampionshipScene, 1, true);
				break;
		}

	}

	/// <summary>
	/// Pages 0 and 1 load the today scene with 1 and 2. Other indexes load nothing.
	/// </summary>
	private void OnEnterToday(int index)
	{
		switch (index)
		{
			case 0:
			case 1:
				AppScene.Load(SceneType.TodayModeScene, index+1, true);
				break;
		}
		
	}

	#region //사운드
	// 버튼들에서 호출한다.
	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true);
	}
	#endregion

	#region // 상점
	/// <summary>
	/// When set info is available, it gets the kind and category from the MyClub_Main intro row, or
	/// 0 and 0 if that row is missing. The shop box opens either way, even when the set info is
	/// null.
	/// </summary>
	public void OnClickShop()
	{
		ShopBox.SetInfo setInfo = ShopBoxUI.GetSetInfo();
		if (setInfo != null)
		{
			ShopIntroData shopIntro = ShopIntroTBL.GetData(ShopIntro.MyClub_Main);
			int shopKind = shopIntro == null ? 0 : shopIntro.shopKind;
			int shopCategory = shopIntro == null ? 0 : shopIntro.shopCategory;
			setInfo.Set(shopKind, shopCategory);
		}
		ShopBoxUI.Open(setInfo);
	}
	#endregion
}
