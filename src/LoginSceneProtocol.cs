using UnityEngine;

using Net;

/// <summary>
/// Login scene's packet handler: account login (R_ACCOUNT_LOGIN) and the account load the server
/// sends after it. Each of the five load packets counts once toward LoginScene.isLoadComplete.
/// </summary>
public class LoginSceneProtocol : IProtocol
{
	#region << Variables >>
	private LoginScene scene { get; set; }
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }
	private UserInfo userInfo { get { return Singleton<UserInfo>.Inst; } }
	#endregion

	#region << Initialize & Destroy >>
	public bool Initialize(IScene obj)
	{
		scene = obj as LoginScene;

		if (null == scene)
		{
			Debug.LogError("[PROTOCOL] LoginScene object failed!");
			return false;
		}

		netMgr.RegistRecvCallback(this.OnRecvMessage);

		return true;
	}

	public void Destroy()
	{
		netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessage);
		scene = null;
	}
	#endregion

	#region << Recv >>
	public void OnRecvMessage(PROTOCOL_TYPE pType, PacketRead reader)
	{
		Debug.LogFormat("[ Login ] RECV Packet >> {0} !!", pType.ToString());

		switch (pType)
		{
			case PROTOCOL_TYPE.A_ACCOUNT_LOGIN: OnRecv_A_ACCOUNT_LOGIN(reader); break;
			case PROTOCOL_TYPE.E_LOAD_GAMEINFO: OnRecv_E_LOAD_GAMEINFO(reader); break;
			case PROTOCOL_TYPE.E_LOAD_ITEMINFO: OnRecv_E_LOAD_ITEMINFO(reader); break;
			case PROTOCOL_TYPE.N_ACCOUNT_ENTER_EMBLEM: OnRecv_N_ACCOUNT_ENTER_EMBLEM(reader); break;
			case PROTOCOL_TYPE.N_ACCOUNT_ENTER_SKIN: OnRecv_N_ACCOUNT_ENTER_SKIN(reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_INFO: OnRecv_A_MYCLUB_INFO(reader); break;
			default:
				GlobalProtocol.OnRecvMessage(pType, reader);
				break;
		}
	}
	#endregion

	#region ACCOUNT_LOGIN
	/// <summary>
	/// Logs in with the device ID; the server makes a new account for an ID it does not know.
	/// </summary>
	public Result OnSend_R_ACCOUNT_LOGIN(string deviceID)
	{
		if (false == Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_LOGIN))
			return Result.Locked;

		WaitingUI.Active(true);

		PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_LOGIN, PACKET_ENCRYPT_TYPE.pET_NONE);
		writer.Serialize(deviceID);
		return (writer.SendPacketEx() ? Result.OK : Result.Failed);
	}

	/// <summary>
	/// accountID, name, exp (the level follows from it), group, emblem, skin, new-account flag, then
	/// gold, cash and mileage.
	/// </summary>
	void OnRecv_A_ACCOUNT_LOGIN(PacketRead reader)
	{
		Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_LOGIN);
		WaitingUI.Active(false);

		Result result = new Result(reader);
		if (false == result.isOK)
		{
			result.DefaultMessage();
			scene.LoginFailed();
			return;
		}

		userInfo.accountID = reader.ReadInt32();
		userInfo.accountName = reader.ReadString();
		userInfo.account.accountExp = reader.ReadInt64();
		userInfo.account.accountGroupTID = reader.ReadInt32();
		userInfo.emblemTID = reader.ReadInt32();
		userInfo.accountSkinTID = reader.ReadInt32();
		userInfo.isCreate = (1 == reader.ReadByte());
		userInfo.SetMoney(MoneyType.Gold, reader.ReadInt64());
		userInfo.SetMoney(MoneyType.Cash, reader.ReadInt64());
		userInfo.SetMoney(MoneyType.Mileage, reader.ReadInt64());
		// The previous login's friends and missions are not this account's.
		Singleton<FriendsManager>.Inst.CleanUp();
		Singleton<MissionManager>.Inst.CleanUp();

		scene.sceneUI.SetResultText("계정 정보를 불러오는 중 입니다.");
		Loaded();
	}
	#endregion

	#region Account Load
	/// <summary>
	/// Whether the account has made its club.
	/// </summary>
	void OnRecv_E_LOAD_GAMEINFO(PacketRead reader)
	{
		Singleton<MyClubManager>.Inst.isCreate = (1 == reader.ReadByte());
		Loaded();
	}

	void OnRecv_E_LOAD_ITEMINFO(PacketRead reader)
	{
		Singleton<ItemManager>.Inst.CleanUp();
		GProtocol.OnRead_A_ITEM_INFO(reader);
		Loaded();
	}

	void OnRecv_N_ACCOUNT_ENTER_EMBLEM(PacketRead reader)
	{
		userInfo.emblemMgr.Clear();
		GProtocol.OnRead_A_EMBLEM_INFO(reader);
		Loaded();
	}

	void OnRecv_N_ACCOUNT_ENTER_SKIN(PacketRead reader)
	{
		userInfo.skinMgr.Clear();
		GProtocol.OnRead_A_UISKIN_INFO(reader);
		Loaded();
	}

	void Loaded()
	{
		scene.IncreaseLoadCount();
		if (scene.isLoadComplete)
			scene.LoadComplete();
	}
	#endregion

	#region MYCLUB_INFO
	public void OnSend_R_MYCLUB_INFO()
	{
		GProtocol.OnSend_R_MYCLUB_INFO();
	}

	void OnRecv_A_MYCLUB_INFO(PacketRead reader)
	{
		Result result = GProtocol.OnRecv_A_MYCLUB_INFO(reader);
		if (false == result.isOK)
			result.DefaultMessage();

		scene.LoginCompelte();
	}
	#endregion
}
