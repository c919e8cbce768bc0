/*
 * Builds and fills the club main-menu panel from the MyClubManager singleton. Init creates the ad
 * banner under its pivot and prepares the string and rolling-page widgets. Apply fills each card
 * in turn: team, background, banners, versus rankings, season, trade, training, scout and auction.
 * Update re-runs only the scout and auction text, which contain countdowns. Click handlers play a
 * sound and then hand a sub-scene type to onClickContents, or hand off to onOpenShop; the owning
 * scene assigns both.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/**
 * @brief 메인메뉴
 */
public class MyClubMainMenuSceneUI : UIBase
{
	//==========================================================================================
	//Legacy
	[Header("Legacy")]
	[SerializeField] UnityEngine.UI.Text text_Overall;
	[SerializeField] UnityEngine.UI.Image image_TeamBG;
	[SerializeField] Unit.UnitTeamUI unit_Team;
	[SerializeField] GameObject pivot_CommonAdBannerUI;

	//==========================================================================================
	//New
	[Header("New")]
	[SerializeField] Lorrotix.UI.UILabel text_SeasonDesc;
	[SerializeField] Lorrotix.UI.UILabel text_TrainingDesc;
	[SerializeField] Lorrotix.UI.UILabel text_TradeDesc;
	[SerializeField] Lorrotix.UI.UILabel text_ScoutDesc;
	[SerializeField] Lorrotix.UI.UILabel text_AuctionDesc;
	[SerializeField] Lorrotix.UI.UILabel text_AuctionSubDesc;
	[SerializeField] Unit.UnitStringUI stringUIs;
	[SerializeField] Unit.UnitRollingPageUI[] unitRollingPageUIs;
	[SerializeField] Unit.UnitCardUI unitAuctionCardUI;
	[SerializeField] GameObject auctionCardRoot;

	//==========================================================================================
	//Versus Rankings
	[Header("Versus - Action/Highlight")]
	[SerializeField] RankingUI[] actionRankingUIs;
	[SerializeField] RankingUI[] highlightRankingUIs;

	//==========================================================================================
	//Versus Season
	[Header("Versus - Season")]
	[SerializeField] SeasonUI seasonUI;

	//==========================================================================================
	public MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
	public MyClub.Season seasonMgr { get { return myClubMgr.season; } }
	private CommonAdBannerUI commonAdBannerUI;


	/// <summary>
	/// Set by the owning scene. Every handler in this class passes false as the bool.
	/// </summary>
	public System.Action<MyClubSubScene.Type, bool> onClickContents;
	public System.Action onOpenShop;


	/*---------------------------------------------------------------------------------------*/
	/*!
	* \brief 초기화.
	*/
	public override void Init()
	{
		base.Init();

		// 문자열
		if (null != stringUIs)
			stringUIs.Init();

		
		if (null == commonAdBannerUI)
		{
			// The banner is created only once; later Init calls keep the existing one. Its shop
			// click goes through OnClickShop, the same path as the menu's own shop button.
			commonAdBannerUI = UIBase.MakeUI<CommonAdBannerUI>(pivot_CommonAdBannerUI, new UIResc("Common", "Banner", "CommonAdBannerUI"), true, false);
			if (null != commonAdBannerUI)
			{
				commonAdBannerUI.onClickShop = OnClickShop;
				commonAdBannerUI.Init();
				commonAdBannerUI.Apply();
			}
		}



		if (unitRollingPageUIs != null)
		{
			foreach (var unitRollingPageUI in unitRollingPageUIs)
			{
				if (null != unitRollingPageUI)
					unitRollingPageUI.Init();
			}
		}
	}


	/*---------------------------------------------------------------------------------------*/
	/*!
	* \brief 갱신.
	*/
	public void Update()
	{
		// Only scout and auction text are rebuilt here, so their countdown strings follow the
		// timers between full Apply calls.
		UpdateScoutInfo();
		UpdateAuctionInfo();
	}

