/*
 * Holds the client-side state of the player's club as a singleton: the roster, team options and
 * staff, the creation and load state, and one object per content (auction, trade, scout, season,
 * versus, placement match). The constructor builds every one of those sub-objects, so they are
 * never null afterwards. The setters and the Apply and Clear methods keep derived parts in step,
 * such as the trainer exp on every card. ResetBuffs takes equipment and head-coach stats off the
 * main roster, and ReSettingBuffs puts them on the main roster as it currently stands.
 */
using System.Collections.Generic;
using MyClub;

/// <summary>
/// 내구단 매니저: the club's roster, team, staff and equipment, and the managers of each MyClub
/// content (auction, trade, scout, season, versus).
/// </summary>
public class MyClubManager : Singleton<MyClubManager>
{
	public MyClubManager()
	{
		roster = new Roster();
		teamOption = new TeamOption();
		teamStaff = new TeamStaff();

		auction = new RecruitAuction();
		auctionMgr = new AuctionManager();
		tradeData = new RecruitTradeData();
		faData = new ScoutData();

		season = new Season();
		versus = new Versus();
		placementMatch = new PlacementMatchGame();
		placementMatchRec = new PlacementMatch();
		mainMenuInfo = new MainMenuInfo();
	}

	public Roster roster { get; private set; }
	public int teamGroupTID { get; private set; }
	/// <summary>
	/// Derived from teamGroupTID on each read, so it follows SetTeamGroupTID.
	/// </summary>
	public int teamTID { get { return Manage.Utility.GetTeamTIDFromTeamGroupTID(teamGroupTID); } }
	/// <summary>
	/// The main roster's average overall, rounded down; 0 without players.
	/// </summary>
	public int mainRosterOverall
	{
		get
		{
			// Example: overalls of 70, 71 and 73 total 214, and 214 / 3 gives 71 by integer
			// division.
			List<PlayerBase> players = roster.GetMainRosterPlayers();
			if (null == players || 0 >= players.Count)
				return 0;

			int total = 0;
			for (int i = 0; i < players.Count; ++i)
				total += players[i].overall;
			return total / players.Count;
		}
	}

	public TeamOption teamOption { get; private set; }
	public TeamStaff teamStaff { get; private set; }

	public CreateState createState { get; private set; }
	public LoadState loadState { get; private set; }
	/// <summary>
	/// The login load tells whether the club exists; creating it here counts as made before.
	/// </summary>
	public bool isCreate
	{
		get { return CreateState.NotCreate != createState; }
		// Setting true turns NotCreate into WasCreated and keeps any other state; setting false
		// always gives NotCreate.
		set { createState = value ? (CreateState.NotCreate == createState ? CreateState.WasCreated : createState) : CreateState.NotCreate; }
	}

	public RecruitAuction auction { get; private set; }
	public AuctionManager auctionMgr { get; private set; }
	public RecruitTradeData tradeData { get; private set; }
	public ScoutData faData { get; private set; }

	public Season season { get; private set; }
	public Versus versus { get; private set; }
	public PlacementMatchGame placementMatch { get; private set; }
	public PlacementMatch placementMatchRec { get; private set; }

	public MainMenuInfo mainMenuInfo { get; private set; }
	public Net.MyClubBriefSeasonInfo briefSeasonInfo { get; set; }
	public Net.MyClubBriefVersusInfo briefVersusInfo { get; set; }

	/// <summary>
	/// This and the two top ranks below are null until their Set methods run, because the
	/// constructor does not create them.
	/// </summary>
	public List<VersusMatchTeam> actionVersusMatchTeams { get; private set; }
	public VersusTopRank versusPitcherWinTopRank { get; private set; }
	public VersusTopRank versusHomerunTopRank { get; private set; }

	/// <summary>
	/// promoteSelRosterType follows promoteSelPlayer, and both change only through
	/// SetPromotePlayer.
	/// </summary>
	public PlayerBase promoteSelPlayer { get; private set; }
	public RosterType promoteSelRosterType { get; private set; }

	/// <summary>
	/// Each buff needs its staff slot to be valid and its timer to be unexpired; see IsBuff.
	/// </summary>
	public bool isFarmBuff { get { return IsBuff(teamStaff.farm); } }
	public bool isTrainingBuff { get { return IsBuff(teamStaff.scouter); } }
	public bool isTrainerBuff { get { return IsBuff(teamStaff.trainer); } }
	/// <summary>
	/// The extra training exp a hired trainer gives, as a fraction.
	/// </summary>
	public float trainingPointRate { get { return isTrainerBuff ? teamStaff.trainer.rate : 0f; } }

	public void SetCreate(CreateState state)
	{
		createState = state;
	}

	/// <summary>
	/// Any load state other than MyClubInfo moves a NotCreate club to WasCreated, while MyClubInfo
	/// itself leaves createState unchanged.
	/// </summary>
	public void SetLoadState(LoadState state)
	{
		loadState = state;

		// The club exists once its info loaded.
		if (LoadState.MyClubInfo != state && CreateState.NotCreate == createState)
			createState = CreateState.WasCreated;
	}

	public void SetTeamGroupTID(int teamGroupTID)
	{
		this.teamGroupTID = teamGroupTID;
	}

