using System;
using System.Collections.Generic;

/// <summary>
/// A player card in play: the Player table row it is, where it sits in its team (slot, position,
/// lineup order), its condition and stamina, and the club data and added stats it carries.
/// </summary>
public class PlayerBase
{
	/// <summary>
	/// The layers a stat is made of, numbered like MyClub.PlayerStatus so one bit mask selects
	/// both; Table is the card's own value.
	/// </summary>
	public enum Status
	{
		HeadCoach = MyClub.PlayerStatus.HeadCoach,
		Skill = MyClub.PlayerStatus.Skill,
		Equip = MyClub.PlayerStatus.Equip,
		Training = MyClub.PlayerStatus.Training,
		Attribute = MyClub.PlayerStatus.Attribute,
		Table = MyClub.PlayerStatus.Max,
	}

	/// <summary>
	/// Which club data a card carries (PlayerStatusAdd flags).
	/// </summary>
	public class AddStatus
	{
		private Bit32Flag flags = new Bit32Flag();

		public void Add(PlayerStatusAdd status, bool isActive)
		{
			if (isActive)
				flags.Active((int)status);
			else
				flags.Remove((int)status);
		}

		public bool IsActive(PlayerStatusAdd status)
		{
			return flags.IsActive((int)status);
		}
	}

	private Dictionary<MyClub.PlayerStatus, StatUnit> addStats = new Dictionary<MyClub.PlayerStatus, StatUnit>();

	public PlayerBase(int cardUID, int cardTID)
	{
		this.cardUID = cardUID;
		position = PlayerPosition.Max;
		batterPosition = PlayerPosition.Max;
		pitcherPosition = PlayerPosition.Max;
		batterIndex = -1;
		pitcherIndex = -1;
		playerStatus = new AddStatus();
		SetPlayerData(cardTID);
		MyClubInfoInit();
	}

	#region Card
	public int cardUID { get; private set; }
	public int cardTID { get; private set; }
	public PlayerData playerData { get; private set; }

	public int playerTID { get { return null == playerData ? 0 : playerData.playerTID; } }
	public string name { get { return null == playerData ? string.Empty : playerData.name; } }
	public int year { get { return null == playerData ? 0 : playerData.year; } }
	public int teamTID { get { return null == playerData ? 0 : playerData.teamTID; } }
	public int cardKindTID { get { return null == playerData ? 0 : playerData.cardKindTID; } }
	public int cardClassTID { get { return null == playerData ? 0 : playerData.cardClassTID; } }
	public int overall { get { return null == playerData ? 0 : playerData.overall; } }
	public PlayerPosition mainPosition { get { return null == playerData ? PlayerPosition.Max : (PlayerPosition)playerData.mainposition; } }
	public PlayerPitcherHand pitcherHand { get { return null == playerData ? PlayerPitcherHand.R_Over : playerData.pitcherHand; } }
	public bool isPitcher { get { return mainPosition <= PlayerPosition.CP; } }
	public bool isLeftHand { get { return PlayerPitcherHand.L_Over <= pitcherHand; } }
	public int[] pitchTIDs { get { return null == playerData ? null : playerData.pitchTIDs; } }

	public RealRecord realRecord
	{
		get
		{
			PlayerBaseRecordData data = PlayerBaseRecordTBL.GetData(cardTID);
			return null == data ? null : new RealRecord(cardTID, data.baseRecord);
		}
	}

	/// <summary>
	/// Turns the card into another card of the table (an upgrade); its place in the team stays.
	/// </summary>
	public void SetPlayerData(int cardTID)
	{
		this.cardTID = cardTID;
		playerData = PlayerTBL.GetData(cardTID);
	}

	public bool IsPitcher()
	{
		return isPitcher;
	}

	/// <summary>
	/// Pitchers take the pitcher roles; fielders the positions they have a grade for, and DH.
	/// </summary>
	public bool IsPlayerablePosition(PlayerPosition pos)
	{
		if (pos <= PlayerPosition.CP)
			return isPitcher;
		if (isPitcher)
			return false;
		return PlayerPosition.DH == pos || (null != playerData && playerData.positionGrades.ContainsKey(pos));
	}

	/// <summary>
	/// The defence grade (PlayerDefinePositionGrade TID) at a position, 0 where it cannot play.
	/// </summary>
	public int GetPositionStat(PlayerPosition pos)
	{
		int grade;
		if (null == playerData || !playerData.positionGrades.TryGetValue(pos, out grade))
			return 0;
		return grade;
	}
	#endregion

	#region Team
	public PlayerPosition position { get; private set; }
	public int slotIndex { get; private set; }
	/// <summary>
	/// The RosterType the card sits in.
	/// </summary>
	public int rosterNO { get; set; }
	public bool isLock { get; set; }

