/*
 * Handles network answers while the match scene is active. Initialize binds the scene and
 * registers both receive callbacks, and Destroy hands receiving back to the GlobalProtocol
 * handlers. Inning-change and player-change answers go to GProtocol, the AI match-end answer is
 * handled here, and all other types, plus every AX message, fall through to GlobalProtocol.
 */
using Net;
using UnityEngine;

/// <summary>
/// Routes the answers the server gives during a match (inning changes, substitutions, the end of
/// a match against the computer) to the match; everything else goes to the global handler.
/// </summary>
public class GamePlaySceneProtocol : IProtocol
{
	private GamePlayScene scene { get; set; }
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }

	public bool Initialize(IScene obj)
	{
		// A non-GamePlayScene object yields null; the method then returns false without
		// registering any callback.
		scene = obj as GamePlayScene;
		if (null == scene)
		{
			Debug.LogError("[PROTOCOL] GamePlay scene object failed!");
			return false;
		}

		netMgr.RegistRecvCallback(OnRecvMessage);
		netMgr.RegistRecvCallback(OnRecvMessageAX);
		return true;
	}

	public void Destroy()
	{
		// Cleared first, so a match-end answer that arrives later still reads its reward but skips
		// OpenMatchResult.
		scene = null;

		netMgr.RegistRecvCallback(new NetworkCallBack.OnRecvMessage(GlobalProtocol.OnRecvMessage));
		netMgr.RegistRecvCallback(new NetworkCallBack.OnRecvMessageAx(GlobalProtocol.OnRecvMessageAx));
	}

	public void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		switch (type)
		{
			case PROTOCOL_TYPE.A_SEASON_INGAME_INNING_CHANGE:	GProtocol.OnRecv_A_SEASON_INGAME_INNING_CHANGE(reader); break;
			case PROTOCOL_TYPE.A_LEAGUE_INGAME_INNING_CHANGE:	GProtocol.OnRecv_A_LEAGUE_INGAME_INNING_CHANGE(reader); break;
			case PROTOCOL_TYPE.A_SEASON_INGAME_PLAYER_CHANGE:	GProtocol.OnRecv_A_SEASON_INGAME_PLAYER_CHANGE(reader); break;
			case PROTOCOL_TYPE.A_LEAGUE_INGAME_PLAYER_CHANGE:	GProtocol.OnRecv_A_LEAGUE_INGAME_PLAYER_CHANGE(reader); break;
			case PROTOCOL_TYPE.A_QUICKMATCH_AI_MATCH_END:		OnRecv_A_QUICKMATCH_AI_MATCH_END(reader); break;
			default:											GlobalProtocol.OnRecvMessage(type, reader); break;
		}
	}

	public void OnRecvMessageAX(PROTOCOL_TYPE_AX type, PacketRead reader)
	{
		GlobalProtocol.OnRecvMessageAx(type, reader);
	}

	public Result OnSend_R_QUICKMATCH_AI_MATCH_END()
	{
		return GProtocol.OnSend_R_QUICKMATCH_AI_MATCH_END();
	}

	void OnRecv_A_QUICKMATCH_AI_MATCH_END(PacketRead reader)
	{
		// The reward is read into the quick match's own data manager, which OpenMatchResult is
		// then given.
		Match.DataManager dataMgr = DataCenter.Inst.quickMatchMgr.matchInfo.matchDataMgr;
		Result result = GProtocol.OnRecv_A_QUICKMATCH_AI_MATCH_END(reader, dataMgr.gameReward);
		// A failed result only shows a message box; the result screen still opens afterwards.
		if (false == result.isOK)
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085), null, null, null);

		if (null != scene)
			scene.OpenMatchResult(dataMgr);
	}
}