	/*---------------------------------------------------------------------------------------*/
	/*!
	* \brief 해제.
	*/
	public override void Clear()
	{
		base.Clear();
	}


	/*---------------------------------------------------------------------------------------*/
	/*!
	* \brief 갱신.
	*/
	public void Apply()
	{
		// Rolling pages are applied before the cards below. Null entries in the array are skipped.
		if (unitRollingPageUIs != null)
		{
			foreach (var unitRollingPageUI in unitRollingPageUIs)
			{
				if (null != unitRollingPageUI)
					unitRollingPageUI.Apply();
			}
		}


		SetTeamManage();
		SetImages();
		SetShop();
		SetBanner_Main();
		SetBanner_MyClubShop();
		SetVersusActionButton();
		SetVersusHighlightButton();
		SetVersusSeasonButton();
		SetTradeButton();
		SetTrainingButton();
		SetScoutButton();
		SetAuctionButton();
	}


	/*---------------------------------------------------------------------------------------*/
	/*!
	* \brief 팀 정보 표시.
	*/
	void SetTeamManage()
	{
		// Sets the text even when unit_Team is missing; only the team unit depends on that check.
		UIUtil.SetText(text_Overall, myClubMgr.mainRosterOverall);

		if (null == unit_Team)
			return;

		unit_Team.Apply(myClubMgr.teamTID);
	}


	/*---------------------------------------------------------------------------------------*/
	/*!
	* \brief 이미지 배치.
	*/
	void SetImages()
	{
		var teamGroupTID = myClubMgr.teamGroupTID;
		// A missing resource row leaves the background image unchanged.
		var data = MyClubTeamResourceTBL.GetData(teamGroupTID);
		if (data == null)
			return;

		var logoRescName = data.lobbyRescName;
		UIUtil.SetImage(image_TeamBG, Manage.Utility.GetSpriteTeamLobby(logoRescName), false);
	}


	/*---------------------------------------------------------------------------------------*/
	/*!
	* \brief 상점 배치.
	*/
	void SetShop()
	{
	}


	void SetBanner_Main()
	{
		// This method and SetBanner_MyClubShop each add keys only while the banner manager's Count
		// is zero or less. This method runs first in Apply.
		if (Singleton<BannerManager>.Inst.Count <= 0)
		{
			Singleton<BannerManager>.Inst.Add("M_BANNER_001");
			Singleton<BannerManager>.Inst.Add("M_BANNER_002");
		}
	}

	void SetBanner_MyClubShop()
	{
		if (Singleton<BannerManager>.Inst.Count <= 0)
		{
			Singleton<BannerManager>.Inst.Add("MC_SHOP_B_001");
			Singleton<BannerManager>.Inst.Add("MC_SHOP_B_002");
		}
	}
	
	void SetVersusActionButton()
	{
		if (myClubMgr.briefVersusInfo == null)
			return;

		this.SetVersusButton(this.actionRankingUIs, myClubMgr.briefVersusInfo.lstActionRankInfo);
	}
	
	void SetVersusHighlightButton()
	{
		if (myClubMgr.briefVersusInfo == null)
			return;

		this.SetVersusButton(this.highlightRankingUIs, myClubMgr.briefVersusInfo.lstHighlightRankInfo);
	}

	/// <summary>
	/// Slot i shows rank i + 1. For example, with 3 slots and 2 entries, slots 0 and 1 show the two
	/// users. Slot 2 shows rank 3 with emblem -1, which RankingUI.Set uses to hide the emblem, and
	/// placeholder text. A null list leaves every slot untouched.
	/// </summary>
	void SetVersusButton(RankingUI[] rankingUIs, List<Net.MyClubBriefVersusInfo.RankInfo> lstRanks)
	{
		if (lstRanks == null)
			return;

		for (int i = 0; i < rankingUIs.Length; i++)
		{
			if (rankingUIs[i] != null)
			{
				// Equivalent to i < lstRanks.Count.
				if (lstRanks.Count - 1 >= i)
				{
					rankingUIs[i].Set(lstRanks[i].emblemTID, i + 1, lstRanks[i].userName);
				}
				else
				{
					rankingUIs[i].Set(-1, i + 1, Manage.Utility.GetString(930368));
				}
			}
		}
	}

