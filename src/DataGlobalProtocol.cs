using System.Collections.Generic;
using UnityEngine;

using Net;

/// <summary>
/// Requests any scene can make (menus, mail, missions, card growth, ...) and the answers that no
/// scene protocol takes: GlobalProtocol hands every unclaimed packet here.
/// </summary>
public class DataGlobalProtocol : Singleton<DataGlobalProtocol>
{
	#region << Variables >>
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }
	private MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
	private PacketCacheManager packetCacheMgr { get { return Singleton<PacketCacheManager>.Inst; } }
	#endregion

	#region << Recv >>
	public void OnRecvMessage(PROTOCOL_TYPE pType, PacketRead reader)
	{
		switch (pType)
		{
			case PROTOCOL_TYPE.A_ACCOUNT_GAMEINFO: OnRecv_ResultOnly(reader, PROTOCOL_TYPE.R_ACCOUNT_GAMEINFO); break;
			case PROTOCOL_TYPE.A_MASTERY_PAGE_RESET: OnRecv_A_ACCOUNT_MASTERY_PAGE_RESET(reader); break;
			case PROTOCOL_TYPE.A_TODAYMODE_BRIEF_INFO: OnRecv_A_BRIEF_TODAY_INFO(reader); break;
			case PROTOCOL_TYPE.A_SEASON_BRIEF_INFO: OnRecv_A_SEASON_BRIEF_INFO(reader); break;
			case PROTOCOL_TYPE.A_CHAMP_JOIN: Check(GProtocol.OnRecv_A_CHAMP_JOIN(reader)); break;
			case PROTOCOL_TYPE.A_CHAMP_PASSWORD_CHECK: OnRecv_A_CHAMP_PASSWORD_CHECK(reader); break;
			case PROTOCOL_TYPE.A_CHAMP_USER_LINEUP_INFO: OnRecv_A_CHAMP_USER_LINEUP_INFO(reader); break;
			case PROTOCOL_TYPE.A_FRIEND_INFO: OnRecv_A_FRIEND_INFO(reader); break;
			case PROTOCOL_TYPE.A_INVENTORY_ITEM_USE: OnRecv_A_INVENTORY_ITEM_USE(reader); break;
			case PROTOCOL_TYPE.A_MAILITEM_LIST: OnRecv_A_MAILITEM_LIST(reader); break;
			case PROTOCOL_TYPE.A_MAILITEM_RECV: OnRecv_A_MAILITEM_RECV(reader); break;
			case PROTOCOL_TYPE.A_MAILITEM_DELETE: OnRecv_A_MAILITEM_DELETE(reader); break;
			case PROTOCOL_TYPE.A_MISSION_DAILY_RECV_REWARD: OnRecv_A_MISSION_DAILY_RECV_REWARD(reader); break;
			case PROTOCOL_TYPE.A_MISSION_DAILY_RECV_RESET: Check(GProtocol.OnRecv_A_MISSION_DAILY_RESET(reader)); break;
			case PROTOCOL_TYPE.A_MISSION_GROW_REWARD: OnRecv_A_MISSION_GROW_REWARD(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_CHANGE_SKILLPOINT: OnRecv_A_MYCLUB_CARD_CHANGE_SKILLPOINT(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_CHANGE_TRAINING: OnRecv_A_MYCLUB_CARD_CHANGE_TRAINING(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_EXPUP: Check(GProtocol.OnRecv_A_MYCLUB_CARD_EXPUP(reader)); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_TRAINING: OnRecv_A_MYCLUB_CARD_TRAINING(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_UPGRADE: OnRecv_A_MYCLUB_CARD_UPGRADE(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_RECORD_VERSUS: OnRecv_A_MYCLUB_CARD_RECORD_VERSUS(reader); break;
			case PROTOCOL_TYPE.A_SHOP_LIST: OnRecv_A_SHOP_LIST(reader); break;
			case PROTOCOL_TYPE.A_SHOP_BUY: OnRecv_A_SHOP_BUY(reader); break;
			case PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_ANSWER: Check(GProtocol.OnRecv_A_QUICKMATCH_EXERCISE_ANSWER(reader)); break;
			case PROTOCOL_TYPE.A_VERSUS_USER_LINEUP: OnRecv_A_VERSUS_USER_LINEUP(reader); break;
			default:
				Debug.LogWarningFormat("[ GLOBAL ] unhandled packet >> {0}", pType.ToString());
				break;
		}
	}

	public void OnRecvMessage(PROTOCOL_TYPE_AX pType, PacketRead reader)
	{
		Debug.LogWarningFormat("[ GLOBAL ] unhandled packet >> PROTOCOL_TYPE_AX.{0}", pType.ToString());
	}

	public void OnRecvMessage(PROTOCOL_TYPE_CHX pType, PacketRead reader)
	{
		Debug.LogWarningFormat("[ GLOBAL ] unhandled packet >> PROTOCOL_TYPE_CHX.{0}", pType.ToString());
	}

	/// <summary>
	/// A failed answer is shown to the player.
	/// </summary>
	bool Check(Result result)
	{
		if (false == result.isOK)
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));

		return result.isOK;
	}

	void OnRecv_ResultOnly(PacketRead reader, PROTOCOL_TYPE request)
	{
		Packet.Unlock(request);
		WaitingUI.Active(false);
		Check(new Result(reader));
	}
	#endregion

	#region Account
	public void OnSend_R_ACCOUNT_GAMEINFO(int accountID)
	{
		if (false == Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_GAMEINFO))
			return;

		WaitingUI.Active(true);
		PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_GAMEINFO);
		writer.Serialize(accountID);
		writer.SendPacketEx();
	}

	public void OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(int masteryPage)
	{
		GProtocol.OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(masteryPage);
	}

	void OnRecv_A_ACCOUNT_MASTERY_PAGE_RESET(PacketRead reader)
	{
		User.Mastery.ResetCacheData resetCacheData;
		if (Check(GProtocol.OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(reader, out resetCacheData)))
			Singleton<UserInfo>.Inst.masteryMgr.ApplyReset(resetCacheData);
	}
	#endregion

	#region Main Menu
	public void OnSend_R_BRIEF_TODAY_INFO()
	{
		GProtocol.OnSend_R_BRIEF_TODAY_INFO();
	}

	void OnRecv_A_BRIEF_TODAY_INFO(PacketRead reader)
	{
		Today.TodayBriefInfo briefInfo;
		if (Check(GProtocol.OnRecv_A_BRIEF_TODAY_INFO(reader, out briefInfo)))
		{
			DataCenter.Inst.todayMgr.common.SetBriefInfo(briefInfo);
			packetCacheMgr.SetFlag(PacketCacheManager.Flag.ON_ENTER_MAINMENU);
		}
	}

	public void OnSend_R_SEASON_BRIEF_INFO()
	{
		GProtocol.OnSend_R_SEASON_BRIEF_INFO();
	}

	void OnRecv_A_SEASON_BRIEF_INFO(PacketRead reader)
	{
		MyClubBriefVersusInfo briefVersusInfo;
		MyClubBriefSeasonInfo briefSeasonInfo;
		int customChampRoomCount;
		if (Check(GProtocol.OnRecv_A_SEASON_BRIEF_INFO(reader, out briefVersusInfo, out briefSeasonInfo, out customChampRoomCount)))
		{
			briefSeasonInfo.customCount = customChampRoomCount;
			myClubMgr.briefVersusInfo = briefVersusInfo;
			myClubMgr.briefSeasonInfo = briefSeasonInfo;
			packetCacheMgr.SetFlag(PacketCacheManager.Flag.ON_ENTER_MAINMENU);
		}
	}
	#endregion

	#region Championship
	public void OnSend_R_CHAMP_JOIN(int champIndex, int password, int teamTID, Roster roster)
	{
		GProtocol.OnSend_R_CHAMP_JOIN(champIndex, password, teamTID, roster);
	}

	public void OnSend_R_CHAMP_PASSWORD_CHECK(int champIndex, int password)
	{
		GProtocol.OnSend_R_CHAMP_PASSWORD_CHECK(champIndex, password);
	}

	void OnRecv_A_CHAMP_PASSWORD_CHECK(PacketRead reader)
	{
		int champIndex;
		int password;
		Check(GProtocol.OnRecv_A_CHAMP_PASSWORD_CHECK(reader, out champIndex, out password));
	}

	public void OnSend_R_CHAMP_USER_LINEUP_INFO(int gameIndex)
	{
		GProtocol.OnSend_R_CHAMP_USER_LINEUP_INFO(gameIndex);
	}

	void OnRecv_A_CHAMP_USER_LINEUP_INFO(PacketRead reader)
	{
		Championship.User user;
		Championship.Team teamInfo;
		Check(GProtocol.OnRecv_A_CHAMP_USER_LINEUP_INFO(reader, out user, out teamInfo));
	}
	#endregion

	#region Friend
	public void OnSend_R_FRIEND_INFO()
	{
		GProtocol.OnSend_R_FRIEND_INFO();
	}

	void OnRecv_A_FRIEND_INFO(PacketRead reader)
	{
		int popupType;
		Check(GProtocol.OnRecv_A_FRIEND_INFO(reader, out popupType));
	}
	#endregion

	#region Mail & Inventory
	public void OnSend_R_MAILITEM_LIST(int mailIndex, int mailCount)
	{
		GProtocol.OnSend_R_MAILITEM_LIST(mailIndex, mailCount);
	}

	/// <summary>
	/// Appends the page to the mail box's list and shows the box (or refreshes it when open).
	/// </summary>
	void OnRecv_A_MAILITEM_LIST(PacketRead reader)
	{
		MailListData mails;
		if (false == Check(GProtocol.OnRecv_A_MAILITEM_LIST(reader, out mails)))
			return;

		MailInvenBox.SetInfo setInfo = MailInvenBoxUI.GetSetInfo();
		setInfo.maxMailCount = mails.maxMailCount;
		foreach (MailData data in mails.mailDatas)
		{
			MailBox.MailData mail = new MailBox.MailData();
			mail.mailUID = data.mailUID;
			mail.mailType = data.mailType;
			mail.remainSec = data.remainSec;
			if (0 < data.cardTID)
				mail.SetCard(data.itemTID, data.cardTID, data.remainSec);
			else
				mail.SetItem(data.itemTID, data.itemCount, data.remainSec);
			setInfo.lstMail.Add(mail);
		}

		MailInvenBoxUI box = MainUI.GetUI<MailInvenBoxUI>(UI.MailInvenBoxUI);
		if (null != box && box.isActive)
			MailInvenBoxUI.RefreshBox();
		else
			MailInvenBoxUI.Active(setInfo);
	}

	public void OnSend_R_MAILITEM_RECV(int mailUID)
	{
		GProtocol.OnSend_R_MAILITEM_RECV(mailUID);
	}

	public void OnSend_R_MAILITEM_RECV_ALL(List<int> mailUIDs)
	{
		GProtocol.OnSend_R_MAILITEM_RECV_ALL(mailUIDs);
	}

	void OnRecv_A_MAILITEM_RECV(PacketRead reader)
	{
		MailRecvData mailRecvData;
		if (false == Check(GProtocol.OnRecv_A_MAILITEM_RECV(reader, out mailRecvData)))
			return;

		MailInvenBox.SetInfo setInfo = MailInvenBoxUI.GetSetInfo();
		foreach (int mailUID in mailRecvData.successMails)
			setInfo.RemoveMail(mailUID);
		setInfo.selectedMail.Clear();
		MailInvenBoxUI.RefreshBox();
		MainTopUI.Refresh();
	}

	public void OnSend_R_MAILITEM_DELETE(int mailUID)
	{
		GProtocol.OnSend_R_MAILITEM_DELETE(mailUID);
	}

	void OnRecv_A_MAILITEM_DELETE(PacketRead reader)
	{
		MailDelData delData;
		if (false == Check(GProtocol.OnRecv_A_MAILITEM_DELETE(reader, out delData)))
			return;

		MailInvenBox.SetInfo setInfo = MailInvenBoxUI.GetSetInfo();
		foreach (int mailUID in delData.deletedMails)
			setInfo.RemoveMail(mailUID);
		MailInvenBoxUI.RefreshBox();
	}

	public void OnSend_R_INVENTORY_ITEM_USE(int itemUID, int itemCount)
	{
		GProtocol.OnSend_R_INVENTORY_ITEM_USE(itemUID, itemCount);
	}

	void OnRecv_A_INVENTORY_ITEM_USE(PacketRead reader)
	{
		ItemUseData itemUseData;
		if (false == Check(GProtocol.OnRecv_A_INVENTORY_ITEM_USE(reader, out itemUseData)))
			return;

		MailInvenBoxUI.RefreshBox();
		MainTopUI.Refresh();
	}
	#endregion

	#region Mission
	public void OnSend_R_MISSION_DAILY_RECV_REWARD(List<int> lst)
	{
		GProtocol.OnSend_R_MISSION_DAILY_RECV_REWARD(lst);
	}

	void OnRecv_A_MISSION_DAILY_RECV_REWARD(PacketRead reader)
	{
		List<DailyMissionRewardTBLData> rewardDataList;
		Check(GProtocol.OnRecv_A_MISSION_DAILY_RECV_REWARD(reader, out rewardDataList));
	}

	public void OnSend_R_MISSION_DAILY_RESET()
	{
		GProtocol.OnSend_R_MISSION_DAILY_RESET();
	}

	public void OnSend_R_MISSION_GROW_REWARD(int seasonTID)
	{
		GProtocol.OnSend_R_MISSION_GROW_REWARD(seasonTID);
	}

	void OnRecv_A_MISSION_GROW_REWARD(PacketRead reader)
	{
		MissionGrowReward reward;
		Check(GProtocol.OnRecv_A_MISSION_GROW_REWARD(reader, out reward));
	}
	#endregion

	#region MyClub Card
	public void OnSend_R_MYCLUB_CARD_CHANGE_SKILLPOINT(List<int> lstUIDs)
	{
		GProtocol.OnSend_R_MYCLUB_CARD_CHANGE_SKILLPOINT(lstUIDs);
	}

	void OnRecv_A_MYCLUB_CARD_CHANGE_SKILLPOINT(PacketRead reader)
	{
		List<int> lst = new List<int>();
		int reward = 0;
		int remain = 0;
		Check(GProtocol.OnRecv_A_MYCLUB_CARD_CHANGE_SKILLPOINT(reader, ref lst, ref reward, ref remain));
	}

	public void OnSend_R_MYCLUB_CARD_CHANGE_TRAINING(int type, List<int> lstUIDs)
	{
		GProtocol.OnSend_R_MYCLUB_CARD_CHANGE_TRAINING(type, lstUIDs);
	}

	void OnRecv_A_MYCLUB_CARD_CHANGE_TRAINING(PacketRead reader)
	{
		List<int> lst = new List<int>();
		int getPoint = 0;
		Check(GProtocol.OnRecv_A_MYCLUB_CARD_CHANGE_TRAINING(reader, ref lst, ref getPoint));
	}

	public void OnSend_R_MYCLUB_CARD_EXPUP(int cardUID)
	{
		GProtocol.OnSend_R_MYCLUB_CARD_EXPUP(cardUID);
	}

	public void OnSend_R_MYCLUB_CARD_TRAINING(int cardUID, int type, byte stat, byte detailStat)
	{
		GProtocol.OnSend_R_MYCLUB_CARD_TRAINING(cardUID, type, stat, detailStat);
	}

	void OnRecv_A_MYCLUB_CARD_TRAINING(PacketRead reader)
	{
		CardTrainingResult trainingRes = new CardTrainingResult();
		Check(GProtocol.OnRecv_A_MYCLUB_CARD_TRAINING(reader, ref trainingRes));
	}

	public void OnSend_R_MYCLUB_CARD_UPGRADE(int cardUID, int type)
	{
		GProtocol.OnSend_R_MYCLUB_CARD_UPGRADE(cardUID, type);
	}

	void OnRecv_A_MYCLUB_CARD_UPGRADE(PacketRead reader)
	{
		int cardUID;
		Check(GProtocol.OnRecv_A_MYCLUB_CARD_UPGRADE(reader, out cardUID));
	}

	void OnRecv_A_MYCLUB_CARD_RECORD_VERSUS(PacketRead reader)
	{
		List<DetailMyClubRecord> lst;
		if (Check(GProtocol.OnRecv_A_MYCLUB_CARD_RECORD_VERSUS(reader, out lst)))
			PlayerDetailBoxUI.ApplyMyClubRecord(lst);
	}
	#endregion

	#region Shop
	public void OnSend_R_SHOP_LIST(byte shopKind)
	{
		GProtocol.OnSend_R_SHOP_LIST(shopKind);
	}

	void OnRecv_A_SHOP_LIST(PacketRead reader)
	{
		if (Check(GProtocol.OnRecv_A_SHOP_LIST(reader)))
			ShopBoxUI.RefreshPage();
	}

	public void OnSend_R_SHOP_BUY(int shopUID, byte slotIndex)
	{
		GProtocol.OnSend_R_SHOP_BUY(shopUID, slotIndex, false, false);
	}

	/// <summary>
	/// Shows what the purchase gave; the reply already set the money.
	/// </summary>
	void OnRecv_A_SHOP_BUY(PacketRead reader)
	{
		ShopBuyList buyList;
		if (false == Check(GProtocol.OnRecv_A_SHOP_BUY(reader, out buyList)))
			return;

		MainTopUI.Refresh();
		MessageBoxUI.Open(MsgType.Ok, string.Join("\n", buyList.getItems.ConvertAll(a => Items.Utility.GetItemNameWithCount(a.itemTID, a.itemCount))));
	}
	#endregion

	#region Quick Match / Versus
	/// <summary>
	/// Answer to a practice-match invitation, from the quick-match queue (matchQType 0, no play
	/// setting).
	/// </summary>
	public void OnSend_R_QUICKMATCH_EXERCISE_ANSWER(byte isAgree, byte denyType)
	{
		GProtocol.OnSend_R_QUICKMATCH_EXERCISE_ANSWER(isAgree, denyType, 0, 0);
	}

	public void OnSend_R_VERSUS_USER_LINEUP(int accountID)
	{
		if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_USER_LINEUP))
			return;

		WaitingUI.Active(true);
		PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_USER_LINEUP);
		writer.Serialize(accountID);
		writer.SendPacketEx();
	}

	void OnRecv_A_VERSUS_USER_LINEUP(PacketRead reader)
	{
		UserLineupInfo userLineupInfo;
		Check(GProtocol.OnRecv_A_VERSUS_USER_LINEUP(reader, out userLineupInfo));
	}
	#endregion
}
