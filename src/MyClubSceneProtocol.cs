/*
 * Runs the client side of the club mode's server traffic. Public OnSend_ methods pass a request to
 * Net.GProtocol. OnRecv_ handlers parse the matching reply through GProtocol and then update
 * whichever sub-scene or popup is showing. Initialize takes the owning MyClubScene and registers
 * OnRecvMessage and OnRecvMessageAX with the network manager, and Destroy gives the network
 * manager the GlobalProtocol handlers instead. Packet types with no case here go on to
 * GlobalProtocol. Many replies send a follow-up request, such as a purchase that asks for the
 * current auction page again, and the reply to that request then refreshes the screen.
 */
using UnityEngine;


using Manage;
using System.Collections.Generic;

using Net;

using MyClub;
using Utility = Manage.Utility;

public partial class MyClubSceneProtocol : IProtocol {

	//==================================================================================
	//
	//	NetWork Callback
	//
	///////////////////////////////////////////////////////////////////////////////////

	static NetworkCallBack.OnRecvMessage ow = null;
	/// <summary>
	/// Same caching as the field above, for the AX-channel global handler
	/// GlobalProtocol.OnRecvMessageAx.
	/// </summary>
	static NetworkCallBack.OnRecvMessageAx ox = null;

	//==================================================================================
	//
	//	Default
	//
	///////////////////////////////////////////////////////////////////////////////////
	public MyClubSceneProtocol() { }

	/// <summary>
	/// Set only by Initialize. The three properties below read through it, so using any of them
	/// before a successful Initialize throws a NullReferenceException.
	/// </summary>
	private MyClubScene scene { get; set; }
	private MyClubSceneUI sceneUI { get { return scene.sceneUI; } }
	private MyClubSceneManager sceneMgr { get { return scene.sceneMgr; } }
	private MyClubSceneDataBase sceneDataBase { get { return scene.sceneDataBase; } }