	void SetTradeButton()
	{
		UIUtil.SetText(text_TradeDesc, Manage.Utility.GetString(930398));

	}

	void SetTrainingButton()
	{
		List<PlayerBase> lstPlayers = myClubMgr.roster.GetPlayers();

		// isAbleUp is always true, so the filter keeps players who can either train or upgrade.
		IEnumerable<PlayerBase> listPlayer_Tr = from player in lstPlayers
											  	let isAbleUp = true
												where player.myClubInfo.training.isAbleTraining || isAbleUp == player.myClubInfo.training.isAbleUpgrade
												select player;
		
		lstPlayers = listPlayer_Tr.ToList();

		// abled is true only when no player qualifies, which selects the plain text. Otherwise the
		// count is formatted in; for example, 3 players gives format 930395 with 3.
		bool abled = lstPlayers.Count <= 0;

		UIUtil.SetText(text_TrainingDesc, !abled ? Manage.Utility.GetStringFormat(930395, new object[] { lstPlayers.Count }) : Manage.Utility.GetString(930392));
	}

	void SetScoutButton()
	{
		UpdateScoutInfo();
	}

	void UpdateScoutInfo()
	{
		// A null recruit data object leaves the scout text unchanged.
		var recruitMgr = this.myClubMgr.faData;
		if (recruitMgr != null)
		{
			bool isAllRecruit = recruitMgr.IsAllRecruit();
			var ableRecruitSlot = recruitMgr.GetAbleRecruitSlotInFront();
			int ableRecruitCount = recruitMgr.AbleRecruitCount();

			// With a front slot and a count of 1, the text names that slot's player. With a count
			// of 3, it names the front player plus 2 others. With no slot, or a count of 0 or
			// less, it shows the expiry countdown.
			if (ableRecruitSlot != null)
			{
				if (ableRecruitCount == 1)
				{
					UIUtil.SetText(text_ScoutDesc, Manage.Utility.GetStringFormat(930452, new object[] { Manage.Utility.GetPlayerYearNameText(ableRecruitSlot == null ? 0 : ableRecruitSlot.slotPlayer.cardTID) }));
				}
				else if (ableRecruitCount > 1)
				{
					UIUtil.SetText(text_ScoutDesc, Manage.Utility.GetStringFormat(930399, new object[] {
																							Manage.Utility.GetPlayerYearNameText(ableRecruitSlot == null ? 0 : ableRecruitSlot.slotPlayer.cardTID),
																							ableRecruitCount - 1
																						 }));
				}
				else
				{
					UIUtil.SetText(text_ScoutDesc, Manage.Utility.GetStringFormat(930397, new object[]{ Manage.Utility.ToExpireTimerString(recruitMgr.expireTimer) }));
				}
			}
			else
			{
				UIUtil.SetText(text_ScoutDesc, Manage.Utility.GetStringFormat(930397, new object[]{ Manage.Utility.ToExpireTimerString(recruitMgr.expireTimer) }));
			}
		}
	}

	void SetVersusSeasonButton()
	{
		if (this.seasonUI != null && this.myClubMgr.briefSeasonInfo != null)
		{
			SeasonSettingDifficult seasonSetting = SeasonSettingDifficultTBL.GetData(this.myClubMgr.briefSeasonInfo.leagueLevel);

			// A nonzero seriesType is treated as a created season. The round limit comes from the
			// difficulty row's gameCount, or -1 when that row is missing.
			this.seasonUI.Set(this.myClubMgr.briefSeasonInfo.seriesType != 0,
			  this.myClubMgr.briefSeasonInfo.leagueLevel,
			  this.myClubMgr.briefSeasonInfo.leagueRound,
			  seasonSetting == null ? -1 : seasonSetting.gameCount,
			  this.myClubMgr.briefSeasonInfo.totalWin,
			  this.myClubMgr.briefSeasonInfo.totalLose,
			  (LeagueSeason.SeriesType)this.myClubMgr.briefSeasonInfo.seriesType);
		}
	}