	public int batterIndex { get; private set; }
	public PlayerPosition batterPosition { get; private set; }
	public int pitcherIndex { get; private set; }
	public PlayerPosition pitcherPosition { get; private set; }

	public void SetPosition(PlayerPosition position)
	{
		this.position = position;
	}

	public void SetIndex(int slotIndex)
	{
		this.slotIndex = slotIndex;
	}

	public void SetLineup(int batterIndex, PlayerPosition batterPosition, int pitcherIndex, PlayerPosition pitcherPosition)
	{
		this.batterIndex = batterIndex;
		this.batterPosition = batterPosition;
		this.pitcherIndex = pitcherIndex;
		this.pitcherPosition = pitcherPosition;
	}
	#endregion

	#region Condition
	public PlayerCondition condition { get; private set; }
	public ConditionState conditionState { get { return null == condition ? ConditionState.Max : condition.today; } }
	public int fatigue { get; set; }
	public int useStamina { get; set; }
	public LeagueInfo leagueInfo { get; set; }

	public void ApplyCondition(int conditionTID, int addCount, DayOfWeek dayOfWeek)
	{
		condition = new PlayerCondition(conditionTID, addCount, dayOfWeek);
	}
	#endregion

	#region Club
	public MyClubInfo myClubInfo { get; private set; }
	public AddStatus playerStatus { get; private set; }
	public StatUnit myClubTrainingStatus { get { return GetAddStat(MyClub.PlayerStatus.Training); } }
	public StatUnit myClubAttributeStatus { get { return GetAddStat(MyClub.PlayerStatus.Attribute); } }

	/// <summary>
	/// True once the card has club training or skills.
	/// </summary>
	public bool IsValidMyClubInfo { get { return 0 < myClubInfo.training.count || 0 < myClubInfo.training.exp || 0 < myClubInfo.attribute.useCount; } }

	/// <summary>
	/// Starts the card's club data over: no training, no skills, no added stats.
	/// </summary>
	public void MyClubInfoInit()
	{
		myClubInfo = new MyClubInfo(cardTID, cardKindTID);
		addStats.Clear();
	}

	public void MyClubAddStat(MyClub.PlayerStatus status, StatUnit stat)
	{
		StatUnit layer = GetAddStat(status);
		for (int i = 0; i < stat.detailStats.Length; ++i)
			layer.Add((PlayerDetailStat)i, stat.detailStats[i]);
	}

	public void MyClubClearAddStat(MyClub.PlayerStatus status)
	{
		GetAddStat(status).Clear();
	}

	public void MyClubSetSkills(StatUnit stat)
	{
		MyClubClearAddStat(MyClub.PlayerStatus.Skill);
		MyClubAddStat(MyClub.PlayerStatus.Skill, stat);
	}

	StatUnit GetAddStat(MyClub.PlayerStatus status)
	{
		StatUnit stat;
		if (!addStats.TryGetValue(status, out stat))
		{
			stat = StatUnit.Build();
			addStats.Add(status, stat);
		}
		return stat;
	}
	#endregion

	#region Stat
	/// <summary>
	/// A table ability value; the summary stats read the ability they stand for.
	/// </summary>
	public int GetStat(PlayerStat stat)
	{
		if (null == playerData)
			return 0;

		switch (stat)
		{
			case PlayerStat.Power: stat = PlayerStat.B_Power; break;
			case PlayerStat.Contact: stat = PlayerStat.B_Contact; break;
			case PlayerStat.Speed: stat = PlayerStat.B_Speed; break;
			case PlayerStat.Field: stat = PlayerStat.D_Defense; break;
			case PlayerStat.Stuff: stat = PlayerStat.P_BallPower; break;
			case PlayerStat.Control: stat = PlayerStat.P_Control; break;
			case PlayerStat.StealingRes: stat = PlayerStat.P_Mental; break;
			case PlayerStat.Pitch: stat = PlayerStat.P_Move; break;
		}
		return playerData.stats[(int)stat];
	}

	/// <summary>
	/// A detail stat summed over every club layer the card has.
	/// </summary>
	public int GetStat(PlayerDetailStat stat)
	{
		int value = 0;
		foreach (StatUnit layer in addStats.Values)
			value += layer.Get(stat);
		return value;
	}

	/// <summary>
	/// A detail stat summed over the layers whose Status bit is set in the mask.
	/// </summary>
	public int GetStat(PlayerDetailStat stat, Bit32Flag mask)
	{
		int value = 0;
		foreach (KeyValuePair<MyClub.PlayerStatus, StatUnit> layer in addStats)
		{
			if (mask.IsActive((int)layer.Key))
				value += layer.Value.Get(stat);
		}
		return value;
	}
	#endregion
}
