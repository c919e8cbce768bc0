/// <summary>
/// The room hooks of the championship root: the reward and lineup popups and the lineup swaps.
/// </summary>
public partial class ChampionshipScene
{
	private ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

	/// <summary>
	/// The prize pool is every entrant's fee; the winner and the runner-up share it by the room's rates.
	/// </summary>
	public void OnDetailReward()
	{
		Championship.RoomInfo roomInfo = champMgr.roomInfo;

		var setInfo = new ChampionshipCustomRewardDetailBoxUI.SetInfo();
		setInfo.totalGold = roomInfo.joinFee * roomInfo.memberCount;
		setInfo.winnerRate = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RewardWinnerRate);
		setInfo.semiRate = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RewardSecondRate);

		ChampionshipCustomRewardDetailBoxUI.Open(setInfo);
	}

	/// <summary>
	/// Shows the player's own lineup in the room.
	/// </summary>
	public void OnLineupPopup()
	{
		sceneProtocol.OnSend_R_CHAMP_USER_LINEUP_INFO(Singleton<UserInfo>.Inst.accountID);
	}

	/// <summary>
	/// Two cards change places; the server keeps the room's lineup.
	/// </summary>
	public void OnSwapPlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		PlayerBase srcPlayer = roster.FindCard(srcUID);
		PlayerBase dstPlayer = roster.FindCard(dstUID);
		if (null == srcPlayer || null == dstPlayer)
			return;

		sceneProtocol.OnSend_R_CHAMP_LINEUP_SWAP(srcPlayer, dstPlayer);
	}

	/// <summary>
	/// Two lineup cards change positions.
	/// </summary>
	public void OnSwapPosition(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		PlayerBase srcPlayer = roster.FindCard(srcUID);
		PlayerBase dstPlayer = roster.FindCard(dstUID);
		if (null == srcPlayer || null == dstPlayer)
			return;

		sceneProtocol.OnSend_R_CHAMP_LINEUP_POSITION_SWAP(srcPlayer, dstPlayer);
	}

	/// <summary>
	/// A reloaded lineup of the player's team is sent to the room.
	/// </summary>
	public void OnReloadRoster(int teamTID, Roster roster)
	{
		sceneProtocol.OnSend_R_CHAMP_LINEUP_UPDATE(teamTID, roster);
	}
}
