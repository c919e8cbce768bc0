using System;
using Net;
using UnityEngine;

/// <summary>
/// Today mode's requests and the answers to them: the day's state, the live match predictions
/// and the daily one-pick (its players, the user's picks and the weekly ranking).
/// </summary>
public class TodayModeSceneProtocol : IProtocol
{
	private TodayModeScene scene { get; set; }
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }
	private DataCenter.TodayModeManager todayMgr { get { return DataCenter.Inst.todayMgr; } }

	public bool Initialize(IScene obj)
	{
		scene = obj as TodayModeScene;
		if (null == scene)
		{
			Debug.LogError("[PROTOCOL] TodayMode scene object failed!");
			return false;
		}

		netMgr.RegistRecvCallback(OnRecvMessage);
		netMgr.RegistRecvCallback(OnRecvMessageAX);

		GProtocol.OnSend_R_TODAYMODE_TIME_STATUS();
		return true;
	}

	public void Destroy()
	{
		scene = null;

		netMgr.RegistRecvCallback(new NetworkCallBack.OnRecvMessage(GlobalProtocol.OnRecvMessage));
		netMgr.RegistRecvCallback(new NetworkCallBack.OnRecvMessageAx(GlobalProtocol.OnRecvMessageAx));
	}

	public void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		switch (type)
		{
			case PROTOCOL_TYPE.A_TODAYMODE_TIME_STATUS:			OnRecv_A_TODAYMODE_TIME_STATUS(reader); break;
			case PROTOCOL_TYPE.A_LIVE_PREDICT_MAIN:				OnRecv_A_LIVE_PREDICT_MAIN(reader); break;
			case PROTOCOL_TYPE.A_LIVE_PREDICT_TEAM_CHOICE:		OnRecv_A_LIVE_PREDICT_TEAM_CHOICE(reader); break;
			case PROTOCOL_TYPE.A_LIVE_PREDICT_TEAM_DETAIL_INFO:	OnRecv_A_LIVE_PREDICT_TEAM_DETAIL_INFO(reader); break;
			case PROTOCOL_TYPE.E_LIVE_PREDICT_HIT_RESULT:		OnRecv_E_LIVE_PREDICT_HIT_RESULT(reader); break;
			case PROTOCOL_TYPE.A_DAILY_ONE_PICK_MAIN:			OnRecv_A_DAILY_ONE_PICK_MAIN(reader); break;
			case PROTOCOL_TYPE.A_DAILY_ONE_PICK_PLAYER_LIST:	OnRecv_A_DAILY_ONE_PICK_PLAYER_LIST(reader); break;
			case PROTOCOL_TYPE.A_DAILY_ONE_PICK_PLAYER_CHOICE:	OnRecv_A_DAILY_ONE_PICK_PLAYER_CHOICE(reader); break;
			case PROTOCOL_TYPE.A_DAILY_ONE_PICK_WEEKLY_RANKING:	OnRecv_A_DAILY_ONE_PICK_WEEKLY_RANKING(reader); break;
			default:											GlobalProtocol.OnRecvMessage(type, reader); break;
		}
	}

	public void OnRecvMessageAX(PROTOCOL_TYPE_AX type, PacketRead reader)
	{
		GlobalProtocol.OnRecvMessageAx(type, reader);
	}

	void OnError(Result result)
	{
		MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085), null, null, null);
	}

	/// <summary>
	/// The request locked, the waiting overlay shown and its packet begun; null while the same
	/// request still waits for its answer.
	/// </summary>
	PacketWriter Begin(PROTOCOL_TYPE type)
	{
		if (!Packet.Lock(type))
			return null;

		WaitingUI.Active(true);
		return netMgr.PacketEx(type, PACKET_ENCRYPT_TYPE.pET_NONE);
	}

	static Result Send(PacketWriter writer)
	{
		if (null == writer)
			return Result.Locked;
		return (writer.SendPacketEx() == false) ? (Result.Failed) : (Result.OK);
	}

	/// <summary>
	/// The answer to a request: the request unlocked and the overlay hidden; false, with the error
	/// box shown, when it failed.
	/// </summary>
	bool Answered(PROTOCOL_TYPE request, PacketRead reader)
	{
		Packet.Unlock(request);
		WaitingUI.Active(false);
		Result result = new Result(reader);
		if (false == result.isOK)
			OnError(result);
		return result.isOK;
	}

	void AdjustCurrent()
	{
		if (null != scene && null != scene.sceneMgr.currentObject)
			scene.sceneMgr.currentObject.Adjust();
	}

	void OnRecv_A_TODAYMODE_TIME_STATUS(PacketRead reader)
	{
		Result result = GProtocol.OnRecv_A_TODAYMODE_TIME_STATUS(reader);
		if (result.isOK)
			AdjustCurrent();
	}

	#region Live Predict
	public Result OnSend_R_LIVE_PREDICT_MAIN()
	{
		return GProtocol.OnSend_R_LIVE_PREDICT_MAIN();
	}

	void OnRecv_A_LIVE_PREDICT_MAIN(PacketRead reader)
	{
		Result result = GProtocol.OnRecv_A_LIVE_PREDICT_MAIN(reader);
		if (false == result.isOK)
		{
			OnError(result);
			return;
		}

		TodayModeMatchPredictScene predictScene = (null != scene) ? scene.sceneMgr.currentObject as TodayModeMatchPredictScene : null;
		if (null != predictScene)
			predictScene.Apply();
	}

	public Result OnSend_R_LIVE_PREDICT_TEAM_CHOICE(ref System.Collections.Generic.List<Today.LiveMatchPredictData> lst)
	{
		return GProtocol.OnSend_R_LIVE_PREDICT_TEAM_CHOICE(ref lst);
	}

	void OnRecv_A_LIVE_PREDICT_TEAM_CHOICE(PacketRead reader)
	{
		Result result = GProtocol.OnRecv_A_LIVE_PREDICT_TEAM_CHOICE(reader);
		if (false == result.isOK)
		{
			OnError(result);
			return;
		}

		TodayModeMatchPredictScene predictScene = (null != scene) ? scene.sceneMgr.currentObject as TodayModeMatchPredictScene : null;
		if (null != predictScene)
			predictScene.Apply();
	}

	public Result OnSend_R_LIVE_PREDICT_TEAM_DETAIL_INFO(DateTime matchDate, int matchNumber)
	{
		return GProtocol.OnSend_R_LIVE_PREDICT_TEAM_DETAIL_INFO(matchDate, matchNumber);
	}

	void OnRecv_A_LIVE_PREDICT_TEAM_DETAIL_INFO(PacketRead reader)
	{
		int matchNumber;
		Result result = GProtocol.OnRecv_A_LIVE_PREDICT_TEAM_DETAIL_INFO(reader, out matchNumber);
		if (false == result.isOK)
		{
			OnError(result);
			return;
		}

		TodayModeMatchPredictScene predictScene = (null != scene) ? scene.sceneMgr.currentObject as TodayModeMatchPredictScene : null;
		if (null != predictScene)
			TodayMatchPredictDetailUI.Open(matchNumber, predictScene.OnPlay, predictScene.OnSimulation);
	}

	void OnRecv_E_LIVE_PREDICT_HIT_RESULT(PacketRead reader)
	{
		Today.TodayMatchPredictResult predictResult;
		GProtocol.OnRecv_E_LIVE_PREDICT_HIT_RESULT(reader, out predictResult);
		TodayMatchPredictResultPopupUI.Open(predictResult);
	}
	#endregion

	#region Daily One Pick
	/// <summary>
	/// The user's one-pick status: points, pick count and his picks of the week.
	/// </summary>
	public Result OnSend_R_DAILY_ONE_PICK_MAIN()
	{
		return Send(Begin(PROTOCOL_TYPE.R_DAILY_ONE_PICK_MAIN));
	}

	/// <summary>
	/// Body: current points, last week's points, total picks (Int32 each), then a byte count of
	/// picks, each: date (OLE double), rest day (byte), card TID, points, pick count (Int32 each).
	/// </summary>
	void OnRecv_A_DAILY_ONE_PICK_MAIN(PacketRead reader)
	{
		if (!Answered(PROTOCOL_TYPE.R_DAILY_ONE_PICK_MAIN, reader))
			return;

		Today.PickData pickData = todayMgr.pickData;
		pickData.SetPoint(reader.ReadInt32());
		pickData.SetLastWeekPoint(reader.ReadInt32());
		pickData.SetTotalPickCount(reader.ReadInt32());

		todayMgr.common.ResetChoiceList();
		int count = reader.ReadByte();
		for (int i = 0; i < count; ++i)
		{
			DateTime date = DateTime.FromOADate(reader.ReadDouble());
			bool isRest = 0 != reader.ReadByte();
			Today.PickPlayerData player = ReadPickPlayer(reader, date, isRest);

			todayMgr.common.AddChoiceList(date, isRest, player);
			if (todayMgr.state.IsToday(date))
				todayMgr.common.SetTodayChoice(date, isRest, player);
		}

		todayMgr.pick.SetLoadChoiceList(true);
		OnPickLoaded();
	}

	static Today.PickPlayerData ReadPickPlayer(PacketRead reader, DateTime date, bool isRest)
	{
		Today.PickPlayerData player = new Today.PickPlayerData();
		player.cardTID = reader.ReadInt32();
		player.point = reader.ReadInt32();
		player.pickCount = reader.ReadInt32();
		player.pickDate = date;
		player.isRestDay = isRest;
		return player;
	}

	/// <summary>
	/// The players of the last day the user can pick from.
	/// </summary>
	public Result OnSend_R_DAILY_ONE_PICK_PLAYER_LIST()
	{
		return Send(Begin(PROTOCOL_TYPE.R_DAILY_ONE_PICK_PLAYER_LIST));
	}

	/// <summary>
	/// Body: Int16 count of players, each: card TID, points, pick count (Int32 each).
	/// </summary>
	void OnRecv_A_DAILY_ONE_PICK_PLAYER_LIST(PacketRead reader)
	{
		if (!Answered(PROTOCOL_TYPE.R_DAILY_ONE_PICK_PLAYER_LIST, reader))
			return;

		DateTime serverTime = todayMgr.state.serverTime;
		int count = reader.ReadInt16();
		for (int i = 0; i < count; ++i)
			todayMgr.common.Add(ReadPickPlayer(reader, serverTime, false));
		todayMgr.common.SetRecommandList();

		todayMgr.pick.SetLoadLastDayPlayer(true);
		OnPickLoaded();
	}

	void OnPickLoaded()
	{
		Today1PickLobbyScene lobby = (null != scene) ? scene.sceneMgr.currentObject as Today1PickLobbyScene : null;
		if (null == lobby || null == lobby.subSceneUI)
			return;

		bool isComplete = todayMgr.pick.IsLoaded();
		if (isComplete)
			lobby.subSceneUI.Apply();
		lobby.subSceneUI.SetComplete(isComplete);
	}

	/// <summary>
	/// The user picks the player for today.
	/// </summary>
	public Result OnSend_R_DAILY_ONE_PICK_PLAYER_CHOICE(int playerTID)
	{
		PacketWriter writer = Begin(PROTOCOL_TYPE.R_DAILY_ONE_PICK_PLAYER_CHOICE);
		if (null != writer)
			writer.Serialize(playerTID);
		return Send(writer);
	}

	/// <summary>
	/// Body: the picked card TID (Int32) and the day of the pick (OLE double). The pick closes the
	/// player choice and shows on today's cell.
	/// </summary>
	void OnRecv_A_DAILY_ONE_PICK_PLAYER_CHOICE(PacketRead reader)
	{
		if (!Answered(PROTOCOL_TYPE.R_DAILY_ONE_PICK_PLAYER_CHOICE, reader))
			return;

		int cardTID = reader.ReadInt32();
		DateTime date = DateTime.FromOADate(reader.ReadDouble());

		Today.PickPlayerData player = todayMgr.common.GetPlayer(cardTID);
		if (null == player)
		{
			player = new Today.PickPlayerData();
			player.cardTID = cardTID;
		}
		player.pickDate = date;
		player.isTodayPick = true;
		todayMgr.common.SetTodayChoice(date, false, player);

		Today1PickPlayerSelectUI.Close();
		OnPickLoaded();
	}

	/// <summary>
	/// The one-pick ranking of the week.
	/// </summary>
	public Result OnSend_R_DAILY_ONE_PICK_WEEKLY_RANKING()
	{
		return Send(Begin(PROTOCOL_TYPE.R_DAILY_ONE_PICK_WEEKLY_RANKING));
	}

	/// <summary>
	/// Body: the user's own entry, then a byte count of ranked entries; an entry is user ID, name
	/// (string), points, rank, emblem TID.
	/// </summary>
	void OnRecv_A_DAILY_ONE_PICK_WEEKLY_RANKING(PacketRead reader)
	{
		if (!Answered(PROTOCOL_TYPE.R_DAILY_ONE_PICK_WEEKLY_RANKING, reader))
			return;

		Today.PickRankInfo rankInfo = todayMgr.pickRank;
		rankInfo.Clear();
		rankInfo.SetMyData(ReadRank(reader));
		int count = reader.ReadByte();
		for (int i = 0; i < count; ++i)
			rankInfo.Add(ReadRank(reader));
		rankInfo.Sort();

		Today1PickLobbyScene lobby = (null != scene) ? scene.sceneMgr.currentObject as Today1PickLobbyScene : null;
		if (null != lobby && null != lobby.onOpenRankUI)
			lobby.onOpenRankUI();
	}

	static Today.PickRankData ReadRank(PacketRead reader)
	{
		Today.PickRankData rank = new Today.PickRankData();
		rank.userID = reader.ReadInt32();
		rank.userName = reader.ReadString();
		rank.userPoint = reader.ReadInt32();
		rank.userRank = reader.ReadInt32();
		rank.userEmblem = reader.ReadInt32();
		return rank;
	}
	#endregion
}