	void SetAuctionButton() { UpdateAuctionInfo(); }
	void UpdateAuctionInfo()
	{
		var auctionRegistMgr = this.myClubMgr.auctionMgr.regist;

		// Only the first registered entry is shown on the card.
		MyClub.AuctionGoods player = auctionRegistMgr.lst.Count <= 0 ? null : auctionRegistMgr.lst[0];

		string playerName = "null";
		string playerPositionName = "null";
		string playerState = "null";

		// The card root is active only when a registered player exists.
		UIUtil.SetActive(auctionCardRoot, null != player);

		/* 등록 선수 정보 */
		if (player != null)
		{
			var positionData = PlayerDefineClassTBL.GetData(player.pBase.cardClassTID);

			// Name and position are filled only when the class row exists; otherwise the literal
			// "null" strings remain.
			if (positionData != null)
			{
				playerName = Manage.Utility.GetPlayerYearNameText(player.pBase.cardTID);
				playerPositionName = positionData.name;
			}

			// A positive waiting time takes precedence over sellState. Within it, an expired timer
			// switches to the same text used for the waiting state.
			if (player.waitingTime > 0)
			{
				playerState = Manage.Utility.GetStringFormat(930402, new object[] { Manage.Utility.ToExpireTimerString(player.waitingTimer) });

				if (player.waitingTimer.isExpire)
				{
					playerState = Manage.Utility.GetString(930409);
				}
			}
			else if (player.sellState == MyClub.SellState.Success)
			{
				playerState = Manage.Utility.GetString(930403);
			}
			else if (player.sellState == MyClub.SellState.Fail)
			{
				playerState = Manage.Utility.GetString(930404);
			}
			else if (player.sellState == MyClub.SellState.Wating || player.waitingTime <= 0)
			{
				playerState = Manage.Utility.GetString(930409);
			}

			if (null != unitAuctionCardUI)
			{
				unitAuctionCardUI.Apply(player.pBase, false);
			}
		}
		else if (null != unitAuctionCardUI)
		  unitAuctionCardUI.SetActive(false);


		// abled is true when nothing is registered, which selects the empty-state text for both
		// labels. With 3 registered entries, format 930396 gets position, name and 2. With exactly
		// 1 entry, format 930453 gets position and name.
		bool abled = player == null;

		if (auctionRegistMgr.lst.Count == 1)
		{
			UIUtil.SetText(text_AuctionDesc, !abled ? Manage.Utility.GetStringFormat(930453, new object[] { playerPositionName, playerName }) : Manage.Utility.GetString(930393));
		}
		else
		{
			UIUtil.SetText(text_AuctionDesc, !abled ? Manage.Utility.GetStringFormat(930396, new object[] { playerPositionName,
																					 playerName,
																					 auctionRegistMgr.lst.Count -1 }) : Manage.Utility.GetString(930393));
		}

		UIUtil.SetText(text_AuctionSubDesc, !abled ? playerState : Manage.Utility.GetString(930394));
	}