	/// <summary>
	/// These accessors look up the singletons on every call instead of keeping a reference, so they
	/// always reach the current singleton instance.
	/// </summary>
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }
	private MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
	/// <summary>
	/// Reads through myClubMgr on each access. The auction handlers use it to get the recruit and
	/// interest page state (currPage, isDefault) when they send a list request again.
	/// </summary>
	private AuctionManager auctionMgrX { get { return this.myClubMgr.auctionMgr; } }
    private Versus versusMgr { get { return myClubMgr.versus; } }

	/// <summary>
	/// The three log helpers put the same tag in front of each message so this protocol's output
	/// can be filtered in the Unity console.
	/// </summary>
	void Log(string logMsg) { Debug.LogFormat("[MYCLUB >> PROTOCOL] {0}", logMsg); }
	void LogWarning(string logMsg) { Debug.LogWarningFormat("[MYCLUB >> PROTOCOL] {0}", logMsg); }
	void LogError(string logMsg) { Debug.LogErrorFormat("[MYCLUB >> PROTOCOL] {0}", logMsg); }

	//==================================================================================
	//
	//	Interface
	//
	///////////////////////////////////////////////////////////////////////////////////
	public bool Initialize(IScene obj) {

		// The as-cast gives null when obj is not a MyClubScene. In that case the method logs and
		// returns false before anything is registered, so no callbacks point at an instance that
		// has no scene.
		scene = obj as MyClubScene;
		if (null == scene) {
			LogError("MyClubScene object failed at protocol");
			return false;
		}

		// Both channels are registered: the main PROTOCOL_TYPE stream goes to OnRecvMessage and
		// the PROTOCOL_TYPE_AX stream goes to OnRecvMessageAX.
		netMgr.RegistRecvCallback(OnRecvMessage);
		netMgr.RegistRecvCallback(OnRecvMessageAX);

		return true;
	}

	/// <summary>
	/// Passes the cached GlobalProtocol delegates to RegistRecvCallback in place of this instance's
	/// handlers. Building each delegate only when its static field is null means later Destroy
	/// calls pass the same delegate objects again.
	/// </summary>
	public void Destroy() {
		if (ow == null) ow = GlobalProtocol.OnRecvMessage;
		netMgr.RegistRecvCallback(ow);
		if (ox == null) ox = GlobalProtocol.OnRecvMessageAx;
		netMgr.RegistRecvCallback(ox);
	}

	/// <summary>
	/// Routes main-channel packets through four nested switches. Each default branch opens the next
	/// switch, and the innermost default sends the packet to GlobalProtocol.OnRecvMessage. A
	/// PROTOCOL_TYPE handled at an outer level never reaches the inner levels, so a new case can go
	/// in any level where that type is not already matched. The compiler only rejects duplicate
	/// labels within one switch, not across levels.
	/// </summary>
	public void OnRecvMessage(Net.PROTOCOL_TYPE pType, PacketRead reader) {
		switch (pType) {

			//Combi//////////////////////////////////////////
			case Net.PROTOCOL_TYPE.A_MYCLUB_COMBINATE_INFO: OnRecv_A_MYCLUB_COMBINATE_INFO(reader);break;
			case Net.PROTOCOL_TYPE.A_MYCLUB_COMBINATE: OnRecv_A_MYCLUB_COMBINATE(reader);break;
			case Net.PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RETRY: OnRecv_A_MYCLUB_COMBINATE_RETRY(reader);break;
			case Net.PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RECRUIT: OnRecv_A_MYCLUB_COMBINATE_RECRUIT(reader); break;

			//Scout//////////////////////////////////////////
			case Net.PROTOCOL_TYPE.A_MYCLUB_SCOUT_INFO: OnRecv_A_MYCLUB_SCOUT_INFO(reader); break;
			case Net.PROTOCOL_TYPE.A_MYCLUB_SCOUT_SLOTEXTEND: OnRecv_A_MYCLUB_SCOUT_SLOTEXTEND(reader); break;
			case Net.PROTOCOL_TYPE.A_MYCLUB_SCOUT_RECRUIT: OnRecv_A_MYCLUB_SCOUT_RECRUIT(reader); break;

			//Auction/////////////////////////////////////////
			case Net.PROTOCOL_TYPE.A_AUCTION_SEARCH:OnRecv_A_AUCTION_SEARCH(reader);break;
			case Net.PROTOCOL_TYPE.A_AUCTION_DEFAULT_LIST: OnRecv_A_AUCTION_DEFAULT_LIST(reader);break;
			case Net.PROTOCOL_TYPE.A_AUCTION_REGIST_COUNT: OnRecv_A_AUCTION_REGIST_COUNT(reader);break;

			case Net.PROTOCOL_TYPE.A_AUCTION_FAVORITE_SEARCH: OnRecv_A_AUCTION_FAVORITE_SEARCH(reader);break;
			case Net.PROTOCOL_TYPE.A_AUCTION_FAVORITE_PLAYER_ADD: OnRecv_A_AUCTION_FAVORITE_PLAYER_ADD(reader);break;
			case Net.PROTOCOL_TYPE.A_AUCTION_FAVORITE_PLAYER_REMOVE:OnRecv_A_AUCTION_FAVORITE_PLAYER_REMOVE(reader);break;

			case Net.PROTOCOL_TYPE.A_AUCTION_REGIST_INFO: OnRecv_A_AUCTION_REGIST_INFO(reader);break;
			case Net.PROTOCOL_TYPE.A_AUCTION_REGIST: OnRecv_A_AUCTION_REGIST(reader); break;
			case Net.PROTOCOL_TYPE.A_AUCTION_REGIST_CANCEL: OnRecv_A_AUCTION_REGIST_CANCEL(reader);break;

			case Net.PROTOCOL_TYPE.A_AUCTION_GOODS_INFO: OnRecv_A_AUCTION_GOODS_INFO(reader);break;
			case Net.PROTOCOL_TYPE.A_AUCTION_BID: OnRecv_A_AUCTION_BID(reader);break;
			case Net.PROTOCOL_TYPE.A_AUCTION_BUYOUT: OnRecv_A_AUCTION_BUYOUT(reader);break;

			case Net.PROTOCOL_TYPE.A_AUCTION_REGIST_LIST: OnRecv_A_AUCTION_REGIST_LIST(reader);break;

			case Net.PROTOCOL_TYPE.A_AUCTION_BID_LIST: OnRecv_A_AUCTION_BID_LIST(reader); break;
			case Net.PROTOCOL_TYPE.A_AUCTION_RECV_SELLER: OnRecv_A_AUCTION_RECV_SELLER(reader); break;
			case Net.PROTOCOL_TYPE.A_AUCTION_RECV_BIDDER: OnRecv_A_AUCTION_RECV_BIDDER(reader); break;

			case Net.PROTOCOL_TYPE.A_AUCTION_RECV_HOT_ISSUE_PLAYER: OnRecv_A_AUCTION_HOT_ISSUE_PLAYER(reader); break;

			case Net.PROTOCOL_TYPE.E_AUCTION_SOLD_FAIL: OnRecv_E_AUCTION_SOLD_FAIL(reader);break;
			case Net.PROTOCOL_TYPE.E_AUCTION_BID_SUCCESSFUL: OnRecv_E_AUCTION_BID_SUCCESSFUL(reader);break;
			case Net.PROTOCOL_TYPE.E_AUCTION_BID_FAIL: OnRecv_E_AUCTION_BID_FAIL(reader);break;
			case Net.PROTOCOL_TYPE.A_AUCTION_HISTORY_BUY: OnRecv_A_AUCTION_HISTORY_BUY(reader);break;
			case Net.PROTOCOL_TYPE.A_AUCTION_HISTORY_REGIST:OnRecv_A_AUCTION_HISTORY_REGIST(reader);break;

            //Versus
            case Net.PROTOCOL_TYPE.A_VERSUS_LOBBY_INFO:OnRecv_A_VERSUS_LOBBY_INFO(reader);break;
            case Net.PROTOCOL_TYPE.E_VERSUS_SEASON_REWARD:OnRecv_E_VERSUS_SEASON_REWARD(reader);break;

            case Net.PROTOCOL_TYPE.A_VERSUS_RECORD_MATCH_HISTORY:OnRecv_A_VERSUS_RECORD_MATCH_HISTORY(reader);break;
            case Net.PROTOCOL_TYPE.A_VERSUS_RECORD_TEAM:OnRecv_A_VERSUS_RECORD_TEAM(reader);break;
            case Net.PROTOCOL_TYPE.A_VERSUS_RECORD_PLAYER:OnRecv_A_VERSUS_RECORD_PLAYER(reader);break;
            case Net.PROTOCOL_TYPE.A_VERSUS_RECORD_TOTAL:OnRecv_A_VERSUS_RECORD_TOTAL(reader);break;

            case Net.PROTOCOL_TYPE.A_VERSUS_ACTION_Q_JOIN:OnRecv_A_VERSUS_ACTION_Q_JOIN(reader);break;
            case Net.PROTOCOL_TYPE.A_VERSUS_Q_CANCEL:OnRecv_A_VERSUS_Q_CANCEL(reader);break;

            case Net.PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_Q_JOIN:OnRecv_A_VERSUS_HIGHLIGHT_Q_JOIN(reader);break;
            case Net.PROTOCOL_TYPE.A_VERSUS_ACTION_Q_MATCH_CONTINUE:OnRecv_A_VERSUS_ACTION_Q_MATCH_CONTINUE(reader);break;
            case Net.PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_MATCH_CONTINUE:OnRecv_A_VERSUS_HIGHLIGHT_MATCH_CONTINUE(reader);break;
            case Net.PROTOCOL_TYPE.A_VERSUS_ACTION_Q_EXTEND:OnRecv_A_VERSUS_ACTION_Q_EXTEND(reader);break;

            case Net.PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_MYCLUB:OnRecv_E_NETWORKMATCH_MATCH_END_MYCLUB(reader);break;

			// Types not matched above (combine, scout, auction, the first versus group) continue
			// into the club, season and lineup switch.
			default: {

				switch (pType) {

					//MyClub//////////////////////////////////////////
					case Net.PROTOCOL_TYPE.A_MYCLUB_CREATE: OnRecv_A_MYCLUB_CREATE(reader);break;

					case Net.PROTOCOL_TYPE.A_MYCLUB_LINEUP_SWAP: OnRecv_A_MYCLUB_LINEUP_SWAP(reader);break;
					case Net.PROTOCOL_TYPE.A_MYCLUB_LINEUP_REGIST_FROM_INVEN: OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_INVEN(reader); break;
					case Net.PROTOCOL_TYPE.A_MYCLUB_LINEUP_REGIST_FROM_FARM: OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_FARM(reader); break;

					case Net.PROTOCOL_TYPE.A_MYCLUB_POSITION_SWAP: OnRecv_A_MYCLUB_POSITION_SWAP(reader);break;
					case Net.PROTOCOL_TYPE.A_MYCLUB_LINEUP_AUTOSETTING: OnRecv_A_MYCLUB_LINEUP_AUTOSETTING(reader);break;

					case Net.PROTOCOL_TYPE.A_MYCLUB_FARM_EXTEND: OnRecv_A_MYCLUB_FARM_EXTEND(reader);break;
					case Net.PROTOCOL_TYPE.A_MYCLUB_FARM_REGIST: OnRecv_A_MYCLUB_FARM_REGIST(reader);break;
					case Net.PROTOCOL_TYPE.A_MYCLUB_FARM_REGIST_CANCEL: OnRecv_A_MYCLUB_FARM_REGIST_CANCEL(reader);break;
					case Net.PROTOCOL_TYPE.A_MYCLUB_INVENTORY_EXTEND: OnRecv_A_MYCLUB_INVENTORY_EXTEND(reader);break;

					//Season//////////////////////////////////////////
					case Net.PROTOCOL_TYPE.A_SEASON_PLAY_INFO: OnRecv_A_SEASON_PLAY_INFO(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_INFO: OnRecv_A_SEASON_INFO(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_INFO_TEAM: OnRecv_A_SEASON_INFO_TEAM(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_INFO_RECORD: OnRecv_A_SEASON_INFO_RECORD(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_INFO_ROUND: OnRecv_A_SEASON_INFO_ROUND(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_START: OnRecv_A_SEASON_START(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_END: OnRecv_A_SEASON_END(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_DESTROY: OnRecv_A_SEASON_DESTROY(reader);break;

					//Match_Season
					case Net.PROTOCOL_TYPE.A_SEASON_MATCH_START: OnRecv_A_SEASON_PENNANTRACE_MATCHSTART(reader); break;
					case Net.PROTOCOL_TYPE.A_SEASON_MATCH_END: OnRecv_A_SEASON_PENNANTRACE_MATCHEND(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_MATCH_CONTINUE:OnRecv_A_SEASON_MATCH_CONTINUE(reader);break;

					//Match_PostSeason
					case Net.PROTOCOL_TYPE.A_SEASON_POSTSEASON_INFO: OnRecv_A_SEASON_POSTSEASON_INFO(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_POSTSEASON_MATCH_START: OnRecv_A_SEASON_POSTSEASON_MATCHSTART(reader); break;
					case Net.PROTOCOL_TYPE.A_SEASON_POSTSEASON_MATCH_END: OnRecv_A_SEASON_POSTSEASON_MATCHEND(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_POSTSEASON_SIMULATION: OnRecv_A_SEASON_POSTSEASON_SIMULATION(reader);break;

					//Reward
					case Net.PROTOCOL_TYPE.A_SEASON_REWARD: OnRecv_A_SEASON_REWARD(reader);break;
					case Net.PROTOCOL_TYPE.A_SEASON_POSTSEASON_REWARD: OnRecv_A_SEASON_POSTSEASON_REWARD(reader);break;


					// Third level: staff, patch and uniform equipment, ranking and placement-match
					// packets.
					default: {
						switch (pType) {

							//Staff////////////////////////////////////////////
							case Net.PROTOCOL_TYPE.A_MYCLUB_HEADCOACH_RECRUIT: OnRecv_A_MYCLUB_HEADCOACH_RECRUIT(reader);break;
							case Net.PROTOCOL_TYPE.A_MYCLUB_STAFF_RECRUIT: OnRecv_A_MYCLUB_STAFF_RECRUIT(reader);break;

							//Option///////////////////////////////////////////
							case Net.PROTOCOL_TYPE.A_MYCLUB_PATCH_EQUIP: OnRecv_A_MYCLUB_PATCH_EQUIP(reader);break;
							case Net.PROTOCOL_TYPE.A_MYCLUB_PATCH_UNEQUIP: OnRecv_A_MYCLUB_PATCH_UNEQUIP(reader);break;
							case Net.PROTOCOL_TYPE.A_MYCLUB_UNIFORM_EQUIP: OnRecv_A_MYCLUB_UNIFORM_EQUIP(reader);break;
							case Net.PROTOCOL_TYPE.A_MYCLUB_UNIFORM_UNEQUIP: OnRecv_A_MYCLUB_UNIFORM_UNEQUIP(reader);break;



							//Versus//////////////////////////////////////////
							case Net.PROTOCOL_TYPE.A_VERSUS_USER_TOP_RANK:OnRecv_A_VERSUS_USER_TOP_RANK(reader);break;
							case Net.PROTOCOL_TYPE.A_VERSUS_PLAYER_BATTER_TOP_RANK:OnRecv_A_VERSUS_PLAYER_BATTER_TOP_RANK(reader);break;
							case Net.PROTOCOL_TYPE.A_VERSUS_PLAYER_PITCHER_TOP_RANK:OnRecv_A_VERSUS_PLAYER_PITCHER_TOP_RANK(reader);break;
                            case Net.PROTOCOL_TYPE.A_VERSUS_PLACEMENT_MATCH_START:OnRecv_A_VERSUS_PLACEMENT_MATCH_START(reader);break;
                            case Net.PROTOCOL_TYPE.A_VERSUS_PLACEMENT_PLAYER_CHANGE:OnRecv_A_VERSUS_PLACEMENT_PLAYER_CHANGE(reader);break;
                            case Net.PROTOCOL_TYPE.A_VERSUS_PLACEMENT_MATCH_END:OnRecv_A_VERSUS_PLACEMENT_MATCH_END(reader);break;
                            case Net.PROTOCOL_TYPE.E_VERSUS_PLACEMENT_RESULT:OnRecv_E_VERSUS_PLACEMENT_RESULT(reader);break;
           
							// Last level before the global fallback: club info, item deletion,
							// matching notice and the highlight match end.
							default: {
								switch (pType) {
									case Net.PROTOCOL_TYPE.A_MYCLUB_INFO: OnRecv_A_MYCLUB_INFO(reader); break;

									case Net.PROTOCOL_TYPE.A_INVENTORY_ITEM_DELETE: OnRecv_A_INVENTORY_ITEM_DELETE(reader); break;

									case Net.PROTOCOL_TYPE.E_MATCH_MATCHING: OnRecv_E_MATCH_MATCHING(reader); break;

									case Net.PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_MATCH_END:OnRecv_A_VERSUS_HIGHLIGHT_MATCH_END(reader);break;
									default: {
										// Any type this scene does not handle goes to the global
										// handler, so shared packets still get processed while
										// this scene is registered.
										GlobalProtocol.OnRecvMessage(pType, reader);
									} break;
								}
							} break;
						}
					} break;
				}
			} break;
		}
	}

	/// <summary>
	/// AX-channel dispatcher. It logs every incoming type before the switch, and anything other
	/// than the three join, enter and result packets goes to GlobalProtocol.OnRecvMessageAx.
	/// </summary>
	public void OnRecvMessageAX(Net.PROTOCOL_TYPE_AX type, PacketRead reader) {

		Debug.LogFormat("[ MyClub ] AServer RECV Packet >> {0} !!", type.ToString());

		switch (type) {
			case Net.PROTOCOL_TYPE_AX.A_USER_JOIN: OnRecv_A_USER_JOIN(reader); break;
			case Net.PROTOCOL_TYPE_AX.E_NETOWRKMATCH_MATCH_ENTER: OnRecv_E_NETOWRKMATCH_MATCH_ENTER(reader); break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT: OnRecv_E_MATCH_GAME_RESULT(reader);break;
			default: GlobalProtocol.OnRecvMessageAx(type, reader); break;
		}
	}

	//==================================================================================
	//
	//	MyClub Regist
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_INFO() {
		// Send wrappers like this one only forward to GProtocol. The reply comes back later
		// through OnRecvMessage, not as a return value.
		Net.GProtocol.OnSend_R_MYCLUB_INFO();
	}

	/// <summary>
	/// Club info reply. On success it only moves loading forward when the Load sub-scene is
	/// current, and returns silently in any other sub-scene. The E_MYCLUB_NEED_CREATE code means no
	/// club exists yet, so the Create sub-scene opens in place of an error box.
	/// </summary>
	void OnRecv_A_MYCLUB_INFO(PacketRead reader) {

		Net.Result result = Net.GProtocol.OnRecv_A_MYCLUB_INFO(reader);

		if (result.isOK) {
			MyClubSubScene.Type currentScene = this.sceneMgr.currentScene;
			if (currentScene != MyClubSubScene.Type.Load) {
				return;
			}
			else {
				// Reached only when currentScene is Load. The null check covers GetCurrentScene
				// returning nothing for that type.
				MyClubLoadScene loadScene = this.scene.sceneMgr.GetCurrentScene<MyClubLoadScene>(MyClubSubScene.Type.Load);
				if (null != loadScene) {
					loadScene.NextLoad();
				}
			}
		} else if (result.returnCode == ReturnCode.E_MYCLUB_NEED_CREATE) {
			// Changes to club creation instead of showing an error. After OnSend_R_MYCLUB_CREATE
			// succeeds, that reply changes back to the Load sub-scene.
			scene.ChangeSubScene(MyClubSubScene.Type.Create, false);
		} else {
			// Generic failure: a one-button box with the result's message and the string-table
			// entry 900085 as its title. Most failure branches in this class reuse the same call.
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_MYCLUB_CREATE(byte TeamGroupUID) {
		Net.GProtocol.OnSend_R_MYCLUB_CREATE(TeamGroupUID);
	}

	/// <summary>
	/// Creation reply. Success is judged by result.server being 0 rather than by isOK, and it
	/// returns to the Load sub-scene so the club info can be requested again.
	/// </summary>
	void OnRecv_A_MYCLUB_CREATE(PacketRead reader) {

		Net.Result result = Net.GProtocol.OnRecv_A_MYCLUB_CREATE(reader);

		switch (result.server) {
		case 0:
			scene.ChangeSubScene(MyClubSubScene.Type.Load, false);
			break;

		default:
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
			break;
		}
	}

	//==================================================================================
	//
	//	Combi Regist (MyClub_Version)
	//
	///////////////////////////////////////////////////////////////////////////////////

	public void OnSend_R_MYCLUB_COMBINATE_INFO() {
		Net.GProtocol.OnSend_R_MYCLUB_COMBINATE_INFO();
	}

	/// <summary>
	/// Combine-info reply. It refreshes the trade screen only when that screen is current. A failed
	/// reply shows no message.
	/// </summary>
	void OnRecv_A_MYCLUB_COMBINATE_INFO(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_COMBINATE_INFO(reader);
		if (result.isOK) {
			MyClubRecruitTradeScene recruitTradeScene = scene.sceneMgr.GetCurrentScene<MyClubRecruitTradeScene>(MyClubSubScene.Type.RecruitTrade);
			if (null != recruitTradeScene) {
				recruitTradeScene.Refresh();
			}
		}
	}

	public void OnSend_R_MYCLUB_COMBINATE(List<PlayerBase> srcPlayers, byte tradeType) {
		Net.GProtocol.OnSend_R_MYCLUB_COMBINATE(srcPlayers, tradeType);
	}

	/// <summary>
	/// After a successful combine, the top bar is refreshed first, then the trade screen if it is
	/// the current sub-scene.
	/// </summary>
	void OnRecv_A_MYCLUB_COMBINATE(PacketRead reader) {

		Result result = GProtocol.OnRecv_A_MYCLUB_COMBINATE(reader);

		if (result.isOK) {
			MainTopUI.Refresh();

			MyClubRecruitTradeScene recruitTradeScene = scene.sceneMgr.GetCurrentScene<MyClubRecruitTradeScene>(MyClubSubScene.Type.RecruitTrade);
			if (null != recruitTradeScene) {
				recruitTradeScene.Refresh();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_MYCLUB_COMBINATE_RETRY() {
		Net.GProtocol.OnSend_R_MYCLUB_COMBINATE_RETRY();
	}

	/// <summary>
	/// Unlike the combine reply, a successful retry calls OnTradeResult on the trade screen instead
	/// of Refresh.
	/// </summary>
	void OnRecv_A_MYCLUB_COMBINATE_RETRY(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_COMBINATE_RETRY(reader);
		if (result.isOK) {
			MainTopUI.Refresh();

			MyClubRecruitTradeScene recruitTradeScene = scene.sceneMgr.GetCurrentScene<MyClubRecruitTradeScene>(MyClubSubScene.Type.RecruitTrade);
			if (null != recruitTradeScene) {
				recruitTradeScene.OnTradeResult();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_MYCLUB_COMBINATE_RECRUIT() {
		Net.GProtocol.OnSend_R_MYCLUB_COMBINATE_RECRUIT();
	}

	/// <summary>
	/// A successful recruit only closes the trade result box. The recruited player is returned
	/// through the out parameter.
	/// </summary>
	void OnRecv_A_MYCLUB_COMBINATE_RECRUIT(PacketRead reader) {

		PlayerBase playerBase = null;
		Result result = Net.GProtocol.OnRecv_A_MYCLUB_COMBINATE_RECRUIT(reader, out playerBase);
		if (result.isOK) {
			TradeResultBoxUI.Close();

		} else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	//==================================================================================
	//
	//	Scout Regist
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_SCOUT_INFO() {
		Net.GProtocol.OnSend_R_MYCLUB_SCOUT_INFO();
	}

	/// <summary>
	/// Scout info reply. When the FA-player screen is current it refreshes. Otherwise the reply
	/// goes to PacketCacheManager.Counting, the same path other pre-fetched replies in this class
	/// take when no screen is showing them.
	/// </summary>
	void OnRecv_A_MYCLUB_SCOUT_INFO(PacketRead reader) {

		PacketCacheManager packetCacheMgr = Singleton<PacketCacheManager>.Inst;
		Result result = Net.GProtocol.OnRecv_A_MYCLUB_SCOUT_INFO(reader);
		if (result.isOK) {
			MyClubRecruitFAPlayerScene recruitFAPlayerScene = scene.sceneMgr.GetCurrentScene<MyClubRecruitFAPlayerScene>(MyClubSubScene.Type.RecruitFAPlayer);
			if (recruitFAPlayerScene != null) {
				recruitFAPlayerScene.Refresh();
			} else packetCacheMgr.Counting();
		} else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_MYCLUB_SCOUT_SLOTEXTEND(int slotNo) {
		Net.GProtocol.OnSend_R_MYCLUB_SCOUT_SLOTEXTEND(slotNo);
	}

	/// <summary>
	/// Slot extension may change currency, so the top bar is refreshed before the scout screen.
	/// </summary>
	void OnRecv_A_MYCLUB_SCOUT_SLOTEXTEND(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_SCOUT_SLOTEXTEND(reader);
		if (result.isOK) {
			MainTopUI.Refresh();

			MyClubRecruitFAPlayerScene recruitFAPlayerScene = scene.sceneMgr.GetCurrentScene<MyClubRecruitFAPlayerScene>(MyClubSubScene.Type.RecruitFAPlayer);
			if (recruitFAPlayerScene != null) {
				recruitFAPlayerScene.Refresh();
			}
		} else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_MYCLUB_SCOUT_RECRUIT(int slotNo) {
		Net.GProtocol.OnSend_R_MYCLUB_SCOUT_RECRUIT(slotNo);
	}

	/// <summary>
	/// Scout recruit reply. The success message depends on the return code, and both success paths
	/// then refresh the top bar and the scout screen.
	/// </summary>
	void OnRecv_A_MYCLUB_SCOUT_RECRUIT(PacketRead reader) {

		PlayerBase playerbase = null;
		Result result = Net.GProtocol.OnRecv_A_MYCLUB_SCOUT_RECRUIT(reader, out playerbase);
		if (result.isOK) 
		{
            string message = null;

            // S_PLAYER_IS_MAILSEND is a successful result that uses its own string with no player
            // details. Every other success formats the player's two-digit year and name: year 2015
            // gives 2015 % 100 = 15.
            if(result.returnCode == ReturnCode.S_PLAYER_IS_MAILSEND)
                message = Utility.GetString(930636);
            else
                message = Utility.GetStringFormat(930520, playerbase.year % 100, playerbase.name);

			MessageBoxUI.Open(MsgType.Ok, message);

			MainTopUI.Refresh();

			MyClubRecruitFAPlayerScene recruitFAPlayerScene = scene.sceneMgr.GetCurrentScene<MyClubRecruitFAPlayerScene>(MyClubSubScene.Type.RecruitFAPlayer);
			if (null != recruitFAPlayerScene)
				recruitFAPlayerScene.Refresh();

		} else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_REGIST_COUNT() {
		Net.GProtocol.OnSend_R_AUCTION_REGIST_COUNT();
	}

	/// <summary>
	/// Registration-count reply. A success changes nothing on screen here, and only a failure shows
	/// a message.
	/// </summary>
	void OnRecv_A_AUCTION_REGIST_COUNT(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_AUCTION_REGIST_COUNT(reader);
		if (result.isOK) {
			
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_SEARCH(List<int> lstPlayers, int page, List<byte> lstSellType) {
		Net.GProtocol.OnSend_R_AUCTION_SEARCH(lstPlayers, page, lstSellType);
	}

	/// <summary>
	/// Search reply. Only the AuctionRecruit sub-scene acts on it, and the other auction cases are
	/// empty, so a search reply arriving on those screens has no visible effect.
	/// </summary>
	void OnRecv_A_AUCTION_SEARCH(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_AUCTION_SEARCH(reader);


		if (result.isOK) {

			
			var cp = this.sceneMgr.currentScene;

			switch (cp) {

				case MyClubSubScene.Type.AuctionRecruit: {
					

					MyClubAuctionRecruitScene recruitScene = scene.sceneMgr.GetCurrentScene<MyClubAuctionRecruitScene>(MyClubSubScene.Type.AuctionRecruit);

					if (null != recruitScene) {
						// isRefreshAction on the sub-scene UI decides between Refresh and Apply.
						// The same flag check appears in the default-list, favorite-search,
						// bid-list and registration-list replies.
						if (recruitScene.subSceneUI.isRefreshAction) {
							recruitScene.Refresh();
						} else {
							recruitScene.Apply();
						}
					} 

				} break;

				case MyClubSubScene.Type.AuctionInterest: {

				} break;

				case MyClubSubScene.Type.AuctionBid: {

				} break;
				case MyClubSubScene.Type.AuctionHotIssue: {

				} break;
				case MyClubSubScene.Type.AuctionRegist: {

				} break;
			}

		
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_DEFAULT_LIST(int page) {
		Net.GProtocol.OnSend_R_AUCTION_DEFAULT_LIST(page);
	}

	/// <summary>
	/// Default-list reply. It is handled like the search reply and is the path taken after a bid or
	/// buyout when the recruit screen is not in search mode.
	/// </summary>
	void OnRecv_A_AUCTION_DEFAULT_LIST(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_AUCTION_DEFAULT_LIST(reader);

		if (result.isOK) {

			//디폴트 리스트

			var cp = this.sceneMgr.currentScene;

			switch (cp) {

				case MyClubSubScene.Type.AuctionRecruit: {


					MyClubAuctionRecruitScene recruitScene = scene.sceneMgr.GetCurrentScene<MyClubAuctionRecruitScene>(MyClubSubScene.Type.AuctionRecruit);

					if (null != recruitScene) {
						if (recruitScene.subSceneUI.isRefreshAction) {
							recruitScene.Refresh();
						} else {
							recruitScene.Apply();
						}
					}

				} break;

				case MyClubSubScene.Type.AuctionInterest: {

				} break;

				case MyClubSubScene.Type.AuctionBid: {

				} break;
				case MyClubSubScene.Type.AuctionHotIssue: {

				} break;
				case MyClubSubScene.Type.AuctionRegist: {

				} break;
			}


		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_FAVORITE_SEARCH(List<int> lstPlayers, int page, List<byte> lstSellType) {
		Net.GProtocol.OnSend_R_AUCTION_FAVORITE_SEARCH(lstPlayers, page, lstSellType);
	}

	/// <summary>
	/// Favorite-search reply. Here only the AuctionInterest sub-scene acts on it, with the same
	/// Refresh/Apply choice on isRefreshAction.
	/// </summary>
	void OnRecv_A_AUCTION_FAVORITE_SEARCH(PacketRead reader) {

		Net.Result result = Net.GProtocol.OnRecv_A_AUCTION_FAVORITE_SEARCH(reader);

		if (result.isOK) {

			MyClubSubScene.Type cp = this.sceneMgr.currentScene;

			switch (cp) {

				case MyClubSubScene.Type.AuctionRecruit: {

				} break;

				case MyClubSubScene.Type.AuctionInterest: {

					MyClubAuctionInterestScene interestScene = scene.sceneMgr.GetCurrentScene<MyClubAuctionInterestScene>(MyClubSubScene.Type.AuctionInterest);

					if (null != interestScene) {
						if (interestScene.subSceneUI.isRefreshAction) {
							interestScene.Refresh();
						} else {
							interestScene.Apply();
						}
					}
				} break;

				case MyClubSubScene.Type.AuctionBid: {

				} break;

				case MyClubSubScene.Type.AuctionHotIssue: {

				} break;

				case MyClubSubScene.Type.AuctionRegist: {

				} break;
			}

		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_FAVORITE_PLAYER_ADD(int cardTID) {
		Net.GProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_ADD(cardTID);
	}

	/// <summary>
	/// Adding a favorite updates the current auction screen in place. The recruit, bid and
	/// registration screens call Adjust_Interest, the interest screen calls Apply, and the
	/// hot-issue screen is looked up but left unchanged.
	/// </summary>
	void OnRecv_A_AUCTION_FAVORITE_PLAYER_ADD(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_AUCTION_FAVORITE_PLAYER_ADD(reader);

		if (result.isOK) {

			var cp = this.sceneMgr.currentScene;

			switch (cp) {

				case MyClubSubScene.Type.AuctionRecruit: {
					MyClubAuctionRecruitScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionRecruitScene>(MyClubSubScene.Type.AuctionRecruit);
					if (null != scene) {
						scene.Adjust_Interest();
					}
				} break;

				case MyClubSubScene.Type.AuctionBid: {

					MyClubAuctionBidScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionBidScene>(MyClubSubScene.Type.AuctionBid);
					if (null != scene) {
						scene.Adjust_Interest();
					}
				} break;

				case MyClubSubScene.Type.AuctionRegist: {

					MyClubAuctionRegistScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionRegistScene>(MyClubSubScene.Type.AuctionRegist);
					if (null != scene) {
						scene.Adjust_Interest();
					}
				} break;

				case MyClubSubScene.Type.AuctionInterest: {

					MyClubAuctionInterestScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionInterestScene>(MyClubSubScene.Type.AuctionInterest);
					if (null != scene) {
						scene.Apply();
					}
				} break;

				case MyClubSubScene.Type.AuctionHotIssue: {

					MyClubAuctionHotIssueScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionHotIssueScene>(MyClubSubScene.Type.AuctionHotIssue);
					if (null != scene) {
					}
				} break;
			}


		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null );
		}
	}

	public void OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(int cardTID) {
		Net.GProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(cardTID);
	}

	/// <summary>
	/// Removing a favorite works like adding one, except on the interest screen, where the list
	/// itself has to shrink.
	/// </summary>
	void OnRecv_A_AUCTION_FAVORITE_PLAYER_REMOVE(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_AUCTION_FAVORITE_PLAYER_REMOVE(reader);

		if (result.isOK) {

			var cp = this.sceneMgr.currentScene;

			switch (cp) {

				case MyClubSubScene.Type.AuctionRecruit: {
					MyClubAuctionRecruitScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionRecruitScene>(MyClubSubScene.Type.AuctionRecruit);
					if (null != scene) {
						scene.Adjust_Interest();
					}
				} break;

				case MyClubSubScene.Type.AuctionBid: {

					MyClubAuctionBidScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionBidScene>(MyClubSubScene.Type.AuctionBid);
					if (null != scene) {
						scene.Adjust_Interest();
					}
				} break;

				case MyClubSubScene.Type.AuctionRegist: {

					MyClubAuctionRegistScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionRegistScene>(MyClubSubScene.Type.AuctionRegist);
					if (null != scene) {
						scene.Adjust_Interest();
					}
				} break;

				case MyClubSubScene.Type.AuctionInterest: {

					MyClubAuctionInterestScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionInterestScene>(MyClubSubScene.Type.AuctionInterest);
					if (null != scene) {
						// On the interest screen the order matters. Apply updates the view,
						// OnDefaultSearch resets the search, and then the favorite search is sent
						// again at the interest manager's current page, so the list shown comes
						// back from the server.
						scene.Apply();
						scene.OnDefaultSearch();
						OnSend_R_AUCTION_FAVORITE_SEARCH(scene.searchInfo.lstRes, auctionMgrX.interest.currPage, scene.searchInfo.lstsellType);
					}

				}	break;

				case MyClubSubScene.Type.AuctionHotIssue: {

					MyClubAuctionHotIssueScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionHotIssueScene>(MyClubSubScene.Type.AuctionHotIssue);
					if (null != scene) {
					}
				} break;
			}



		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_REGIST_LIST() {
		Net.GProtocol.OnSend_R_AUCTION_REGIST_LIST();
	}

	/// <summary>
	/// Registration-list reply. Result.isOK is not checked: the reply always goes to the
	/// registration screen if it is current, and to PacketCacheManager.Counting otherwise.
	/// </summary>
	void OnRecv_A_AUCTION_REGIST_LIST(PacketRead reader) {

		PacketCacheManager packetCacheMgr = Singleton<PacketCacheManager>.Inst;
		Result result = Net.GProtocol.OnRecv_A_AUCTION_REGIST_LIST(reader);

		MyClubAuctionRegistScene registScene = scene.sceneMgr.GetCurrentScene<MyClubAuctionRegistScene>(MyClubSubScene.Type.AuctionRegist);
		if (null != registScene) {
			if (registScene.subSceneUI.isRefreshAction) {
				registScene.Refresh();
			} else {
				registScene.Apply();
			}
		} else packetCacheMgr.Counting();
	}

	public void OnSend_R_AUCTION_REGIST_INFO(int cardTID, int cardUID) {
		Net.GProtocol.OnSend_R_AUCTION_REGIST_INFO(cardTID, cardUID);
	}

	/// <summary>
	/// Registration-info reply. It fills the setup object for the registration box and then opens
	/// the box. An existing setup object from the box is reused and Reset; otherwise a new one is
	/// created.
	/// </summary>
	public void OnRecv_A_AUCTION_REGIST_INFO(PacketRead reader) {

		AuctionRegistInfo info = null;

		Result result = Net.GProtocol.OnRecv_A_AUCTION_REGIST_INFO(reader, out info);

		if (result.isOK) {

			Auction.Regist.SetInfo setInfo = AuctionRegistBoxUI.GetSetInfo();

			if (null == setInfo) setInfo = new Auction.Regist.SetInfo();

			if (null != setInfo) {
				setInfo.Reset();

				// A positive cardUID means the card is owned. The player comes from the roster,
				// the price range and base price are filled in, and onRegist is wired to
				// OnSend_R_AUCTION_REGIST.
				if (0 < info.cardUID) {

					setInfo.playerBase = myClubMgr.roster.FindCard(info.cardUID);

					setInfo.minPrice = info.minPrice;
					setInfo.maxPrice = info.maxPrice;
					setInfo.avgPrice = info.avgPrice;

					setInfo.onRegist = OnSend_R_AUCTION_REGIST;
					setInfo.defaultPrice = info.basePrice;
					setInfo.inputPrice = setInfo.defaultPrice;
					// The input price and the instant price both start at the server's base price.
					// For example, a base of 500 fills all three price fields with 500.
					setInfo.currentInstant = setInfo.defaultPrice;
				}
				else {
					// For a cardUID of zero or less, only a template player is built from cardTID.
					// No prices or onRegist callback are set, but the box still opens below.
					setInfo.playerBase = PlayerFactory.BuildNewCard(info.cardTID);
				}
			}

			AuctionRegistBoxUI.Open(setInfo);
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage()); 
		}
	}

	public void OnSend_R_AUCTION_REGIST(int cardUID, long price, int timeTID, int sellType) {
		Net.GProtocol.OnSend_R_AUCTION_REGIST(cardUID, price, timeTID, sellType);
	}

	/// <summary>
	/// Registration reply. On success it first asks for the registration list again so the new
	/// listing appears, then shows a confirmation naming the player built from the returned
	/// cardTID.
	/// </summary>
	void OnRecv_A_AUCTION_REGIST(PacketRead reader) {

		int cardTID = -1;
		Result result = Net.GProtocol.OnRecv_A_AUCTION_REGIST(reader, out cardTID);

		if (result.isOK) {

			OnSend_R_AUCTION_REGIST_LIST();

			PlayerBase playerBase = PlayerFactory.BuildNewCard(cardTID);

			if (null != playerBase) { 
				MessageBoxUI.Open(MsgType.Ok, Utility.GetStringFormat(930559, playerBase.year % 100, playerBase.name));
			}

			MainTopUI.Refresh();
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_REGIST_CANCEL(long tradeNo) {
		Net.GProtocol.OnSend_R_AUCTION_REGIST_CANCEL(tradeNo);
	}

	/// <summary>
	/// A cancelled listing is reflected by requesting the registration list again. Its reply
	/// refreshes the screen through OnRecv_A_AUCTION_REGIST_LIST.
	/// </summary>
	void OnRecv_A_AUCTION_REGIST_CANCEL(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_AUCTION_REGIST_CANCEL(reader);

		if (result.isOK) {

			OnSend_R_AUCTION_REGIST_LIST();
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_GOODS_INFO(long tradeNo) {
		Net.GProtocol.OnSend_R_AUCTION_GOODS_INFO(tradeNo);
	}

	/// <summary>
	/// Goods-info reply. It prepares and opens the bid box for one listing.
	/// </summary>
	void OnRecv_A_AUCTION_GOODS_INFO(PacketRead reader) {

		AuctionGoodsInfo info = null;

		Result result = Net.GProtocol.OnRecv_A_AUCTION_GOODS_INFO(reader, out info);

		if (result.isOK) {

			// For a listing with sellType 0, a remaining bid count of zero or less shows a message
			// and returns before the bid box opens.
			if (info != null && info.sellType == 0 && myClubMgr.auctionMgr.recruit.remainBicCount <= 0) {
				MessageBoxUI.Open(MsgType.Ok, Utility.GetString(930932));
				return;
			}


			// The box's existing setup object is reused if there is one. It is filled only when
			// info is not null, so with a null info the box opens with whatever values it held
			// before.
			Auction.Bid.SetInfo setInfo = AuctionBidBoxUI.GetSetInfo();

			if (null == setInfo) setInfo = new Auction.Bid.SetInfo();

			if(null != setInfo && null != info) {
				setInfo.Reset();
				setInfo.maxPrice = info.maxPrice;
				setInfo.minPrice = info.minPrice;
				setInfo.avgPrice = info.avgPrice;
				setInfo.playerBase = info.playerBase;
				setInfo.defaultPrice = info.startPrice;
				setInfo.sellType = (SellType)info.sellType;
				// The opening input price depends on sellType. Type 1 starts at startPrice (for
				// example 1000), and any other type starts at 0.
				setInfo.inputPrice = info.sellType == 1 ? info.startPrice : 0;
				setInfo.onBid = OnSend_R_AUCTION_BID;
				setInfo.onBuyout = OnSend_R_AUCTION_BUYOUT;
				setInfo.tradeNum = info.tradeNo;
			}

			AuctionBidBoxUI.Open(setInfo);

		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}


	public void OnSend_R_AUCTION_BID(long TradeNo, long BidPrice) {
		Net.GProtocol.OnSend_R_AUCTION_BID(TradeNo, BidPrice);
	}

	/// <summary>
	/// Bid reply. After the top bar and a confirmation, the list on screen is requested again so it
	/// shows the new state. Its reply then refreshes the screen through the list handlers above.
	/// </summary>
	void OnRecv_A_AUCTION_BID(PacketRead reader) {

		int cardTID = 0;
		Result result = Net.GProtocol.OnRecv_A_AUCTION_BID(reader, out cardTID);

		if (result.isOK) {

			MainTopUI.Refresh();

			PlayerBase playerBase = PlayerFactory.BuildNewCard(cardTID);
			if (null != playerBase) {
				MessageBoxUI.Open(MsgType.Ok, null, Utility.GetStringFormat(930782, playerBase.year % 100, playerBase.name));
			}

			var cp = this.sceneMgr.currentScene;

			switch (cp) {

				case MyClubSubScene.Type.AuctionRecruit: {
					MyClubAuctionRecruitScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionRecruitScene>(MyClubSubScene.Type.AuctionRecruit);

					if (null != scene) {

						// In default mode the recruit screen asks for the default list at the
						// recruit page it is on. In search mode it repeats the search with the
						// screen's saved criteria, and if there are no saved criteria (searchInfo
						// is null) nothing is re-requested.
						if (this.auctionMgrX.recruit.isDefault) {
							OnSend_R_AUCTION_DEFAULT_LIST(this.auctionMgrX.recruit.currPage);
						} else {
							if (scene.searchInfo != null) {
								OnSend_R_AUCTION_SEARCH(scene.searchInfo.lstRes, this.auctionMgrX.recruit.currPage, scene.searchInfo.lstsellType);
							}
						}
					}
				}
				break;

				case MyClubSubScene.Type.AuctionInterest: {
					MyClubAuctionInterestScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionInterestScene>(MyClubSubScene.Type.AuctionInterest);
					if (null != scene) {
						OnSend_R_AUCTION_FAVORITE_SEARCH(scene.searchInfo.lstRes, auctionMgrX.interest.currPage, scene.searchInfo.lstsellType);
					}
				} break;
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_BUYOUT(long tradeNo, long price) {
		Net.GProtocol.OnSend_R_AUCTION_BUYOUT(tradeNo, price);
	}

	/// <summary>
	/// Buyout reply. It follows the same refresh path as a bid, with its own confirmation string.
	/// </summary>
	void OnRecv_A_AUCTION_BUYOUT(PacketRead reader) {

		int cardTID = 0	;
		Result result = Net.GProtocol.OnRecv_A_AUCTION_BUYOUT(reader, out cardTID);

		if (result.isOK) {

			MainTopUI.Refresh();

			PlayerBase playerBase = PlayerFactory.BuildNewCard(cardTID);
			if (null != playerBase) {
				MessageBoxUI.Open(MsgType.Ok, null, Utility.GetStringFormat(930494, playerBase.year % 100, playerBase.name));
			}

			var cp = this.sceneMgr.currentScene;

			switch (cp) {

				case MyClubSubScene.Type.AuctionRecruit: {
					MyClubAuctionRecruitScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionRecruitScene>(MyClubSubScene.Type.AuctionRecruit);
					
					if (null != scene) {


						if (this.auctionMgrX.recruit.isDefault) {
							OnSend_R_AUCTION_DEFAULT_LIST(this.auctionMgrX.recruit.currPage);
						} else {
							if (scene.searchInfo != null) {
								OnSend_R_AUCTION_SEARCH(scene.searchInfo.lstRes, this.auctionMgrX.recruit.currPage, scene.searchInfo.lstsellType);
							}
						}
					}
				}
				break;

				case MyClubSubScene.Type.AuctionInterest: {
					MyClubAuctionInterestScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionInterestScene>(MyClubSubScene.Type.AuctionInterest);
					if (null != scene) {
						OnSend_R_AUCTION_FAVORITE_SEARCH(scene.searchInfo.lstRes, this.auctionMgrX.interest.currPage, scene.searchInfo.lstsellType);
					}
				} break;
			}

		} else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_BID_LIST() {
		Net.GProtocol.OnSend_R_AUCTION_BID_LIST();
	}

	/// <summary>
	/// Bid-list reply. Only the AuctionBid sub-scene uses it, through the shared isRefreshAction
	/// choice between Refresh and Apply.
	/// </summary>
	void OnRecv_A_AUCTION_BID_LIST(PacketRead reader) {
		Result result = Net.GProtocol.OnRecv_A_AUCTION_BID_LIST(reader);

		if (result.isOK) {

			var cp = this.sceneMgr.currentScene;

			switch (cp) {
				case MyClubSubScene.Type.AuctionRecruit: {

				} break;

				case MyClubSubScene.Type.AuctionInterest: {

				} break;

				case MyClubSubScene.Type.AuctionBid: {

					MyClubAuctionBidScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionBidScene>(MyClubSubScene.Type.AuctionBid);
					if (null != scene) {
						if (scene.subSceneUI.isRefreshAction) {
							scene.Refresh();
						} else {
							scene.Apply();
						}
					}           
				} break;

				case MyClubSubScene.Type.AuctionHotIssue: {

				} break;

				case MyClubSubScene.Type.AuctionRegist: {

				} break;
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_RECV_SELLER(long tradeNo) {
		Net.GProtocol.OnSend_R_AUCTION_RECV_SELLER(tradeNo);
	}
	/// <summary>
	/// Seller collection reply. The message depends on whether the sale went through (sale,
	/// commission and payout amounts are shown) or failed, and the registration list is requested
	/// again in both cases.
	/// </summary>
	void OnRecv_A_AUCTION_RECV_SELLER(PacketRead reader) {

		AuctionGoodsRecv info = null;
		Result result = Net.GProtocol.OnRecv_A_AUCTION_RECV_SELLER(reader, out info);

		if (result.isOK) {

			PlayerBase playerBase = PlayerFactory.BuildNewCard(info.cardTID);

			if (null != playerBase) {
				if (result.returnCode == ReturnCode.S_AUCTION_SOLD_SUCCESS_RECV) {
					// GetMoneyText formats each amount. The three amounts fill the formatted
					// string in bid, commission, reward order.
					MessageBoxUI.Open(MsgType.Ok, null, Utility.GetStringFormat(930808, playerBase.year % 100, playerBase.name, Utility.GetMoneyText(info.bidPrice), Utility.GetMoneyText(info.commissionPrice), Utility.GetMoneyText(info.rewardPrice))
				                               			, Utility.GetString(930814), null, null, null);
				}

				if (result.returnCode == ReturnCode.S_AUCTION_SOLD_FAIL_RECV) {
					MessageBoxUI.Open(MsgType.Ok, null, Utility.GetStringFormat(930809, playerBase.year % 100, playerBase.name)
					                                   , Utility.GetString(930813), null, null, null);
				}
			}

			// This call is outside the player check, so the list is requested again even if no
			// PlayerBase could be built for the returned cardTID.
			OnSend_R_AUCTION_REGIST_LIST();
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_RECV_BIDDER(long tradeNo) {
		Net.GProtocol.OnSend_R_AUCTION_RECV_BIDDER(tradeNo);
	}
	/// <summary>
	/// Buyer collection reply. It mirrors the seller version and then requests the bid list so the
	/// collected item leaves that screen.
	/// </summary>
	void OnRecv_A_AUCTION_RECV_BIDDER(PacketRead reader) {

		AuctionGoodsRecv info = null;
		Result result = Net.GProtocol.OnRecv_A_AUCTION_RECV_BIDDER(reader, out info);

		if (result.isOK) {

			PlayerBase playerBase = PlayerFactory.BuildNewCard(info.cardTID);

			if (null != playerBase) {
				if (result.returnCode == ReturnCode.S_AUCTION_BUY_SUCCESS_RECV) {
					MessageBoxUI.Open(MsgType.Ok, null, Utility.GetStringFormat(930811, playerBase.year % 100, playerBase.name)
									  , Utility.GetString(930813), null, null, null);
				}

				if (result.returnCode == ReturnCode.S_AUCTION_BUY_FAIL_RECV) {
					MessageBoxUI.Open(MsgType.Ok, null, Utility.GetStringFormat(930810, playerBase.year % 100, playerBase.name, Utility.GetMoneyText(info.bidPrice))
									 , Utility.GetString(930812), null, null, null);
				}
			}

			OnSend_R_AUCTION_BID_LIST();
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_AUCTION_HISTORY_BUY() {
		Net.GProtocol.OnSend_R_AUCTION_HISTORY_BUY();
	}

	/// <summary>
	/// Purchase-history reply. The box opens on the bid tab, and both callbacks are passed on every
	/// call so the box can switch between purchase and registration history by sending the matching
	/// request. A failed reply shows nothing.
	/// </summary>
	void OnRecv_A_AUCTION_HISTORY_BUY(PacketRead reader) {
		
		List<AuctionHistory> listHistory;
		Result result = Net.GProtocol.OnRecv_A_AUCTION_HISTORY_BUY(reader, out listHistory);

		if (result.isOK) {
			MyClubAuctionHistoryBoxUI.Open(MyClubSubScene.Type.AuctionBid, listHistory, () => { OnSend_R_AUCTION_HISTORY_BUY(); }, () => { OnSend_R_AUCTION_HISTORY_REGIST(); });
		}
	}

	public void OnSend_R_AUCTION_HISTORY_REGIST() {
		Net.GProtocol.OnSend_R_AUCTION_HISTORY_REGIST();
	}

	/// <summary>
	/// Registration-history reply. It opens the same box on the registration tab with the same two
	/// callbacks.
	/// </summary>
	void OnRecv_A_AUCTION_HISTORY_REGIST(PacketRead reader) {

		List<AuctionHistory> listHistory;
		Result result = Net.GProtocol.OnRecv_A_AUCTION_HISTORY_REGIST(reader, out listHistory);

		if (result.isOK) {
			MyClubAuctionHistoryBoxUI.Open(MyClubSubScene.Type.AuctionRegist, listHistory, () => { OnSend_R_AUCTION_HISTORY_BUY(); }, () => { OnSend_R_AUCTION_HISTORY_REGIST(); });
		}
	}

	public void OnSend_R_AUCTION_HOT_ISSUE_PLAYER(byte pagePivot) {
		Net.GProtocol.OnSend_R_AUCTION_HOT_ISSUE_PLAYER(pagePivot);
	}

	/// <summary>
	/// Hot-issue reply. It turns the returned index entries into slot data and hands the page to
	/// the hot-issue screen. Nothing is built when that screen is not current.
	/// </summary>
	void OnRecv_A_AUCTION_HOT_ISSUE_PLAYER(PacketRead reader) {

		AuctionHotIssueInfo datalist;
		List<AuctionHotIssueItemInfo> indexList;

		Result result = Net.GProtocol.OnRecv_A_AUCTION_HOT_ISSUE_PLAYER(reader, out datalist, out indexList);
		if (result.isOK) {

			MyClubAuctionHotIssueScene prevPlayerListScene = this.scene.sceneMgr.GetCurrentScene<MyClubAuctionHotIssueScene>(MyClubSubScene.Type.AuctionHotIssue);
			if (prevPlayerListScene != null) {

				// lstPlayerDatas is replaced on each reply, not added to, so each page holds only
				// the entries from this reply, in server order.
				datalist.lstPlayerDatas = new List<MyClubAuctionHotIssueScene.SlotData>();
				for(int i = 0; i < indexList.Count; i++) {

					MyClubAuctionHotIssueScene.SlotData playerData = new MyClubAuctionHotIssueScene.SlotData(indexList[i].type, indexList[i].cardTID, indexList[i].value);

					datalist.lstPlayerDatas.Add(playerData);
                }

				prevPlayerListScene.RefreshPage(datalist);


			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	/// <summary>
	/// Auction event notices are only parsed here. Any state change happens inside GProtocol, and
	/// the screen is not updated.
	/// </summary>
	void OnRecv_E_AUCTION_SOLD_FAIL(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_E_AUCTION_SOLD_FAIL(reader);
		
		if (result.isOK) { 
		
		}
	}

	void OnRecv_E_AUCTION_BID_SUCCESSFUL(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_E_AUCTION_BID_SUCCESSFUL(reader);

		if (result.isOK) {

		}
	}

	void OnRecv_E_AUCTION_BID_FAIL(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_E_AUCTION_BID_FAIL(reader);

		if (result.isOK) {

		}
	}


	//==================================================================================
	//
	//	Season
	//
	///////////////////////////////////////////////////////////////////////////////////
	private Season seasonMgr { get { return this.myClubMgr.season; } }

	/// <summary>
	/// Each property returns the current sub-scene object only when currentScene matches its type,
	/// and null otherwise. Because currentScene has one value at a time, at most one of these four
	/// is non-null.
	/// </summary>
	private MyClubLoadScene loadScene { get { return (sceneMgr.currentScene == MyClubSubScene.Type.Load) ? sceneMgr.currentObject as MyClubLoadScene : null; } }
	private MyClubSeasonLoadScene seasonLoadScene { get { return (sceneMgr.currentScene == MyClubSubScene.Type.SeasonLoad) ? sceneMgr.currentObject as MyClubSeasonLoadScene : null; } }
	private MyClubSeasonStartScene seasonStartScene { get { return (sceneMgr.currentScene == MyClubSubScene.Type.SeasonStart) ? sceneMgr.currentObject as MyClubSeasonStartScene : null; } }
	private MyClubSeasonResultScene resultScene { get { return (sceneMgr.currentScene == MyClubSubScene.Type.SeasonResult) ? sceneMgr.currentObject as MyClubSeasonResultScene : null; } }

	public void OnSend_R_SEASON_PLAY_INFO() {
		Net.GProtocol.OnSend_R_SEASON_PLAY_INFO();
	}

	/// <summary>
	/// Play-info reply. Each screen check below is independent, but only the one matching the
	/// current sub-scene runs. On the Load screen the club's load state is also set to Complete
	/// before loading moves on.
	/// </summary>
	void OnRecv_A_SEASON_PLAY_INFO(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_PLAY_INFO(reader);
		if (result.isOK) {

			if (this.seasonLoadScene != null) {
				this.seasonLoadScene.NextLoad();
			}

			if (this.seasonStartScene != null) {
				this.seasonStartScene.Refresh();
			}

			if (this.loadScene != null) {
				myClubMgr.SetLoadState(LoadState.Complete);
				this.loadScene.NextLoad();
			}
		}
	}

	public void OnSend_R_SEASON_INFO() {
		Net.GProtocol.OnSend_R_SEASON_INFO();
	}

	/// <summary>
	/// Season-info reply. A normal success moves on whichever load screen is current.
	/// </summary>
	void OnRecv_A_SEASON_INFO(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_INFO(reader);
		if (result.isOK) {

			if (this.loadScene != null) {
				myClubMgr.SetLoadState(LoadState.Complete);
				this.loadScene.NextLoad();
			}

			if (this.seasonLoadScene != null) {
				this.seasonLoadScene.NextLoad();
			}
		}
		else if (result.server == 21302 || result.client == 1001) {

			// The two codes checked just above (server 21302 or client 1001) are not treated as
			// failures. The club load still completes, and the season load screen goes to
			// SeasonStart instead of moving on.
			if (this.loadScene != null) {
				myClubMgr.SetLoadState(LoadState.Complete);
				this.loadScene.NextLoad();
			}

			if (this.seasonLoadScene != null) {
				this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonStart, false);
			}

		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	public void OnSend_R_SEASON_INFO_TEAM() {
		Net.GProtocol.OnSend_R_SEASON_INFO_TEAM();
	}

	/// <summary>
	/// The team and record replies only move the season load screen on to its next step. They do
	/// nothing on other screens.
	/// </summary>
	void OnRecv_A_SEASON_INFO_TEAM(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_INFO_TEAM(reader);
		if (result.isOK) {
			if (this.seasonLoadScene != null) {
				this.seasonLoadScene.NextLoad();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	public void OnSend_R_SEASON_INFO_RECORD() {
		Net.GProtocol.OnSend_R_SEASON_INFO_RECORD();
	}

	void OnRecv_A_SEASON_INFO_RECORD(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_INFO_RECORD(reader);
		if (result.isOK) {
			if (this.seasonLoadScene != null) {
				this.seasonLoadScene.NextLoad();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	public void OnSend_R_SEASON_INFO_ROUND() {
		Net.GProtocol.OnSend_R_SEASON_INFO_ROUND();
	}

	/// <summary>
	/// Round-info reply. During season loading it marks loading Complete and moves on. On any other
	/// screen it opens the SeasonInfo sub-scene.
	/// </summary>
	void OnRecv_A_SEASON_INFO_ROUND(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_INFO_ROUND(reader);
		if (result.isOK) {

			if (this.seasonLoadScene != null) {
				this.seasonMgr.OnLoadState(SeasonLoadState.Complete);
				this.seasonLoadScene.NextLoad();
			}
			else {
				this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonInfo, false);
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	public void OnSend_R_SEASON_START(int level, int teamTID) {
		// The level is narrowed to a byte, so only values 0–255 arrive unchanged. A level of 3 is
		// sent as 3, while 300 would be sent as 44.
		Net.GProtocol.OnSend_R_SEASON_START((byte)(level), teamTID);
	}

	/// <summary>
	/// A started season goes to SeasonLoad, which then requests the season data in steps through
	/// the replies above.
	/// </summary>
	void OnRecv_A_SEASON_START(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_START(reader);
		if (result.isOK) {
			this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonLoad, false);
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	public void OnSend_R_SEASON_END() {
		Net.GProtocol.OnSend_R_SEASON_END();
	}

	/// <summary>
	/// Season-end reply. The season is cleaned up, then the result screen is shown or left
	/// depending on where the player is.
	/// </summary>
	void OnRecv_A_SEASON_END(PacketRead reader) {

		MyClubSeasonEndData seasonEndData = null;

		Result result = Net.GProtocol.OnRecv_A_SEASON_END(reader, out seasonEndData);
		if (result.isOK) {
			// seasonState is read before CleanUp is called, so the branch below uses the value
			// from before the clean-up.
			LeagueSeason.ProgressState seasonState = this.myClubMgr.season.seasonState;

			this.seasonMgr.CleanUp();

			// If the result screen is not current, the SeasonResult screen opens. From the result
			// screen, EndToMain leads to MainMenu and End leads to SeasonStart, and any other
			// state leaves the sub-scene unchanged.
			if (this.resultScene != null) {
				if (seasonState == LeagueSeason.ProgressState.EndToMain) {
					this.scene.ChangeSubScene(MyClubSubScene.Type.MainMenu, false);
				}
				else if (seasonState == LeagueSeason.ProgressState.End) {
					this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonStart, false);
				}

			}
			else {
				scene.ChangeSubScene(MyClubSubScene.Type.SeasonResult, false);
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	public void OnSend_R_SEASON_DESTROY() {
		Net.GProtocol.OnSend_R_SEASON_DESTROY();
	}

	void OnRecv_A_SEASON_DESTROY(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_DESTROY(reader);
		if (result.isOK) {
			this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonStart, false);
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	public void OnSend_R_SEASON_MATCH_CONTINUE() {
		Net.GProtocol.OnSend_R_SEASON_MATCH_CONTINUE();
	}

	/// <summary>
	/// Match-continue reply. Success restarts the match, while client code 1005 goes to
	/// SeasonMatchFinish without an error box.
	/// </summary>
	void OnRecv_A_SEASON_MATCH_CONTINUE(PacketRead reader) {
		Result result = Net.GProtocol.OnRecv_A_SEASON_MATCH_CONTINUE(reader);

		if (result.isOK) {
			this.scene.OnMatchStart();
		} else if (result.client == 1005) {
			this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonMatchFinish, false);
		} else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	//	일반 리그 메치 관련 패킷 처리
	public void OnSend_R_SEASON_PENNANTRACE_MATCHSTART(Match.PlayType playType, int uniformTID, int itemUID) {
		// The play type is converted to the byte the packet carries before sending.
		Net.GProtocol.OnSend_R_SEASON_MATCH_START(LeagueManager.ConvertPlayTypeToByte(playType), uniformTID, itemUID);
	}

	void OnRecv_A_SEASON_PENNANTRACE_MATCHSTART(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_MATCH_START(reader);
		if (result.isOK) {
			this.scene.OnMatchStart();
		} else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	//	일반 리그에서 다음게임으로 넘어가기 위한 패킷 처리
	public void OnSend_N_SEASON_PENNANTRACE_MATCHEND(int league) {
		// Notification variant of match end, taking a league argument. Only the request variant
		// below has its reply handled here.
		Net.GProtocol.OnSend_N_SEASON_MATCH_END(league);
	}

	public void OnSend_R_SEASON_PENNANTRACE_MATCHEND() {
		Net.GProtocol.OnSend_R_SEASON_MATCH_END();
	}

	/// <summary>
	/// A finished regular-season match leads to SeasonMatchResult.
	/// </summary>
	void OnRecv_A_SEASON_PENNANTRACE_MATCHEND(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_MATCH_END(reader);
		if (result.isOK) {
			this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonMatchResult, false);
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}

	}

	public void OnSend_R_SEASON_PENNANTRACE_BREAKTIME() {
		Debug.LogError("!!! TODO !!!");
		OnRecv_A_SEASON_PENNANTRACE_BREAKTIME(null);
	}

	void OnRecv_A_SEASON_PENNANTRACE_BREAKTIME(PacketRead reader) {
		Debug.LogError("!!! TODO !!!");
	}

	//	포스트 시즌 리그 메치 관련 패킷 처리
	public void OnSend_R_SEASON_REWARD() {
		Net.GProtocol.OnSend_R_SEASON_REWARD();
	}

	/// <summary>
	/// Season reward reply. It opens SeasonSeriesResult with true as the second argument, where the
	/// postseason reward reply passes false. The series type is read out but the scene change does
	/// not depend on it.
	/// </summary>
	void OnRecv_A_SEASON_REWARD(PacketRead reader) {
		LeagueSeason.SeriesType season = LeagueSeason.SeriesType.None;
		Result result = Net.GProtocol.OnRecv_A_SEASON_REWARD(reader, out season);
		if (result.isOK) {
			this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonSeriesResult, true);
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}


	public void OnSend_R_SEASON_POSTSEASON_INFO() {
		Net.GProtocol.OnSend_R_SEASON_POSTSEASON_INFO();
	}

	/// <summary>
	/// Postseason info reply. It closes the season result box, then either advances the season load
	/// (state MatchInfo) or moves straight to the next round scene.
	/// </summary>
	void OnRecv_A_SEASON_POSTSEASON_INFO(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_POSTSEASON_INFO(reader);
		if (result.isOK) {
			MyClubSeasonResultBoxUI.Close();

			if (this.seasonLoadScene != null) {
				this.seasonMgr.OnLoadState(SeasonLoadState.MatchInfo);
				this.seasonLoadScene.NextLoad();
			}
			else {
				// OnNextRound(false) here and OnNextRound(true) after a simulation give the two
				// ways of reaching the next round. The returned NextRound picks the scene through
				// ChangeSeasonScene.
				LeagueSeason.NextRound nextRound = this.seasonMgr.scheduleMgr.OnNextRound(false);
				this.scene.ChangeSeasonScene(nextRound);
			}


		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}

	}

	public void OnSend_R_SEASON_POSTSEASON_MATCHSTART(Match.PlayType playType, int uniformTID, int awayTeamTID, int homeTeamTID, int itemUID) {

		// The postseason request also carries the away and home team IDs alongside the play type,
		// uniform and item.
		Net.GProtocol.OnSend_R_SEASON_POSTSEASON_MATCH_START(LeagueManager.ConvertPlayTypeToByte(playType), uniformTID, awayTeamTID, homeTeamTID, itemUID);
	}

	void OnRecv_A_SEASON_POSTSEASON_MATCHSTART(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_POSTSEASON_MATCH_START(reader);
		if (result.isOK) {
			this.scene.OnMatchStart();
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	public void OnSend_R_SEASON_POSTSEASON_MATCHEND() {
		Net.GProtocol.OnSend_R_SEASON_POSTSEASON_MATCH_END();
	}

	void OnRecv_A_SEASON_POSTSEASON_MATCHEND(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_POSTSEASON_MATCH_END(reader);
		if (result.isOK) {
			this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonMatchResult, false);

		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	public void OnSend_R_SEASON_POSTSEASON_SIMULATION(LeagueSeason.SeriesType seriesType, int sendStartRoundNumber) {
		Net.GProtocol.OnSend_R_SEASON_POSTSEASON_SIMULATION(seriesType, sendStartRoundNumber);
	}

	/// <summary>
	/// A simulated postseason reply moves directly to the next round's scene.
	/// </summary>
	void OnRecv_A_SEASON_POSTSEASON_SIMULATION(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_SEASON_POSTSEASON_SIMULATION(reader);
		if (result.isOK) {

			LeagueSeason.NextRound nextRound = this.seasonMgr.scheduleMgr.OnNextRound(true);
			this.scene.ChangeSeasonScene(nextRound);

		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}


	//	보상을 받았다.
	public void OnSend_R_SEASON_POSTSEASON_REWARD() {
		Net.GProtocol.OnSend_R_SEASON_POSTSEASON_REWARD();
	}

	/// <summary>
	/// Postseason reward reply. It shows the series result screen with false as the second
	/// argument.
	/// </summary>
	void OnRecv_A_SEASON_POSTSEASON_REWARD(PacketRead reader) {
		Result result = Net.GProtocol.OnRecv_A_SEASON_POSTSEASON_REWARD(reader);
		if (result.isOK) {
			this.scene.ChangeSubScene(MyClubSubScene.Type.SeasonSeriesResult, false);
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		}
	}

	/// <summary>
	/// Applies server-supplied team IDs to the user's current match only when that match is an
	/// all-star game. Otherwise it logs an error and calls Debug.Break, which pauses play in the
	/// Unity editor.
	/// </summary>
	static void OnCorrectAllStarTeamInfo(int awayTeamTID, int homeTeamTID) {
		LeagueSeason.MatchPlay matchPlay = Singleton<LeagueManager>.Inst.scheduleMgr.GetUserMatchPlay();
		if ((matchPlay != null) && matchPlay.isAllStar) {
			matchPlay.matchInfo.ResetAwayTeamID(awayTeamTID, true);
			matchPlay.matchInfo.ResetHomeTeamID(homeTeamTID, true);
		}
		else {
			Debug.LogError("!!!--ERROR--!!!");
			Debug.Break();
		}
	}

	public void OnSend_R_SEASON_ALLSTAR_MATCHSTART() {
		OnRecv_A_SEASON_ALLSTAR_MATCHSTART(null);
	}

	void OnRecv_A_SEASON_ALLSTAR_MATCHSTART(PacketRead reader) {
	}

	public void OnSend_R_SEASON_ALLSTAR_MATCHEND() {
		Debug.LogError("!!! TODO !!!");
	}

	void OnRecv_A_SEASON_ALLSTAR_MATCHEND(PacketRead reader) {
		Debug.LogError("!!! TODO !!!");
	}

	//==================================================================================
	//
	//	Change Lineup
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_LINEUP_SWAP(int srcUID, int dstUID) {
		Net.GProtocol.OnSend_R_MYCLUB_LINEUP_SWAP(srcUID, dstUID);
	}

	/// <summary>
	/// Lineup-swap reply. It always closes the lineup change UI, passing true only on success.
	/// </summary>
	void OnRecv_A_MYCLUB_LINEUP_SWAP(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_LINEUP_SWAP(reader);
		if (result.isOK) {
			LineupChangeUI.Close(true);
		}
		else {

			// isClientOK without isOK means the client side parsed the reply but the server
			// refused, so the server's message is shown.
			if (result.isClientOK) {

				LineupChangeUI.Close(false);

				MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
			}
			else {
				LineupChangeUI.Close(false);

				string errorMsg = null;
				// Client-side codes are mapped to fixed restart messages. Codes 3 and 4 share one
				// text, and any other code leaves errorMsg null when the box opens.
				switch (result.client) {
					case 1: errorMsg = "선수 교체에 실패했습니다.\n게임을 재시작해 주세요."; break;
					case 2: errorMsg = "선수를 찾지 못했습니다. \n 게임을 재시작해 주세요."; break;
					case 3:
					case 4: errorMsg = "선수의 정보가 서버와 맞지 않습니다.\n게임을 재시작해 주세요."; break;
				}

				MessageBoxUI.Open(MsgType.Ok, errorMsg);
			}
		}
	}

	//==================================================================================
	//
	//	Swap From Inventory
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_LINEUP_REGIST_FROM_INVEN(int lineupCardUID, int invenCardUID) {
		Net.GProtocol.OnSend_R_MYCLUB_LINEUP_REGIST_FROM_INVEN(lineupCardUID, invenCardUID);
	}

	/// <summary>
	/// Inventory-to-lineup reply. The branch order is the reverse of the swap handler: a
	/// client-side failure shows the raw returnCode in the text, and a server refusal shows the
	/// result message.
	/// </summary>
	void OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_INVEN(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_INVEN(reader);
		if (result.isOK) {
			LineupChangeUI.Close(true);
		}
		else {

			if (!result.isClientOK) {

				LineupChangeUI.Close(false);

				MessageBoxUI.Open(MsgType.Ok, string.Format("선수 교체를 실패했습니다.\nERROR CODE : {0}", result.returnCode));
			}
			else {
				LineupChangeUI.Close(false);

				MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
			}
		}
	}

	//==================================================================================
	//
	//	Swap From Storage
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_LINEUP_REGIST_FROM_FARM(int lineupCardUID, int invenCardUID) {
		Net.GProtocol.OnSend_R_MYCLUB_LINEUP_REGIST_FROM_FARM(lineupCardUID, invenCardUID);
	}

	/// <summary>
	/// Storage-to-lineup and position-swap replies close the lineup change UI with the outcome and
	/// show the result message on failure.
	/// </summary>
	void OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_FARM(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_FARM(reader);
		if (result.isOK) {
			LineupChangeUI.Close(true);
		} else {
			LineupChangeUI.Close(false);
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	Lineup position swap
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_POSITION_SWAP(int srcUID, int dstUID) {
		Net.GProtocol.OnSend_R_MYCLUB_POSITION_SWAP(srcUID, dstUID);
	}

	void OnRecv_A_MYCLUB_POSITION_SWAP(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_POSITION_SWAP(reader);
		if (result.isOK) {
			LineupChangeUI.Close(true);
		}
		else {
			LineupChangeUI.Close(false);

			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	Lineup auto setting
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_LINEUP_AUTOSETTING(List<OptimizerData> opList, List<int> secondList) {
		Net.GProtocol.OnSend_R_MYCLUB_LINEUP_AUTOSETTING(opList, secondList);
	}

	/// <summary>
	/// Auto-setting reply. On success it refreshes the lineup screen and shows a confirmation but
	/// does not close LineupChangeUI. Only the failure branch closes it.
	/// </summary>
	void OnRecv_A_MYCLUB_LINEUP_AUTOSETTING(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_LINEUP_AUTOSETTING(reader);
		if (result.isOK) {

			TeamManageLineupScene lineupScene = scene.sceneMgr.GetCurrentScene<TeamManageLineupScene>(MyClubSubScene.Type.TeamManageLineup);
			if (null != lineupScene) {
				lineupScene.Refresh();
			}

			MessageBoxUI.Open(MsgType.Ok, 930087);
			//자동설정이 완료되었습니다.

		}
		else {
			LineupChangeUI.Close(false);

			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	사육장 슬롯 확장
	//
	///////////////////////////////////////////////////////////////////////////////////

	public void OnSend_R_MYCLUB_FARM_EXTEND(int currentStorageSize) {
		// The size is narrowed to short, so only values from -32768 to 32767 arrive unchanged.
		Net.GProtocol.OnSend_R_MYCLUB_FARM_EXTEND((short)currentStorageSize);
	}

	/// <summary>
	/// Storage and inventory extension replies both refresh the top bar (the cost may change
	/// currency), confirm, and refresh the storage screen if it is current.
	/// </summary>
	void OnRecv_A_MYCLUB_FARM_EXTEND(PacketRead reader) {
		Result result = Net.GProtocol.OnRecv_A_MYCLUB_FARM_EXTEND(reader);
		if (result.isOK) {
			MainTopUI.Refresh();

			MessageBoxUI.Open(MsgType.Ok, 930021);
			//사육장 슬롯이 확장되었습니다.

			TeamManageStorageManageScene storageScene = scene.sceneMgr.GetCurrentScene<TeamManageStorageManageScene>(MyClubSubScene.Type.TeamManageStorageManage);
			if (null != storageScene) {
				storageScene.Refresh();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	Inventory 슬롯 확장
	//
	///////////////////////////////////////////////////////////////////////////////////

	public void OnSend_R_MYCLUB_INVENTORY_EXTEND(int currentInvenSize) {
		Net.GProtocol.OnSend_R_MYCLUB_INVENTORY_EXTEND((short)currentInvenSize);
	}

	void OnRecv_A_MYCLUB_INVENTORY_EXTEND(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_INVENTORY_EXTEND(reader);
		if (result.isOK) {
			MainTopUI.Refresh();

			MessageBoxUI.Open(MsgType.Ok, 930020);
			//인벤토라 슬롯이 확장되었습니다.

			TeamManageStorageManageScene storageScene = scene.sceneMgr.GetCurrentScene<TeamManageStorageManageScene>(MyClubSubScene.Type.TeamManageStorageManage);
			if (null != storageScene) {
				storageScene.Refresh();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	사육장 등록
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_FARM_REGIST(List<PlayerBase> lst) {
		Net.GProtocol.OnSend_R_MYCLUB_FARM_REGIST(lst);
	}

	/// <summary>
	/// Storage registration reply. It reports the move in a message built from the returned player
	/// info and refreshes the storage screen with its selection cleared.
	/// </summary>
	void OnRecv_A_MYCLUB_FARM_REGIST(PacketRead reader) {

		LineupMoveInfo info;
		Result result = Net.GProtocol.OnRecv_A_MYCLUB_FARM_REGIST(reader, out info);
		if (result.isOK) {
			string message = null;
			// Two-digit year for the message: 1998 gives 1998 % 100 = 98.
			int year = info.playerBase.year % 100;


			// A positive count picks the string that also includes the number moved. A count of 0
			// picks the version without it.
			if (0 < info.count) {
				message = Utility.GetStringFormat(930028, year, info.playerBase.name, info.count);
			}
			else {
				message = Utility.GetStringFormat(930027, year, info.playerBase.name);
			}

			MessageBoxUI.Open(MsgType.Ok, message);

			TeamManageStorageManageScene storageScene = scene.sceneMgr.GetCurrentScene<TeamManageStorageManageScene>(MyClubSubScene.Type.TeamManageStorageManage);
			if (null != storageScene) {
				storageScene.subSceneUI.ClearSel();
				storageScene.Refresh();
			}
		}
		else {
			// Server code 20608 gets its own message showing how many players are selected against
			// the remaining storage slots. That message appears only when the storage screen is
			// current, and on any other screen this code shows nothing.
			if (result.server == 20608) {

				TeamManageStorageManageScene storageScene = scene.sceneMgr.GetCurrentScene<TeamManageStorageManageScene>(MyClubSubScene.Type.TeamManageStorageManage);
				if (null != storageScene) {
					int count = storageScene.subSceneUI.setInfo_Second.selectedList.Count;
					string message = Utility.GetStringFormat(930351, count, Singleton<MyClubManager>.Inst.roster.remainStorageCount);
					//"보유선수에서 사육장으로 이동할 {0} 선수보다\n사육장의 공석이 {1} 명 적습니다."
					MessageBoxUI.Open(MsgType.Ok, message);
				}
			}
			else
				MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	사육장 해제
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_FARM_REGIST_CANCEL(List<PlayerBase> lst) {
		Net.GProtocol.OnSend_R_MYCLUB_FARM_REGIST_CANCEL(lst);
	}

	/// <summary>
	/// Storage release reply. Unlike registration, it clears and refreshes the storage screen
	/// before showing the message.
	/// </summary>
	void OnRecv_A_MYCLUB_FARM_REGIST_CANCEL(PacketRead reader) {

		LineupMoveInfo info;
		Result result = Net.GProtocol.OnRecv_A_MYCLUB_FARM_REGIST_CANCEL(reader, out info);
		if (result.isOK) {

			string message = null;
			int year = info.playerBase.year % 100;
			if (0 < info.count) {
				message = Utility.GetStringFormat(930030, year, info.playerBase.name, info.count);
				//"{0} {1}선수를 {2}명 -> 보유선수로 이동했습니다."
			}
			else {
				message = Utility.GetStringFormat(930029, year, info.playerBase.name);
				//"{0} {1}선수를 -> 보유선수로 이동했습니다."
			}

			TeamManageStorageManageScene storageScene = scene.sceneMgr.GetCurrentScene<TeamManageStorageManageScene>(MyClubSubScene.Type.TeamManageStorageManage);
			if (null != storageScene) {
				storageScene.subSceneUI.ClearSel();
				storageScene.Refresh();
			}

			MessageBoxUI.Open(MsgType.Ok, message);
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	Staff Regist
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_HEADCOACH_RECRUIT(int isNew, int cost) {
		Net.GProtocol.OnSend_R_MYCLUB_HEADCOACH_RECRUIT(isNew, cost);
	}

	/// <summary>
	/// Head-coach reply. After the top bar and the option screen refresh, OnRecruitHeadCoach is
	/// called with false and then with true, in that order.
	/// </summary>
	void OnRecv_A_MYCLUB_HEADCOACH_RECRUIT(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_HEADCOACH_RECRUIT(reader);
		if (result.isOK) {

			MainTopUI.Refresh();

			TeamManageOptionScene optionScene = scene.sceneMgr.GetCurrentScene<TeamManageOptionScene>(MyClubSubScene.Type.TeamManageOption);
			if (null != optionScene) {
				optionScene.Refresh();
				optionScene.OnRecruitHeadCoach(false);
				optionScene.OnRecruitHeadCoach(true);
			}


		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	public void OnSend_R_MYCLUB_STAFF_RECRUIT(int type, int grade) {
		Net.GProtocol.OnSend_R_MYCLUB_STAFF_RECRUIT(type, grade);
	}

	/// <summary>
	/// Staff recruit reply. It refreshes the top bar and, if current, the staff screen.
	/// </summary>
	void OnRecv_A_MYCLUB_STAFF_RECRUIT(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_STAFF_RECRUIT(reader);
		if (result.isOK) {

			MainTopUI.Refresh();

			TeamManageStaffScene staffScene = scene.sceneMgr.GetCurrentScene<TeamManageStaffScene>(MyClubSubScene.Type.TeamManageStaff);
			if (null != staffScene) {
				staffScene.Refresh();
			}


		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	Option_Patch Regist
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_PATCH_EQUIP(int invenID) {
		Net.GProtocol.OnSend_R_MYCLUB_PATCH_EQUIP(invenID);
	}

	/// <summary>
	/// The patch and uniform equip/unequip replies share one pattern: refresh the option screen if
	/// it is current on success, and show the result message on failure.
	/// </summary>
	void OnRecv_A_MYCLUB_PATCH_EQUIP(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_PATCH_EQUIP(reader);
		if (result.isOK) {
			TeamManageOptionScene optionScene = scene.sceneMgr.GetCurrentScene<TeamManageOptionScene>(MyClubSubScene.Type.TeamManageOption);
			if (null != optionScene) {
				optionScene.Refresh();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	public void OnSend_R_MYCLUB_PATCH_UNEQUIP() {
		Net.GProtocol.OnSend_R_MYCLUB_PATCH_UNEQUIP();
	}

	void OnRecv_A_MYCLUB_PATCH_UNEQUIP(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_PATCH_UNEQUIP(reader);
		if (result.isOK) {
			TeamManageOptionScene optionScene = scene.sceneMgr.GetCurrentScene<TeamManageOptionScene>(MyClubSubScene.Type.TeamManageOption);
			if (null != optionScene) {
				optionScene.Refresh();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	Option_Uniform Regist
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_MYCLUB_UNIFORM_EQUIP(int uID) {
		Net.GProtocol.OnSend_R_MYCLUB_UNIFORM_EQUIP(uID);
	}

	void OnRecv_A_MYCLUB_UNIFORM_EQUIP(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_MYCLUB_UNIFORM_EQUIP(reader);
		if (result.isOK) {
			TeamManageOptionScene optionScene = scene.sceneMgr.GetCurrentScene<TeamManageOptionScene>(MyClubSubScene.Type.TeamManageOption);
			if (null != optionScene) {
				optionScene.Refresh();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	public void OnSend_R_MYCLUB_UNIFORM_UNEQUIP() {
		Net.GProtocol.OnSend_R_MYCLUB_UNIFORM_UNEQUIP();
	}

	void OnRecv_A_MYCLUB_UNIFORM_UNEQUIP(PacketRead reader) {
		Result result = Net.GProtocol.OnRecv_A_MYCLUB_UNIFORM_UNEQUIP(reader);
		if (result.isOK) {
			TeamManageOptionScene optionScene = scene.sceneMgr.GetCurrentScene<TeamManageOptionScene>(MyClubSubScene.Type.TeamManageOption);
			if (null != optionScene) {
				optionScene.Refresh();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	옵션 아이템 폐기
	//
	///////////////////////////////////////////////////////////////////////////////////
	public void OnSend_R_INVENTORY_ITEM_DELETE(int invenUID) {
		Net.GProtocol.OnSend_R_INVENTORY_ITEM_DELETE(invenUID);
	}

	/// <summary>
	/// Item-delete reply. It refreshes the option screen. The deleted item's TID is returned but
	/// not shown.
	/// </summary>
	void OnRecv_A_INVENTORY_ITEM_DELETE(PacketRead reader) {

		int itemTID;
		Result result = Net.GProtocol.OnRecv_A_INVENTORY_ITEM_DELETE(reader, out itemTID);
		if (result.isOK) {
			TeamManageOptionScene optionScene = scene.sceneMgr.GetCurrentScene<TeamManageOptionScene>(MyClubSubScene.Type.TeamManageOption);
			if (null != optionScene) {
				optionScene.Refresh();
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림", null, null, null);
		}
	}

	//==================================================================================
	//
	//	Versus
	//
	///////////////////////////////////////////////////////////////////////////////////

	#region ==================================================================================
	//protocol block 마이클럽 버서스

	public void OnSend_R_VERSUS_LOBBY_INFO(byte type) {

		// Entering the lobby sends four requests together: lobby info plus the user, pitcher and
		// batter top ranks. While no record box is open, the rank replies store their data in
		// MyClubManager and call Counting.
		Net.GProtocol.OnSend_R_VERSUS_LOBBY_INFO(type);

		//특별한 알림 없이 응답 패킷 처리할 요청들
		Net.GProtocol.OnSend_R_VERSUS_USER_TOP_RANK(1, 3, 1);
		// The pitcher and batter requests pass the lobby type as their first argument. The
		// user-rank request uses fixed arguments.
		Net.GProtocol.OnSend_R_VERSUS_PLAYER_PITCHER_TOP_RANK(type, 0, 1);
		Net.GProtocol.OnSend_R_VERSUS_PLAYER_BATTER_TOP_RANK(type, 0, 1);
	}
    /// <summary>
    /// Lobby-info reply. It reads the versus type, a season value and a flag, then may show a wait
    /// overlay or a matched-game prompt before counting the reply in PacketCacheManager.
    /// </summary>
    void OnRecv_A_VERSUS_LOBBY_INFO(PacketRead reader) {

		byte btType = 0;
		byte season = 0;
		bool positiveFlag = false;

		PacketCacheManager packetCacheMgr = Singleton<PacketCacheManager>.Inst;
		Result result = Net.GProtocol.OnRecv_A_VERSUS_LOBBY_INFO( reader,ref btType,ref season,ref positiveFlag);
        if(result.isOK) {

			// With season 1 the waiting overlay is switched on. OnRecv_E_VERSUS_SEASON_REWARD
			// switches it off when the reward notice arrives.
			if (season == 1) {
				WaitingUI.Active(true);
			}

            // When positiveFlag is set, an OK/Cancel box offers to continue a matched game. OK
            // sends the continue request for Action or for Highlight depending on btType, and
            // Cancel sends nothing.
            if(positiveFlag) {
                MessageBoxUI.Open(MsgType.OkCancel,(msgID)=> {

                    if(msgID == MsgID.Ok) {

						if (btType == (byte)MyClub.VersusType.Action) {
							OnSend_R_VERSUS_ACTION_Q_MATCH_CONTINUE();
						}
						else {
							OnSend_R_VERSUS_HIGHLIGHT_MATCH_CONTINUE();
						}
                    }

                },Utility.GetStringFormat(930318,
					btType == (byte)VersusType.Action ? Utility.GetString(930269) : Utility.GetString(930267)),//{0} 모드 매칭이 완료됐습니다.
                      Utility.GetStringFormat(930319,
                        btType == (byte)VersusType.Action?Utility.GetString(930269):Utility.GetString(930267)),//{0} 모드 매칭이 완료되었습니다. 매칭된 상대와 경기를 시작하시겠습니까?
                             null,null,null);
            }

			MyClubSubScene.Type sceneType = btType == (byte)VersusType.Action ? MyClubSubScene.Type.VersusAction : MyClubSubScene.Type.VersusHighlight;
			MyClubVersusLobbyScene scene = this.scene.sceneMgr.GetCurrentScene<MyClubVersusLobbyScene>(sceneType);

			// Counting runs on every successful lobby reply, whichever versus screen is showing.
			packetCacheMgr.Counting();

		} else {
            MessageBoxUI.Open(MsgType.Ok,null,result.GetMessage(),Utility.GetString(900085),null,null,null);
        }
    }

    /// <summary>
    /// Versus season-reward notice. It clears the waiting overlay set by the lobby reply and
    /// applies the lobby screen for the reward's versus type.
    /// </summary>
    void OnRecv_E_VERSUS_SEASON_REWARD(PacketRead reader) {

        MyClubVersusSeasonReward seasonReward = null;

        Result result = Net.GProtocol.OnRecv_E_VERSUS_SEASON_REWARD(reader,out seasonReward);

        if(result.isOK) {

			WaitingUI.Active(false);

			// A seasonIdx of 0 skips the reward box. Otherwise the reward box opens, and closing
			// it opens the season-start box for the same versus type.
			if (seasonReward.seasonIdx != 0) {
				MyClubVersusSeasonRewardBoxUI.Open(seasonReward, () => {
					MyClub.VersusInfo info = seasonReward.type == MyClub.VersusType.Action ? this.myClubMgr.versus.action : this.myClubMgr.versus.highlight;
					MyClubVersusSeasonStartBoxUI.Open(info);
				});
			}


			MyClubSubScene.Type sceneType = seasonReward.type == MyClub.VersusType.Action ? MyClubSubScene.Type.VersusAction : MyClubSubScene.Type.VersusHighlight;
			MyClubVersusLobbyScene scene = (MyClubVersusLobbyScene)this.scene.sceneMgr.GetCurrentScene<MyClubVersusLobbyScene>(sceneType);
			if(null != scene) {

				scene.Apply();

			}

		}
	}

	public void OnSend_R_VERSUS_RECORD_MATCH_HISTORY(byte btType,int page) {
        Net.GProtocol.OnSend_R_VERSUS_RECORD_MATCH_HISTORY(btType,page);
    }
    /// <summary>
    /// Match-history reply. btType chooses between the Action and Highlight VersusInfo.
    /// </summary>
    void OnRecv_A_VERSUS_RECORD_MATCH_HISTORY(PacketRead reader) {

        byte btType = 0;

		Result result = Net.GProtocol.OnRecv_A_VERSUS_RECORD_MATCH_HISTORY(reader, ref btType);

        if(result.isOK) {

			MyClub.VersusInfo info = btType == (byte)VersusType.Action ? this.myClubMgr.versus.action : this.myClubMgr.versus.highlight;
            

			//특별한 유저가 시즌명을 누를 때에 특별한 경로로 요청 들어오는거 표시.
			if(info.record.teamSeasonRecordPage == 1) {

				//팀 시즌별대전기록 처리 경로
				//처리가 끝나면 페이지만 체인지

				MyClubVersusLobbyScene versusLobbyScene = this.scene.sceneMgr.GetCurrentScene<MyClubVersusLobbyScene>(MyClubSubScene.Type.VersusAction);
				// When teamSeasonRecordPage is 1 the lobby is looked for as Action first and then
				// as Highlight, so either mode's lobby gets OnRecord.
				if (versusLobbyScene == null) {
					versusLobbyScene = this.scene.sceneMgr.GetCurrentScene<MyClubVersusLobbyScene>(MyClubSubScene.Type.VersusHighlight);
				}
                

				if (versusLobbyScene != null) {
					versusLobbyScene.OnRecord();
				}

			}
			else {
				// Otherwise the record box opens and its buttons are connected to the matching
				// send methods, so paging, lineup and rank filters in the box send new requests.
				// Apply then draws it.
				MyClubVersusRecordBoxUI recordBoxUI = MyClubVersusRecordBoxUI.Open(info);
				if(null != recordBoxUI) {
					recordBoxUI.onClickTeamSeasonChangeRecord = OnSend_R_VERSUS_RECORD_MATCH_HISTORY;
					recordBoxUI.onClickLineup = Singleton<DataGlobalProtocol>.Inst.OnSend_R_VERSUS_USER_LINEUP;
					recordBoxUI.onClickUserRankFilter = OnSend_R_VERSUS_USER_TOP_RANK;
					recordBoxUI.onClickTop5Pitcher = OnSend_R_VERSUS_PLAYER_PITCHER_TOP_RANK;
					recordBoxUI.onClickTop5Batter = OnSend_R_VERSUS_PLAYER_BATTER_TOP_RANK;

					recordBoxUI.Apply();
				}
			}

        } else {
            MessageBoxUI.Open(MsgType.Ok,null,result.GetMessage(),Utility.GetString(900085),null,null,null);

        }
    }

    public void OnSend_R_VERSUS_RECORD_TEAM(byte btType) {
        Net.GProtocol.OnSend_R_VERSUS_RECORD_TEAM(btType);
    }
    /// <summary>
    /// The team and player record replies update nothing here. Only a failure is shown.
    /// </summary>
    void OnRecv_A_VERSUS_RECORD_TEAM(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_VERSUS_RECORD_TEAM(reader);
		if (result.isOK) {

		}
		else {

			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);

		}
	}

    public void OnSend_R_VERSUS_RECORD_PLAYER(byte btType) {
        Net.GProtocol.OnSend_R_VERSUS_RECORD_PLAYER(btType);
    }
    void OnRecv_A_VERSUS_RECORD_PLAYER(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_VERSUS_RECORD_PLAYER(reader);
		if (result.isOK) {

		}
		else {

			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);

		}
	}

    public void OnSend_R_VERSUS_RECORD_TOTAL(byte btType) {
        Net.GProtocol.OnSend_R_VERSUS_RECORD_TOTAL(btType);
    }
    /// <summary>
    /// Total-record reply. It updates the record box only when that box is active.
    /// </summary>
    void OnRecv_A_VERSUS_RECORD_TOTAL(PacketRead reader) {

        byte btType = 0;

		Result result = Net.GProtocol.OnRecv_A_VERSUS_RECORD_TOTAL(reader, out btType);
		if (result.isOK) {

			MyClub.VersusInfo info = btType == (byte)VersusType.Action ? this.myClubMgr.versus.action : this.myClubMgr.versus.highlight;

			if (MainUI.IsActiveUI(UI.MyClubVersusRecordBoxUI)) {
				MyClubVersusRecordBoxUI.Refresh_TeamTotal(info);
			}
		}
		else {

			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);

		}
	}

	public void OnSend_R_VERSUS_ACTION_Q_JOIN(byte inning,byte btTryCount) {
		Net.GProtocol.OnSend_R_VERSUS_ACTION_Q_JOIN(inning,btTryCount);
    }
    /// <summary>
    /// Action queue-join reply. It marks the Action lobby as having a queued request.
    /// </summary>
    void OnRecv_A_VERSUS_ACTION_Q_JOIN(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_VERSUS_ACTION_Q_JOIN(reader);
		if (result.isOK) {
			MyClubVersusLobbyScene lobbyScene = this.scene.sceneMgr.GetCurrentScene<MyClubVersusLobbyScene>(MyClubSubScene.Type.VersusAction);
			if (null != lobbyScene) {
				lobbyScene.SetSendQ(true);
			}
		}
		else {

			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);

		}
	}

	public void OnSend_R_VERSUS_ACTION_Q_MATCH_CONTINUE() {
		Net.GProtocol.OnSend_R_VERSUS_ACTION_Q_MATCH_CONTINUE();
	}

	/// <summary>
	/// Only parses the reply. Nothing on screen changes here.
	/// </summary>
	void OnRecv_A_VERSUS_ACTION_Q_MATCH_CONTINUE(PacketRead reader) {
		Result result = Net.GProtocol.OnRecv_A_VERSUS_ACTION_Q_MATCH_CONTINUE(reader);
	}

	public void OnSend_R_VERSUS_Q_CANCEL(MyClub.VersusType type) {
        Net.GProtocol.OnSend_R_VERSUS_Q_CANCEL(type);
    }
    /// <summary>
    /// The matchmaking UI closes before the reply is even parsed, so it closes whether the cancel
    /// succeeded or not.
    /// </summary>
    void OnRecv_A_VERSUS_Q_CANCEL(PacketRead reader) {

        MyClubVersusMatchMakingUI.Close();

		Result result = Net.GProtocol.OnRecv_A_VERSUS_Q_CANCEL(reader);
		if (result.isOK) {
			// The versus type byte is read from the reader after GProtocol's parse, so it comes
			// from the position where that parse stopped.
			byte type = reader.ReadByte();

			MyClubVersusLobbyScene lobbyScene = this.scene.sceneMgr.GetCurrentScene<MyClubVersusLobbyScene>(type == (byte)VersusType.Action ? MyClubSubScene.Type.VersusAction : MyClubSubScene.Type.VersusHighlight);
			// Clears the queue count, the queue timer, the sent-queue flag and the queue start on
			// the lobby for that type, then confirms the cancel.
			if (null != lobbyScene) {
				lobbyScene.versusInfo.ResetQCount();
				lobbyScene.ResetQTime();
				lobbyScene.SetSendQ(false);
				lobbyScene.ResetQStart();
			}

			MessageBoxUI.Open(MsgType.Ok, 930625);
			//매칭을 취소하셨습니다
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

    public void OnSend_R_VERSUS_HIGHLIGHT_Q_EXTEND() {
        Net.GProtocol.OnSend_R_VERSUS_HIGHLIGHT_Q_EXTEND();
    }
    /// <summary>
    /// Highlight queue-extend reply. Only parsed, with no screen update.
    /// </summary>
    void OnRecv_A_VERSUS_HIGHLIGHT_Q_EXTEND(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_VERSUS_HIGHLIGHT_Q_EXTEND(reader);
		if (result.isOK) {
		}
	}

    public void OnSend_R_VERSUS_ACTION_Q_EXTEND() {
        Net.GProtocol.OnSend_R_VERSUS_ACTION_Q_EXTEND();
    }
    /// <summary>
    /// Action queue-extend reply. It re-flags the queue on the current lobby and refreshes the
    /// matchmaking UI with the returned ratio.
    /// </summary>
    void OnRecv_A_VERSUS_ACTION_Q_EXTEND(PacketRead reader) {

		int ratio = 0;
		Result result = Net.GProtocol.OnRecv_A_VERSUS_ACTION_Q_EXTEND(reader, out ratio);
		if (result.isOK) {
			MyClubVersusLobbyScene lobbyScene = this.scene.sceneMgr.currentObject as MyClubVersusLobbyScene;
			if (null != lobbyScene) {
				lobbyScene.SetSendQ(true);

				int qCnt = lobbyScene.versusInfo.qCount;

				// The grade-point row for the lobby's type and current grade is only looked up
				// here, and the matchmaking UI is refreshed only if such a row exists.
				MyClubVersusGradePointData gradePointData = MyClubVersusGradePointTBL.GetData((int)lobbyScene.versusInfo.type, lobbyScene.versusInfo.curRank.grade);
				if (null != gradePointData) {

					MyClubVersusMatchMakingUI matchMakingUI = MainUI.GetUI<MyClubVersusMatchMakingUI>(UI.MyClubVersusMatchMakingUI);
					if (null != matchMakingUI) {
						matchMakingUI.Refresh(lobbyScene.versusInfo, ratio);
					}
				}

			}
		}
	}

	public void OnSend_R_VERSUS_HIGHLIGHT_Q_JOIN(byte qCount) {
		Net.GProtocol.OnSend_R_VERSUS_HIGHLIGHT_Q_JOIN(qCount);
	}

	/// <summary>
	/// Highlight queue-join reply. S_VERSUS_HIGHLIGHT_MATCHING_FAIL still counts as isOK but means
	/// no opponent yet, so the lobby stays queued. Any other success resets the queue count, closes
	/// matchmaking and opens VersusMatchStart.
	/// </summary>
	void OnRecv_A_VERSUS_HIGHLIGHT_Q_JOIN(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_VERSUS_HIGHLIGHT_Q_JOIN(reader);
		if (result.isOK) {

			MyClubVersusLobbyScene lobbyScene = sceneMgr.currentObject as MyClubVersusLobbyScene;

			if (result.returnCode == ReturnCode.S_VERSUS_HIGHLIGHT_MATCHING_FAIL) {
				if (null != lobbyScene) {
					lobbyScene.SetSendQ(true);
				}
			}
			else {
				if (null != lobbyScene) {
					lobbyScene.versusInfo.ResetQCount();
				}

				MyClubVersusMatchMakingUI.Close();

				this.scene.ChangeSubScene(MyClubSubScene.Type.VersusMatchStart, false);
			}
		}
		else {
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
		}
	}

	public void OnSend_R_VERSUS_HIGHLIGHT_MATCH_CONTINUE() {
		Net.GProtocol.OnSend_R_VERSUS_HIGHLIGHT_MATCH_CONTINUE();
	}

	/// <summary>
	/// Highlight continue reply. The game mode is set to club versus first, then the loading page
	/// opens and GamePlayScene loads.
	/// </summary>
	void OnRecv_A_VERSUS_HIGHLIGHT_MATCH_CONTINUE(PacketRead reader) {
		Result result = Net.GProtocol.OnRecv_A_VERSUS_HIGHLIGHT_MATCH_CONTINUE(reader);

		if (result.isOK) {
			//임시처리
			GameData.OnMatchMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Versus);
			GameLoadingPageUI.Open();
			AppScene.Load(SceneType.GamePlayScene, false);
		}
	}

    public void OnSend_R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(FieldType fieldType,List<Match.ChangeData> listData) {
        GProtocol.OnSend_R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(fieldType,listData);
    }   

    /// <summary>
    /// On a successful in-game change it sends the hold-condition notice for the field type the
    /// server returned. The type starts as FieldType.Max until the parse fills it.
    /// </summary>
    void OnRecv_A_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(PacketRead reader) {

		FieldType fieldType = FieldType.Max;

		Result result = Net.GProtocol.OnRecv_A_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(reader, ref fieldType);
		if (result.isOK) {
			OnSend_N_VERSUS_HIGHLIGHT_INGAME_HOLDCONDITION(fieldType);
		}
	}

	/// <summary>
	/// The three N_ senders are one-way notifications for skipping, ending a turn and holding the
	/// condition during a highlight match.
	/// </summary>
	public void OnSend_N_VERSUS_HIGHLIGHT_INGAME_SKIPPED() {
		GProtocol.OnSend_N_VERSUS_HIGHLIGHT_INGAME_SKIPPED();
	}

	public void OnSend_N_VERSUS_HIGHLIGHT_INGAME_TURNEND() {
		GProtocol.OnSend_N_VERSUS_HIGHLIGHT_INGAME_TURNEND();
	}

	public void OnSend_N_VERSUS_HIGHLIGHT_INGAME_HOLDCONDITION(FieldType fieldType) {
		GProtocol.OnSend_N_VERSUS_HIGHLIGHT_INGAME_HOLDCONDITION(fieldType);
	}

	//==================================================================================
	//
	//	Versus : MatchEnd
	//
	///////////////////////////////////////////////////////////////////////////////////

	public void OnSend_R_VERSUS_HIGHLIGHT_MATCH_END() {
		GProtocol.OnSend_R_VERSUS_HIGHLIGHT_MATCH_END();
	}

	/// <summary>
	/// Highlight match-end reply. It parses the reward into versus.gameReward and refreshes the top
	/// bar, and refreshes the result screen only if VersusMatchResult is the current sub-scene.
	/// </summary>
	void OnRecv_A_VERSUS_HIGHLIGHT_MATCH_END(PacketRead reader) {
		Result result = Net.GProtocol.OnRecv_A_VERSUS_HIGHLIGHT_MATCH_END(reader, myClubMgr.versus.gameReward);

		if (result.isOK) {

			MainTopUI.Refresh();

			if (this.sceneMgr.currentScene != MyClubSubScene.Type.VersusMatchResult) {

				return;

			}

			MyClubVersusMatchResultScene tempObject = (MyClubVersusMatchResultScene)this.sceneMgr.currentObject;

			if (null != tempObject) {
				tempObject.Refresh();
			}

		}
		else {

			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);

		}
	}

	public void OnSend_R_VERSUS_USER_TOP_RANK(int rankType,int type,int page) {
		Net.GProtocol.OnSend_R_VERSUS_USER_TOP_RANK((byte)rankType,(byte)type,page);
    }
    /// <summary>
    /// User top-rank reply. The UI is chosen by priority: an open record box, then an open grade
    /// box, then the PacketCacheManager popup flag. If none apply, the list is stored for the
    /// lobby.
    /// </summary>
    void OnRecv_A_VERSUS_USER_TOP_RANK(PacketRead reader) {

		int rankType, recordType, page, prevType, currType, nextType;
		List<MyClub.VersusMatchTeam> matchTeamList;
		PacketCacheManager packetCacheMgr = Singleton<PacketCacheManager>.Inst;
		Result result = Net.GProtocol.OnRecv_A_VERSUS_USER_TOP_RANK(reader, out rankType, out matchTeamList, out recordType, out page, out prevType, out currType, out nextType);

		if (result.isOK) {
			MyClub.VersusInfo versusInfo = this.myClubMgr.versus.GetVersusInfo(rankType);

			// The record box is refreshed with the list, record type, page and previous type.
			if (MainUI.IsActiveUI(UI.MyClubVersusRecordBoxUI)) {
				//랭킹리스트 갱신
				MyClubVersusRecordBoxUI.Refresh_UserRank(versusInfo, matchTeamList, recordType, page, prevType);

			} else if (MainUI.IsActiveUI(UI.MyClubVersusUserRankGradeBoxUI)) {

				//등급 이동 중이니 알아서 갱신될 것이다
				MyClubVersusUserRankGradeBoxUI.Refresh(currType, nextType, versusInfo, matchTeamList);
				
			} else if (packetCacheMgr.CheckFlag(PacketCacheManager.Flag.ON_ENTER_POPUP_VERSUS_RANK)) {

				//등급 이동버튼 클릭. 팝업 오픈
				MyClubVersusUserRankGradeBoxUI rankGradeBoxUI = MyClubVersusUserRankGradeBoxUI.Open(currType, nextType, versusInfo, matchTeamList);
				// When the flag is set, the grade box opens and gets its lineup and rank-page
				// buttons, so paging inside it sends this request again.
				if (null != rankGradeBoxUI) {
					rankGradeBoxUI.onClickLineup = Singleton<DataGlobalProtocol>.Inst.OnSend_R_VERSUS_USER_LINEUP;
					rankGradeBoxUI.onClickRankPage = OnSend_R_VERSUS_USER_TOP_RANK;
				}
			} else {

				// This is the path the lobby's pre-fetch takes: it counts the reply and stores the
				// match team list in MyClubManager.
				packetCacheMgr.Counting();
				
				myClubMgr.SetActionVersusMatchTeamList(matchTeamList);
			}

		} else {

			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);

		}
	}

	public void OnSend_R_VERSUS_PLAYER_PITCHER_TOP_RANK(int type,int recordType,int page) {
		Net.GProtocol.OnSend_R_VERSUS_PLAYER_PITCHER_TOP_RANK(type,recordType,page);
    }
    /// <summary>
    /// Pitcher top-rank reply. It updates the record box's top five if the box is open, and
    /// otherwise stores the ranking in MyClubManager and counts the reply.
    /// </summary>
    void OnRecv_A_VERSUS_PLAYER_PITCHER_TOP_RANK(PacketRead reader) {

		PacketCacheManager packetCacheMgr = Singleton<PacketCacheManager>.Inst;
		MyClub.VersusTopRank versusTopRank;
        Result result = Net.GProtocol.OnRecv_A_VERSUS_PLAYER_PITCHER_TOP_RANK(reader, out versusTopRank);

		if (result.isOK) {
			if (MainUI.IsActiveUI(UI.MyClubVersusRecordBoxUI)) {
				MyClubVersusRecordBoxUI.Refresh_Top5(versusTopRank);
			} else {
				myClubMgr.SetVersusPitcherWinTopRank(versusTopRank);

				packetCacheMgr.Counting();
			}
		}
	}

	public void OnSend_R_VERSUS_PLAYER_BATTER_TOP_RANK(int type,int recordType,int page) {
		Net.GProtocol.OnSend_R_VERSUS_PLAYER_BATTER_TOP_RANK(type,recordType,page);
    }
    /// <summary>
    /// Batter top-rank reply. It takes the same path as the pitcher reply, storing through
    /// SetVersusHomerunTopRank.
    /// </summary>
    void OnRecv_A_VERSUS_PLAYER_BATTER_TOP_RANK(PacketRead reader) {

		PacketCacheManager packetCacheMgr = Singleton<PacketCacheManager>.Inst;

		MyClub.VersusTopRank versusTopRank;
        Result result = Net.GProtocol.OnRecv_A_VERSUS_PLAYER_BATTER_TOP_RANK(reader, out versusTopRank);

		if (result.isOK) {

			if (MainUI.IsActiveUI(UI.MyClubVersusRecordBoxUI)) {
				MyClubVersusRecordBoxUI.Refresh_Top5(versusTopRank);
			} else {
				myClubMgr.SetVersusHomerunTopRank(versusTopRank);

				packetCacheMgr.Counting();
			}
		}
	}

	/// <summary>
	/// The placement methods return GProtocol's Result so the caller can check the outcome
	/// directly.
	/// </summary>
	public Result OnSend_R_VERSUS_PLACEMENT_MATCH_START(MyClub.VersusType versusType) {

		return Net.GProtocol.OnSend_R_VERSUS_PLACEMENT_MATCH_START(versusType);
	}

	/// <summary>
	/// A successful placement start loads the match scene the same way the highlight continue reply
	/// does.
	/// </summary>
	public Result OnRecv_A_VERSUS_PLACEMENT_MATCH_START(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_VERSUS_PLACEMENT_MATCH_START(reader);

		if (result.isOK) {

			GameData.OnMatchMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Versus);
            GameLoadingPageUI.Open();
            AppScene.Load(SceneType.GamePlayScene, false);

		}

		return result;
	}

	public Result OnSend_R_VERSUS_PLACEMENT_PLAYER_CHANGE() {
		return Net.GProtocol.OnSend_R_VERSUS_PLACEMENT_PLAYER_CHANGE();
	}

	public Result OnRecv_A_VERSUS_PLACEMENT_PLAYER_CHANGE(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_E_VERSUS_PLACEMENT_RESULT(reader);
		if (result.isOK) {
		}

		return result;
	}

	public Result OnSend_N_VERSUS_PLACEMENT_SKIPPED() {

		return Net.GProtocol.OnSend_N_VERSUS_PLACEMENT_SKIPPED();
	}

	public Result OnSend_N_VERSUS_PLACEMENT_TURNEND() {

		return Net.GProtocol.OnSend_N_VERSUS_PLACEMENT_TURNEND();
	}

	public Result OnSend_N_VERSUS_PLACEMENT_HOLDCONDITION() {

		return Net.GProtocol.OnSend_N_VERSUS_PLACEMENT_HOLDCONDITION();
	}

	public Result OnSend_R_VERSUS_PLACEMENT_MATCH_END(MyClub.VersusType versusType) {

		return Net.GProtocol.OnSend_R_VERSUS_PLACEMENT_MATCH_END(versusType);
	}

	/// <summary>
	/// Placement match-end reply. It parses the reward into versus.gameReward and refreshes the
	/// result screen only when VersusMatchResult is the current sub-scene.
	/// </summary>
	public Result OnRecv_A_VERSUS_PLACEMENT_MATCH_END(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_A_VERSUS_PLACEMENT_MATCH_END(reader, myClubMgr.versus.gameReward);
		if (result.isOK) {

			if (this.sceneMgr.currentScene == MyClubSubScene.Type.VersusMatchResult) {

				var tempObject = (MyClubVersusMatchResultScene)this.sceneMgr.currentObject;

				//정리된 결과가 리턴
				tempObject.Refresh();
			}

		}

		return result;
	}

	public Result OnRecv_E_VERSUS_PLACEMENT_RESULT(PacketRead reader) {

		Result result = Net.GProtocol.OnRecv_E_VERSUS_PLACEMENT_RESULT(reader);
		if (result.isOK) {
		}

		return result;
	}

	/// <summary>
	/// Matching notice. It closes matchmaking and, only while the app is in MyClubScene, resets the
	/// current lobby's queue timer and sent flag.
	/// </summary>
	void OnRecv_E_MATCH_MATCHING(PacketRead reader) {

        MyClubVersusMatchMakingUI.Close();
        MyClubVersusLobbyScene lobbyScene;

        SceneType activeScene = AppScene.sceneType;
        if(activeScene == SceneType.MyClubScene) {

            lobbyScene = sceneMgr.currentObject as MyClubVersusLobbyScene;
            if(lobbyScene != null) {
                lobbyScene.ResetQTime();
                lobbyScene.SetSendQ(false);
            }
        }
        
        // The byte.MaxValue starting value (255) is replaced by the out parameter of the parse
        // below.
        int versusType = byte.MaxValue;

		Net.GProtocol.OnRecv_E_MATCH_MATCHING(reader, out versusType);
	}

	public Result OnSend_R_USER_JOIN(string deviceID) {
		// The game number is taken from the versus match data's setInfo, so that setInfo must be
		// present before this is called.
		return Net.GProtocol.OnSend_R_USER_JOIN(deviceID,this.versusMgr.matchDataMgr.setInfo.gameNo);
    }
    void OnRecv_A_USER_JOIN(PacketRead reader) {
        Net.GProtocol.OnRecv_A_USER_JOIN(reader);
    }

    /// <summary>
    /// Match-enter notice. The old versus match data is destroyed before the new match is parsed
    /// into it, and then VersusMatchStart opens.
    /// </summary>
    void OnRecv_E_NETOWRKMATCH_MATCH_ENTER(PacketRead reader) {

		myClubMgr.versus.matchDataMgr.Destroy();
		Net.GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER_MYCLUB(reader);
		scene.ChangeSubScene(MyClubSubScene.Type.VersusMatchStart, false);
	}

	/// <summary>
	/// Game-result notice. It parses the result and switches to VersusMatchResult unless that
	/// screen is already showing, then refreshes the top bar.
	/// </summary>
	void OnRecv_E_MATCH_GAME_RESULT(PacketRead reader) {

		Net.GProtocol.OnRecv_E_MATCH_GAME_RESULT_MYCLUB(reader);

		//대전씬이 아니면 체인지
		if (this.sceneMgr.currentScene != MyClubSubScene.Type.VersusMatchResult) {
			scene.ChangeSubScene(MyClubSubScene.Type.VersusMatchResult, false);
		}

		//상단UI 갱신
		MainTopUI.Refresh();
	}

	/// <summary>
	/// Network match-end notice. It stores the reward in versus.gameReward and refreshes the result
	/// screen only when that screen is current.
	/// </summary>
	void OnRecv_E_NETWORKMATCH_MATCH_END_MYCLUB(PacketRead reader) {

		Net.GProtocol.OnRecv_E_NETWORKMATCH_MATCH_END_MYCLUB(reader, myClubMgr.versus.gameReward);

		if (this.sceneMgr.currentScene != MyClubSubScene.Type.VersusMatchResult) {

			return;
		}

		MyClubVersusMatchResultScene tempObject = (MyClubVersusMatchResultScene)this.sceneMgr.currentObject;
		
		if (null != tempObject) {
			tempObject.Refresh();
		}

	}


	/// <summary>
	/// Sends the match status as a one-way notification, with no reply handled here.
	/// </summary>
	public void OnSend_N_MATCH_STATUS(Match.MatchStatus status) {
        Net.GProtocol.OnSend_N_MATCH_STATUS(status);
    }

	#endregion

}
