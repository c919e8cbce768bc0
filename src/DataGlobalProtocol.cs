/*
 * Turns server answers into state and screen updates and offers senders for the matching requests.
 * OnRecvMessage dispatches by protocol type; most handlers give the reader to a GProtocol parser,
 * pass its Result to Check, which shows a failure in a message box, and only on success push the
 * data into managers (dashboard, mastery, my club, mail box set info, missions) and redraw the
 * screens involved. Most senders just forward to GProtocol; the two written here lock their
 * request type and show the waiting indicator, and their answers must unlock it.
 */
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
	/// <summary>
	/// Managers are fetched from their singletons on every use, never cached.
	/// </summary>
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }
	private MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
	private PacketCacheManager packetCacheMgr { get { return Singleton<PacketCacheManager>.Inst; } }
	private UserInfo userInfo { get { return Singleton<UserInfo>.Inst; } }
	#endregion

	#region << Recv >>
	public void OnRecvMessage(PROTOCOL_TYPE pType, PacketRead reader)
	{
		// Any type without a case only logs a warning, so a new answer needs its own case here
		// before anything happens.
		switch (pType)
		{
			case PROTOCOL_TYPE.A_ACCOUNT_GAMEINFO: OnRecv_A_ACCOUNT_GAMEINFO(reader); break;
			case PROTOCOL_TYPE.A_ACCOUNT_PLAYBOARD_MASTERY: OnRecv_A_ACCOUNT_PLAYBOARD_MASTERY(reader); break;
			case PROTOCOL_TYPE.A_MASTERY_PAGE_RESET: OnRecv_A_ACCOUNT_MASTERY_PAGE_RESET(reader); break;
			case PROTOCOL_TYPE.A_TODAYMODE_BRIEF_INFO: OnRecv_A_BRIEF_TODAY_INFO(reader); break;
			case PROTOCOL_TYPE.A_SEASON_BRIEF_INFO: OnRecv_A_SEASON_BRIEF_INFO(reader); break;
			// Cases wrapped in a bare Check do nothing beyond showing a failure; whatever the
			// parser does is all the rest.
			case PROTOCOL_TYPE.A_CHAMP_JOIN: Check(GProtocol.OnRecv_A_CHAMP_JOIN(reader)); break;
			case PROTOCOL_TYPE.A_CHAMP_PASSWORD_CHECK: OnRecv_A_CHAMP_PASSWORD_CHECK(reader); break;
			case PROTOCOL_TYPE.A_CHAMP_USER_LINEUP_INFO: OnRecv_A_CHAMP_USER_LINEUP_INFO(reader); break;
			case PROTOCOL_TYPE.A_FRIEND_INFO: OnRecv_A_FRIEND_INFO(reader); break;
			case PROTOCOL_TYPE.A_FRIEND_LIST: Check(GProtocol.OnRecv_A_FRIEND_LIST(reader)); break;
			case PROTOCOL_TYPE.A_FRIEND_SEARCH: OnRecv_Friend(GProtocol.OnRecv_A_FRIEND_SEARCH(reader)); break;
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND: OnRecv_A_FRIEND_REQUEST_SEND(reader); break;
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_CONFIRM: OnRecv_A_FRIEND_REQUEST_RECV_CONFIRM(reader); break;
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_DENY: OnRecv_Friend(GProtocol.OnRecv_A_FRIEND_REQUEST_RECV_DENY(reader)); break;
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND_CANCEL: OnRecv_Friend(GProtocol.OnRecv_A_FRIEND_REQUEST_SEND_CANCEL(reader)); break;
			case PROTOCOL_TYPE.A_FRIEND_REMOVE: OnRecv_A_FRIEND_REMOVE(reader); break;
			case PROTOCOL_TYPE.A_INVENTORY_ITEM_USE: OnRecv_A_INVENTORY_ITEM_USE(reader); break;
			case PROTOCOL_TYPE.A_MAILITEM_LIST: OnRecv_A_MAILITEM_LIST(reader); break;
			case PROTOCOL_TYPE.A_MAILITEM_RECV: OnRecv_A_MAILITEM_RECV(reader); break;
			case PROTOCOL_TYPE.A_MAILITEM_DELETE: OnRecv_A_MAILITEM_DELETE(reader); break;
			case PROTOCOL_TYPE.A_MISSION_DAILY_RECV_REWARD: OnRecv_A_MISSION_DAILY_RECV_REWARD(reader); break;
			case PROTOCOL_TYPE.A_MISSION_DAILY_INFO: OnRecv_A_MISSION_DAILY_INFO(reader); break;
			case PROTOCOL_TYPE.A_MISSION_DAILY_RECV_RESET: OnRecv_A_MISSION_DAILY_RESET(reader); break;
			case PROTOCOL_TYPE.A_MISSION_GROW_REWARD: OnRecv_A_MISSION_GROW_REWARD(reader); break;
			case PROTOCOL_TYPE.E_PROGRESS_MISSION_GROW: OnRecv_E_PROGRESS_MISSION_GROW(reader); break;
			case PROTOCOL_TYPE.A_MISSION_HOF: OnRecv_A_MISSION_HOF(reader); break;
			case PROTOCOL_TYPE.A_MISSION_HOF_MY_INFO: OnRecv_A_MISSION_HOF_MY_INFO(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_CHANGE_SKILLPOINT: OnRecv_A_MYCLUB_CARD_CHANGE_SKILLPOINT(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_CHANGE_TRAINING: OnRecv_A_MYCLUB_CARD_CHANGE_TRAINING(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_EXPUP: OnRecv_A_MYCLUB_CARD_EXPUP(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_TRAINING: OnRecv_A_MYCLUB_CARD_TRAINING(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_SKILL_LEVELUP: OnRecv_A_MYCLUB_CARD_SKILL_LEVELUP(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_UPGRADE: OnRecv_A_MYCLUB_CARD_UPGRADE(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_RECORD_VERSUS: OnRecv_A_MYCLUB_CARD_RECORD_VERSUS(reader); break;
			case PROTOCOL_TYPE.A_SHOP_LIST: OnRecv_A_SHOP_LIST(reader); break;
			case PROTOCOL_TYPE.A_SHOP_BUY: OnRecv_A_SHOP_BUY(reader); break;
			case PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_ANSWER: Check(GProtocol.OnRecv_A_QUICKMATCH_EXERCISE_ANSWER(reader)); break;
			// The discard drops the parser's extra output.
			case PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_INVITE: Check(GProtocol.OnRecv_A_QUICKMATCH_EXERCISE_INVITE(reader, out _)); break;
			case PROTOCOL_TYPE.A_VERSUS_USER_LINEUP: OnRecv_A_VERSUS_USER_LINEUP(reader); break;
			default:
				Debug.LogWarningFormat("[ GLOBAL ] unhandled packet >> {0}", pType.ToString());
				break;
		}
	}

	public void OnRecvMessage(PROTOCOL_TYPE_AX pType, PacketRead reader)
	{
		// Every packet of this family only logs a warning.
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
		// The failure text gets an OK button and no callback; the result is returned so callers
		// can stop on false.
		if (false == result.isOK)
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));

		return result.isOK;
	}

	void OnRecv_ResultOnly(PacketRead reader, PROTOCOL_TYPE request)
	{
		// Unlock and hide run before the check, so a failed answer still frees the request.
		Packet.Unlock(request);
		WaitingUI.Active(false);
		Check(new Result(reader));
	}
	#endregion

	#region Account
	public void OnSend_R_ACCOUNT_GAMEINFO(int accountID)
	{
		// Lock fails while this request is still out, so repeated taps send it only once; the
		// answer handler unlocks it.
		if (false == Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_GAMEINFO))
			return;

		WaitingUI.Active(true);
		PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_GAMEINFO);
		writer.Serialize(accountID);
		writer.SendPacketEx();
	}

	/// <summary>
	/// An account's game info, one's own or another's: the account, its club and its quick match
	/// record (win, lose, draw of each mode); the dashboard shows it.
	/// </summary>
	void OnRecv_A_ACCOUNT_GAMEINFO(PacketRead reader)
	{
		// Unlocking and hiding the indicator come first, so an error answer does not leave the
		// request locked or the indicator showing.
		Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_GAMEINFO);
		WaitingUI.Active(false);
		if (false == Check(new Result(reader)))
			return;

		DashBoardManager dashboardMgr = DataCenter.Inst.dashboardMgr;
		DashBoardManager.Account account = new DashBoardManager.Account();
		// Reads must follow the packet's field order exactly; each read moves the reader on.
		account.accountID = reader.ReadInt32();
		account.accountName = reader.ReadString();
		account.accountExp = reader.ReadInt64();
		account.accountGroupTID = reader.ReadInt32();
		account.emblemTID = reader.ReadInt32();
		account.skinTID = reader.ReadInt32();
		// Any nonzero byte counts as true.
		account.isMyClubCreate = 0 < reader.ReadByte();
		dashboardMgr.account = account;
		dashboardMgr.myClubTeamTID = reader.ReadInt32();

		// The count is a byte, so at most 255 modes; the array is replaced on each answer, e.g. a
		// count of 3 gives records 0 to 2 in packet order.
		byte modeCount = reader.ReadByte();
		dashboardMgr.quickMatchWLD = new QuickMatch.Record[modeCount];
		for (int i = 0; i < modeCount; ++i)
		{
			QuickMatch.Record record = new QuickMatch.Record();
			record.win = reader.ReadInt32();
			record.lose = reader.ReadInt32();
			record.draw = reader.ReadInt32();
			dashboardMgr.quickMatchWLD[i] = record;
		}

		// The dashboard opens only after the manager holds the new data.
		DashBoardUI.Open();
	}

	void OnRecv_A_ACCOUNT_PLAYBOARD_MASTERY(PacketRead reader)
	{
		User.Mastery.InfoCacheData infoCacheData;
		if (false == Check(GProtocol.OnSend_A_ACCOUNT_PLAYBOARD_MASTERY(reader, out infoCacheData)))
			return;

		// On success the parsed mastery info goes to the mastery manager and only the dashboard's
		// mastery part redraws.
		userInfo.masteryMgr.ApplyInfo(infoCacheData);
		DashBoardUI.RefreshMastery();
	}

	public void OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(int masteryPage)
	{
		GProtocol.OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(masteryPage);
	}

	void OnRecv_A_ACCOUNT_MASTERY_PAGE_RESET(PacketRead reader)
	{
		User.Mastery.ResetCacheData resetCacheData;
		if (false == Check(GProtocol.OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(reader, out resetCacheData)))
			return;

		Singleton<UserInfo>.Inst.masteryMgr.ApplyReset(resetCacheData);
		// The cost is taken off locally: e.g. 1000 held and a costValue of 300 leaves 700 before
		// the top bar redraws.
		userInfo.SetMoney(resetCacheData.costType, userInfo.GetMoney(resetCacheData.costType) - resetCacheData.costValue);
		MainTopUI.Refresh();
		DashBoardUI.RefreshMastery();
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
			// Counting runs only for a successful answer.
			packetCacheMgr.Counting();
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
			// The custom room count from the same reply is stored on the season info before the
			// manager keeps it.
			briefSeasonInfo.customCount = customChampRoomCount;
			myClubMgr.briefVersusInfo = briefVersusInfo;
			myClubMgr.briefSeasonInfo = briefSeasonInfo;
			packetCacheMgr.Counting();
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
		// The right password goes on to the box's caller (the lineup setup before joining).
		if (Check(GProtocol.OnRecv_A_CHAMP_PASSWORD_CHECK(reader, out champIndex, out password)))
			ChampionshipCustomRoomPasswordInputBoxUI.Complete(password);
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
		OnRecv_Friend(GProtocol.OnRecv_A_FRIEND_INFO(reader, out popupType));
	}

	/// <summary>
	/// The friend lists changed: the friends box shows them again.
	/// </summary>
	void OnRecv_Friend(Result result)
	{
		// A failed friend answer shows its message and leaves the box as it was.
		if (Check(result))
			FriendBoxUI.Refresh();
	}

	void OnRecv_A_FRIEND_REQUEST_SEND(PacketRead reader)
	{
		FriendBase friend;
		OnRecv_Friend(GProtocol.OnRecv_A_FRIEND_REQUEST_SEND(reader, out friend));
	}

	/// <summary>
	/// The reply takes the request away; the new friend comes with the friend info.
	/// </summary>
	void OnRecv_A_FRIEND_REQUEST_RECV_CONFIRM(PacketRead reader)
	{
		if (Check(GProtocol.OnRecv_A_FRIEND_REQUEST_RECV_CONFIRM(reader)))
			GProtocol.OnSend_R_FRIEND_INFO();
	}

	void OnRecv_A_FRIEND_REMOVE(PacketRead reader)
	{
		FriendBase friend;
		OnRecv_Friend(GProtocol.OnRecv_A_FRIEND_REMOVE(reader, out friend));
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
		// maxMailCount is overwritten, but mails are appended to what the list holds already, so
		// each page requested adds to it.
		setInfo.maxMailCount = mails.maxMailCount;
		foreach (MailData data in mails.mailDatas)
		{
			MailBox.MailData mail = new MailBox.MailData();
			mail.mailUID = data.mailUID;
			mail.mailType = data.mailType;
			mail.remainSec = data.remainSec;
			// A positive cardTID makes a card mail; otherwise it is an item mail with a count.
			if (0 < data.cardTID)
				mail.SetCard(data.itemTID, data.cardTID, data.remainSec);
			else
				mail.SetItem(data.itemTID, data.itemCount, data.remainSec);
			setInfo.lstMail.Add(mail);
		}

		MailInvenBoxUI box = MainUI.GetUI<MailInvenBoxUI>(UI.MailInvenBoxUI);
		// An open box only redraws; a closed or not yet made box is opened with the set info.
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
		// Only mails the server reports as received leave the list; the selection is cleared
		// either way.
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
		// Only mails the server reports as deleted leave the list.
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

		// The mail box and the top bar redraw to show what the item gave.
		MailInvenBoxUI.RefreshBox();
		MainTopUI.Refresh();
	}
	#endregion

	#region Mission
	public void OnSend_R_MISSION_DAILY_INFO()
	{
		GProtocol.OnSend_R_MISSION_DAILY_INFO();
	}

	void OnRecv_A_MISSION_DAILY_INFO(PacketRead reader)
	{
		if (Check(GProtocol.OnRecv_A_MISSION_DAILY_INFO(reader)))
			MissionBoxUI.Refresh();
	}

	public void OnSend_R_MISSION_DAILY_RECV_REWARD(List<int> lst)
	{
		GProtocol.OnSend_R_MISSION_DAILY_RECV_REWARD(lst);
	}

	void OnRecv_A_MISSION_DAILY_RECV_REWARD(PacketRead reader)
	{
		List<DailyMissionRewardTBLData> rewardDataList;
		if (false == Check(GProtocol.OnRecv_A_MISSION_DAILY_RECV_REWARD(reader, out rewardDataList)))
			return;

		// The reply names only what was given: money items go to the account's money, and the
		// missions are asked for again.
		List<string> names = new List<string>();
		foreach (DailyMissionRewardTBLData data in rewardDataList)
		{
			foreach (DailyMissionRewardTBLData.RewardItem item in data.rewardItemList)
			{
				ItemData itemData = ItemTBL.GetData(item.itemTID);
				// Effect types from Gold to ChallengePoint are cast straight to MoneyType, so
				// those enum values must line up; e.g. 500 held plus an item count of 100 gives
				// 600.
				if (null != itemData && ItemEffectType.Gold <= itemData.itemEffectType && itemData.itemEffectType <= ItemEffectType.ChallengePoint)
				{
					MoneyType type = (MoneyType)itemData.itemEffectType;
					userInfo.SetMoney(type, userInfo.GetMoney(type) + item.itemCount);
				}
				// Every item is named in the message, money or not.
				names.Add(Items.Utility.GetItemNameWithCount(item.itemTID, item.itemCount));
			}
		}
		MainTopUI.Refresh();
		// The missions are asked for again before the message opens; the list redraws when that
		// answer arrives.
		GProtocol.OnSend_R_MISSION_DAILY_INFO();
		MessageBoxUI.Open(MsgType.Ok, string.Join("\n", names));
	}

	void OnRecv_A_MISSION_DAILY_RESET(PacketRead reader)
	{
		if (false == Check(GProtocol.OnRecv_A_MISSION_DAILY_RESET(reader)))
			return;

		// The daily missions are reset locally first, then the top bar redraws and the missions
		// are asked for again.
		Singleton<MissionManager>.Inst.dailyMission.OnReset();
		MainTopUI.Refresh();
		GProtocol.OnSend_R_MISSION_DAILY_INFO();
	}

	public void OnSend_R_MISSION_DAILY_RESET()
	{
		GProtocol.OnSend_R_MISSION_DAILY_RESET();
	}

	public void OnSend_R_MISSION_GROW_REWARD(int seasonTID)
	{
		GProtocol.OnSend_R_MISSION_GROW_REWARD(seasonTID);
	}

	/// <summary>
	/// Shows what the growth mission gave; the next mission is the guide's now.
	/// </summary>
	void OnRecv_A_MISSION_GROW_REWARD(PacketRead reader)
	{
		MissionGrowReward reward;
		if (false == Check(GProtocol.OnRecv_A_MISSION_GROW_REWARD(reader, out reward)))
			return;

		MissionGuideUI.Refresh();
		MissionBoxUI.Refresh();
		MainTopUI.Refresh();

		// Looks the rewarded mission up by season and TID; with no such mission or reward row, no
		// message is shown.
		MissionGrowData mission = MissionGrowTBL.GetList(reward.seasonTID).Find(a => a.tID == reward.tID);
		MissionRewardData rewardData = null == mission ? null : MissionRewardTBL.GetData(mission.rewardTID);
		if (null != rewardData)
			MessageBoxUI.Open(MsgType.Ok, Items.Utility.GetItemNameWithCount(rewardData.itemTID, rewardData.itemCount));
	}

	void OnRecv_A_MISSION_HOF(PacketRead reader)
	{
		Hof.PacketData.OtherItemList itemList;
		if (Check(GProtocol.OnRecv_A_MISSION_HOF(reader, out itemList)))
			MissionBoxUI.ApplyHof(itemList);
	}

	void OnRecv_A_MISSION_HOF_MY_INFO(PacketRead reader)
	{
		Hof.PacketData.MyInfoList myInfoList;
		if (Check(GProtocol.OnRecv_A_MISSION_HOF_MY_INFO(reader, out myInfoList)))
			MissionBoxUI.ApplyHofMyInfo(myInfoList);
	}

	/// <summary>
	/// A growth mission moved on (or, at login, where the account stands).
	/// </summary>
	void OnRecv_E_PROGRESS_MISSION_GROW(PacketRead reader)
	{
		int seasonTID, tID;
		bool isReward;
		// No Result is checked here; both mission screens redraw after every such packet.
		GProtocol.OnRecv_E_PROGRESS_MISSION_GROW(reader, out seasonTID, out tID, out isReward);
		MissionGuideUI.Refresh();
		MissionBoxUI.Refresh();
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
		// The parser fills lst by ref; only on success are those UIDs taken out of the roster.
		if (Check(GProtocol.OnRecv_A_MYCLUB_CARD_CHANGE_SKILLPOINT(reader, ref lst, ref reward, ref remain)))
			OnCardsTurnedIn(lst);
	}

	/// <summary>
	/// The cards turned in for points leave the club; the screens listing cards and points redraw.
	/// </summary>
	void OnCardsTurnedIn(List<int> lstUIDs)
	{
		// Each UID is removed one by one; the icon and goods displays redraw once after the loop.
		for (int i = 0; i < lstUIDs.Count; ++i)
			myClubMgr.roster.RemoveCard(lstUIDs[i]);

		RefreshUI.Refresh(RefreshUI.REFRESH_TYPE.INVEN_NEW_ITEM_ICON);
		RefreshUI.Refresh(RefreshUI.REFRESH_TYPE.GOODS);
	}

	public void OnSend_R_MYCLUB_CARD_CHANGE_TRAINING(int type, List<int> lstUIDs)
	{
		GProtocol.OnSend_R_MYCLUB_CARD_CHANGE_TRAINING(type, lstUIDs);
	}

	void OnRecv_A_MYCLUB_CARD_CHANGE_TRAINING(PacketRead reader)
	{
		List<int> lst = new List<int>();
		int getPoint = 0;
		if (Check(GProtocol.OnRecv_A_MYCLUB_CARD_CHANGE_TRAINING(reader, ref lst, ref getPoint)))
			OnCardsTurnedIn(lst);
	}

	void OnRecv_A_MYCLUB_CARD_EXPUP(PacketRead reader)
	{
		if (Check(GProtocol.OnRecv_A_MYCLUB_CARD_EXPUP(reader)))
			OnCardTrained();
	}

	/// <summary>
	/// The training screen redraws the card it shows with its new exp and stats.
	/// </summary>
	void OnCardTrained()
	{
		// The card redraws only while MyClubScene is current with its PromoteTraining sub-scene;
		// the goods display redraws in every case.
		MyClubScene scene = AppScene.scene as MyClubScene;
		MyClubPromoteTrainingScene trainingScene = (null == scene) ? null : scene.sceneMgr.GetCurrentScene<MyClubPromoteTrainingScene>(MyClubSubScene.Type.PromoteTraining);
		if (null != trainingScene)
			trainingScene.Refresh_ExpUp();

		RefreshUI.Refresh(RefreshUI.REFRESH_TYPE.GOODS);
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
		if (Check(GProtocol.OnRecv_A_MYCLUB_CARD_TRAINING(reader, ref trainingRes)))
			OnCardTrained();
	}

	public void OnSend_R_MYCLUB_CARD_SKILL_LEVELUP(int cardUID, int slotIdx)
	{
		GProtocol.OnSend_R_MYCLUB_CARD_SKILL_LEVELUP(cardUID, slotIdx);
	}

	/// <summary>
	/// The card's skill and the club's points changed: the screens showing them redraw.
	/// </summary>
	void OnRecv_A_MYCLUB_CARD_SKILL_LEVELUP(PacketRead reader)
	{
		CardSkillLevelUpResult skillRes;
		if (Check(GProtocol.OnRecv_A_MYCLUB_CARD_SKILL_LEVELUP(reader, out skillRes)))
		{
			// Both redraws happen only on success.
			RefreshUI.Refresh(RefreshUI.REFRESH_TYPE.INVEN_NEW_ITEM_ICON);
			RefreshUI.Refresh(RefreshUI.REFRESH_TYPE.GOODS);
		}
	}

	public void OnSend_R_MYCLUB_CARD_UPGRADE(int cardUID, int type)
	{
		GProtocol.OnSend_R_MYCLUB_CARD_UPGRADE(cardUID, type);
	}

	void OnRecv_A_MYCLUB_CARD_UPGRADE(PacketRead reader)
	{
		int cardUID;
		// Only a failure is shown here; nothing else is done with the upgraded card.
		Check(GProtocol.OnRecv_A_MYCLUB_CARD_UPGRADE(reader, out cardUID));
	}

	void OnRecv_A_MYCLUB_CARD_RECORD_VERSUS(PacketRead reader)
	{
		List<DetailMyClubRecord> lst;
		// On success the versus records go to the player detail box.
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
		// The two extra flags are always false for a purchase made through here.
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
		// The message lists each item given as its name with its count, one per line.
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
		// Same lock and waiting pattern as the game info request: one request out at a time, with
		// the indicator shown.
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
		// Only a failure is shown here.
		Check(GProtocol.OnRecv_A_VERSUS_USER_LINEUP(reader, out userLineupInfo));
	}
	#endregion
}