	public void OnClickVersusAction()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
		if (null != onClickContents)
			onClickContents(MyClubSubScene.Type.VersusAction, false);
	}

	public void OnClickVersusHighlight()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
		if (null != onClickContents)
			onClickContents(MyClubSubScene.Type.VersusHighlight, false);
	}

	public void OnClickSeason()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
		// Opens season creation when no season exists, and the season lobby otherwise.
		if (null != onClickContents)
			onClickContents(!myClubMgr.season.isCreate ? MyClubSubScene.Type.SeasonCreate : MyClubSubScene.Type.SeasonLobby, false);
	}

	public void OnClickTeamManage()
	{
		if (null != onClickContents)
			onClickContents(MyClubSubScene.Type.TeamManageLineup, false);
	}

	public void OnClickShop()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
		if (null != onOpenShop)
			onOpenShop();
	}

	public void OnClickAuction()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
		if (null != onClickContents)
			onClickContents(MyClubSubScene.Type.AuctionRecruit, false);
	}

	public void OnClickFAPlayer()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
		if (null != onClickContents)
			onClickContents(MyClubSubScene.Type.RecruitFAPlayer, false);
	}

	public void OnClickTrade()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
		if (null != onClickContents)
			onClickContents(MyClubSubScene.Type.RecruitTrade, false);
	}

	public void OnClickEventMode()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
		// Unlike the other handlers, this one does not go through onClickContents.
		AppMove.Action(4000);
	}

	public void OnClickTraining()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
		if (null != onClickContents)
			onClickContents(MyClubSubScene.Type.PromoteTraining, false);
	}

	
	/*---------------------------------------------------------------------------------------*/
	/*!
	* \brief 랭킹 UI
	*/
	[System.Serializable]
	public class RankingUI
	{
		[SerializeField] Lorrotix.UI.UILabel text_RankingNum;
		[SerializeField] Lorrotix.UI.UILabel text_UserName;
		[SerializeField] Lorrotix.UI.UISprite image_Emblem;

		public void Set(int emblemTID, int rankingNum, string userName)
		{
			// The emblem is hidden for a negative tid, which SetVersusButton passes for empty
			// slots. The sprite is still assigned afterwards.
			UIUtil.SetActive(this.image_Emblem, emblemTID >= 0);

			this.image_Emblem.sprite = Manage.Emblem.Utility.GetUserEmblem(emblemTID);
			UIUtil.SetText(this.text_RankingNum, Manage.Utility.GetStringFormat(930274, new object[] { rankingNum }));
			UIUtil.SetText(this.text_UserName, userName);
		}
	}

	/*---------------------------------------------------------------------------------------*/
	/*!
	* \brief 시즌 UI
	*/
	[System.Serializable]
	public class SeasonUI
	{
		[Header("Case - Season Ing")]
		[SerializeField] GameObject group_SeasonIng;
		[SerializeField] Lorrotix.UI.UILabel text_subTitle;
		[SerializeField] Lorrotix.UI.UILabel text_desc;
		[SerializeField] Lorrotix.UI.UISprite image_LevelEmblem;
		[SerializeField] UnityEngine.UI.Slider slider_Progress;

		[Header("Case - Empty")]
		[SerializeField] GameObject group_Empty;
		[SerializeField] Lorrotix.UI.UISprite image_Logo;

		public void Set(
			bool isCreateSeason,
			int seasonLevel,
			int currRound,
			int maxRound,
			int totalWin,
			int totalLose,
			LeagueSeason.SeriesType seriesType)
		{
			string description = MyClub.Utility.GetSeasonStateDescription(currRound, maxRound, totalWin, totalLose, seriesType);

			// The progress slider is shown only for PennantRace series.
			bool isShowProgress = seriesType == LeagueSeason.SeriesType.PennantRace;

			UIUtil.SetActive(this.slider_Progress, isShowProgress);
			UIUtil.SetActive(this.group_SeasonIng, isCreateSeason);
			UIUtil.SetActive(this.group_Empty, !isCreateSeason);

			// The value is the current round over the maximum. For example, round 5 of 20 gives
			// 0.25.
			this.slider_Progress.value = (float)currRound / (float)maxRound;

			{
				SeasonSettingDifficult seasonSetting = SeasonSettingDifficultTBL.GetData(seasonLevel);

				// Subtitle, description and level emblem change only when the difficulty row
				// exists; otherwise they keep their previous values.
				if (seasonSetting != null)
				{
					UIUtil.SetText(this.text_subTitle, seasonSetting.levelName);
					UIUtil.SetText(this.text_desc, description);

					var levelAtlas = Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "SeasonLevelIcon");
					UIUtil.SetImageWithAtlas(this.image_LevelEmblem, levelAtlas, seasonSetting.iconRescName);
				}
			}
		}
	}
}
