/*
 * Drives the versus match result sub-scene. Enter shows the result UI, tells the server how the
 * match ended (by play type and placement status), and sets up the top bar. When the user leaves
 * the last result page, OnPageEnd sets a packet-cache flag and requests lobby info. Execute
 * watches for that flag and switches to the versus lobby sub-scene matching the play type. Refresh
 * keeps the result UI behind a waiting indicator until the reward data is valid.
 */
using System;
using MyClub;
using Manage;
using Utility = Manage.Utility;

public class MyClubVersusMatchResultScene : MyClubSubScene, IScene
{
	public MatchResultSceneUI subSceneUI { get; private set; }

	private PacketCacheManager packetCacheMgr   { get { return Singleton<PacketCacheManager>.Inst; } }

	public MyClubVersusMatchResultScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene)
	{
	}

	public override void Enter()
	{
		base.Enter();

		// Init, the onPageEnd hook and Refresh run only when the sub-scene UI exists. The hook is
		// set before Refresh so the last result page can lead back to the lobby.
		subSceneUI = sceneUI.ActiveSubSceneUI<MatchResultSceneUI>(MyClubSceneUI.UIType.VersusMatchResult);
		if (null != subSceneUI)
		{
			subSceneUI.Init();
			subSceneUI.onPageEnd = OnPageEnd;
			Refresh();
		}

		var isPlay = Match.PlayType.Play == myClubMgr.versus.matchDataMgr.playType;

		//----------------------------
		// 매치 끝
		//--------------------------
		if (isPlay)
		{
			// For live play the Exit status goes out before the placement end request; the
			// highlight branch below sends the placement end request first and the Exit status
			// second.
			sceneProtocol.OnSend_N_MATCH_STATUS(Match.MatchStatus.Exit);
			if (myClubMgr.placementMatch.matchInfo.isPlacemnetMatch)
			{
				sceneProtocol.OnSend_R_VERSUS_PLACEMENT_MATCH_END(VersusType.Action);		// 배치고사는 점수 미반영
			}
			else if (false == myClubMgr.versus.matchDataMgr.gameResult.isValid)
			{
				// A match left before its end has no result: back to the lobby.
				OnPageEnd();
			}

		}
		else
		{
			if (myClubMgr.placementMatch.matchInfo.isPlacemnetMatch)
			{
				sceneProtocol.OnSend_R_VERSUS_PLACEMENT_MATCH_END(VersusType.Highlight); // 배치고사는 점수 미반영
				sceneProtocol.OnSend_N_MATCH_STATUS(Match.MatchStatus.Exit);
			}
			else
			{
				sceneProtocol.OnSend_R_VERSUS_HIGHLIGHT_MATCH_END();
			}
		}

		MainTopUI.Active(isPlay ? Utility.GetString(930269) : Utility.GetString(930267), null, null);
		MainTopUI.HideBackButton();
		MainTopUI.DisableUserInfo();
	}

	public override void Execute()
	{
		base.Execute();

		// 24. 대전 로비 정보 (랭킹 정보를 받아오지 않아 초기화 시간이 현재보다 미래일 시 매칭이 불가능할 수 있음)
		if (packetCacheMgr.CheckFlag(PacketCacheManager.Flag.ON_ENTER_SCENE_VERSUS_LOBBY))
		{
			// This runs only after OnPageEnd has set the flag, and the cache is reset before the
			// sub-scene change. A play type other than Play or Highlight resets the cache but
			// changes no sub-scene.
			packetCacheMgr.Reset();

			var playType = myClubMgr.versus.matchDataMgr.playType;

			var subType = (playType == Match.PlayType.Play) ? Type.VersusAction : Type.VersusHighlight;
			var subScene = scene.sceneMgr.GetCurrentScene<MyClubVersusLobbyScene>(subType);

			switch (playType)
			{
				case Match.PlayType.Play:
					scene.ChangeSubScene(Type.VersusAction, true);
					break;
				case Match.PlayType.Highlight:
					scene.ChangeSubScene(Type.VersusHighlight, true);
					break;
			}
		}
	}

	public override void Exit()
	{
		if (null != subSceneUI) subSceneUI.Clear();
		sceneUI.InactiveSubSceneUI<MatchResultSceneUI>(MyClubSceneUI.UIType.VersusMatchResult);

		MissionGuideUI.Active();
		base.Exit();
	}

	public override bool Back()
	{
		// Returning true marks the back input as handled, so the back key never leaves this scene;
		// it only shows the message.
		MessageBoxUI.Open(MsgType.Ok, "대전 결과창에서는 뒤로 갈 수 없습니다");
		return true;
	}

	public bool OnBack()
	{
		AppScene.Load(SceneType.MainMenuScene, false);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	// 상태 갱신
	public void Refresh()
	{
		// Until the reward data is valid, the waiting indicator stays up and the result UI is
		// neither shown nor filled.
		if(!myClubMgr.versus.gameReward.isValid)
		{
			WaitingUI.Active(true);
			return;
		}

		WaitingUI.Active(false);

		if (null != subSceneUI)
		{
			subSceneUI.SetActive(true);
			subSceneUI.Apply(myClubMgr.versus.matchDataMgr);
		}
	}

	private void OnPageEnd()
	{
		// 홈으로 갈 경우 다시 대전객체 정보 요청
		packetCacheMgr.SetFlag(PacketCacheManager.Flag.ON_ENTER_SCENE_VERSUS_LOBBY);

		// Match Result 화면에서 나가기 버튼을 누르면 Lobby로 이동
		switch (myClubMgr.versus.matchDataMgr.playType)
		{
			case Match.PlayType.Play:
				// The rank type sent follows the play type. For any other play type no request
				// goes out, though the flag above is still set.
				sceneProtocol.OnSend_R_VERSUS_LOBBY_INFO((int)MyClub.Versus.RankType.Play);
				break;
			case Match.PlayType.Highlight:
				sceneProtocol.OnSend_R_VERSUS_LOBBY_INFO((int)MyClub.Versus.RankType.Highlight);
				break;
		}
	}
}