	public void SetPromotePlayer(PlayerBase pBase)
	{
		promoteSelPlayer = pBase;
		// A null player sets the type to None; otherwise the type is Lineup when the main roster
		// holds the player and Inven in every other case.
		if (null == pBase)
			promoteSelRosterType = RosterType.None;
		else
			promoteSelRosterType = roster.GetMainRosterPlayers().Contains(pBase) ? RosterType.Lineup : RosterType.Inven;
	}

	#region Staff
	public void ApplyTeamHeadCoach(int tID, int applied)
	{
		teamOption.headCoach.ApplyCoach(tID, applied);
	}

	public void ClearTeamHeadCoach()
	{
		teamOption.headCoach.Reset();
	}

	public void ApplyStaff(MyClubStaffConstData.Type type, int tID, int applied)
	{
		// A staff type that has no info is ignored.
		TeamStaffInfo info = teamStaff.Get(type);
		if (null == info)
			return;

		// Only a trainer pushes its rate to every card; other staff just store tID and applied.
		info.Set(tID, applied);

		// A trainer lifts the training exp of every card.
		if (MyClubStaffConstData.Type.Trainer == type)
			ApplyTrainerExpUp(info.rate);
	}

	public void ClearStorageCoach()
	{
		// Only the farm slot is cleared and no card is touched, unlike in ClearTrainerCoach.
		teamStaff.farm.Clear();
	}

	public void ClearTrainerCoach()
	{
		teamStaff.trainer.Clear();
		// A rate of 0 takes the trainer's extra exp back off every card.
		ApplyTrainerExpUp(0);
	}

	private void ApplyTrainerExpUp(double rate)
	{
		// Goes over the whole roster, not just the main roster, and skips cards without
		// myClubInfo.
		foreach (PlayerBase pBase in roster.GetPlayers())
		{
			if (null != pBase.myClubInfo)
				pBase.myClubInfo.SetStaffExpUp(rate);
		}
	}

	private static bool IsBuff(TeamStaffInfo info)
	{
		// Example: a valid trainer whose remainTimer has expired gives false.
		return info.isVaild && false == info.remainTimer.isExpire;
	}
	#endregion

	#region Equip & Buff
	public void TeamOnEquip(EquipType type, int uID)
	{
		// A type with no slot gives null and the call does nothing; TeamUnEquip behaves the same
		// way.
		ITeamEquipment equip = teamOption.equip.Get(type);
		if (null != equip)
			equip.SetItem(uID);
	}

	public void TeamUnEquip(EquipType type)
	{
		ITeamEquipment equip = teamOption.equip.Get(type);
		if (null != equip)
			equip.Clear();
	}

	/// <summary>
	/// Takes the head coach and equipment stats off the main roster.
	/// </summary>
	public void ResetBuffs()
	{
		// Head-coach stats are cleared through the coach, and then each player's whole Equip stat
		// is cleared.
		List<PlayerBase> players = roster.GetMainRosterPlayers();
		if (null == players)
			return;

		teamOption.headCoach.ClearBuff(players);
		for (int i = 0; i < players.Count; ++i)
			players[i].MyClubClearAddStat(PlayerStatus.Equip);
	}

	/// <summary>
	/// Puts the head coach and equipment stats on the main roster as it is now.
	/// </summary>
	public void ReSettingBuffs()
	{
		List<PlayerBase> players = roster.GetMainRosterPlayers();
		if (null == players)
			return;

		// Only the uniform and patch slots give stats here, each applied to every main-roster
		// player.
		ApplyEquipBuff(teamOption.equip.uniform, players);
		ApplyEquipBuff(teamOption.equip.patch, players);
		teamOption.headCoach.ApplyBuff(players);
	}

	private static void ApplyEquipBuff(TeamEquipment equip, List<PlayerBase> players)
	{
		// An invalid slot, an itemEffTID of 0 or below, or an effect TID with no table row adds
		// nothing.
		if (false == equip.isVaild || 0 >= equip.itemBase.itemEffTID)
			return;

		MyClubUniformPatchEffectData effect = MyClubUniformPatchEffectTBL.GetData(equip.itemBase.itemEffTID);
		if (null == effect)
			return;

		for (int i = 0; i < players.Count; ++i)
			MyClub.Utility.AdjustEquip(players[i], effect);
	}
	#endregion

	#region Scout
	public void SetFAExpireTimer(int expireTime)
	{
		faData.SetExpireTimer(expireTime);
	}

	public void OnOpenFASlot(int slotNo, int expireTime, MoneyType moneyType, long cost, bool isBuy)
	{
		// The slot is built from the raw values and passed to faData.OpenSlot.
		faData.OpenSlot(new ScoutSlot(slotNo, expireTime, moneyType, cost, isBuy));
	}
	#endregion

	#region Versus
	public void SetActionVersusMatchTeamList(List<VersusMatchTeam> lst)
	{
		// Stores the reference it is given, so later changes to the caller's list show up here.
		actionVersusMatchTeams = lst;
	}

	public void SetVersusPitcherWinTopRank(VersusTopRank topRank)
	{
		versusPitcherWinTopRank = topRank;
	}

	public void SetVersusHomerunTopRank(VersusTopRank topRank)
	{
		versusHomerunTopRank = topRank;
	}
	#endregion
}
