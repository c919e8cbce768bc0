/*
 * Runs the training-point change sub-scene with the same Enter, Exit and pass-through pattern as
 * the skill-point scene. It differs in the confirmation: the prompt shows both a minimum and a
 * maximum point value, and it names the trainer's grade when a valid trainer is present. Of four
 * message formats, one is picked from two things: whether more than one player is selected, and
 * whether the trainer is valid. On OK, the UIDs of every selected card are sent as a training
 * change request.
 */
using System.Collections.Generic;
using UnityEngine;

using Manage;

public class MyClubPromoteTPScene : MyClubSubScene, IScene
{
	public MyClubPromoteTPSceneUI subSceneUI
	{
		get; set;
	}

	public MyClubPromoteTPScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
	{
	}

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(931203);
		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubPromoteTPSceneUI>(MyClubSceneUI.UIType.PromoteTPChange);
		if (null != subSceneUI)
		{
			subSceneUI.Init();
			subSceneUI.onSelectTab		= OnSelectTab;
			subSceneUI.onChangePoint	= OnPointChange;
		}

		// Apply
		Apply();
	}

	public override void Exit()
	{
		if (null != subSceneUI) subSceneUI.Clear();
		sceneUI.InactiveSubSceneUI<MyClubPromoteTPSceneUI>(MyClubSceneUI.UIType.PromoteTPChange);

		base.Exit();
	}

	public bool OnBack()
	{
		// Back always loads the main menu scene and reports the press as handled.
		AppScene.Load(SceneType.MainMenuScene, false);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	public void Apply()
	{
		if (null == subSceneUI) return;

		subSceneUI.Apply();
	}

	public void Refresh()
	{
		if (null == subSceneUI) return;

		subSceneUI.Refresh();
	}

	public void Reset()
	{
		if (null == subSceneUI) return;

		subSceneUI.Reset();
	}

	// event
	void OnSelectTab(MyClubSubScene.Type type)
	{
		// A tab press switches the parent scene to another sub-scene.
		scene.ChangeSubScene(type, false);
	}

	void OnPointChange(long minPoint, long maxPoint, List<PlayerBase> selPlayers, MyClub.TeamStaffInfo trainerInfo)
	{
		// A null or empty selection opens no prompt.
		if (selPlayers == null || selPlayers.Count <= 0) return;

		string msg = string.Empty;
		// Training counts only when trainer info exists and its isVaild flag is true.
		bool isTraining = (null != trainerInfo && trainerInfo.isVaild == true);
		PlayerBase pBase = selPlayers[0];
		// Example: one player and a valid trainer use 930502 with the grade name. Three players
		// and no trainer use 930700 with 2 as the count of other players.
		if (1 < selPlayers.Count)
		{
			if (isTraining)
			{
				string sGradeName = MyClub.Utility.GetStaffGradeName(trainerInfo.grade);
				msg = Manage.Utility.GetStringFormat(930503, pBase.year % 100, pBase.name, (selPlayers.Count - 1), sGradeName, Manage.Utility.GetMoneyText(minPoint), Manage.Utility.GetMoneyText(maxPoint));
			}
			else
			{
				msg = Manage.Utility.GetStringFormat(930700, pBase.year % 100, pBase.name, (selPlayers.Count - 1), Manage.Utility.GetMoneyText(minPoint), Manage.Utility.GetMoneyText(maxPoint));
			}
		}
		else
		{
			if (isTraining)
			{
				string sGradeName = MyClub.Utility.GetStaffGradeName(trainerInfo.grade);
				msg = Manage.Utility.GetStringFormat(930502, pBase.year % 100, pBase.name, sGradeName, Manage.Utility.GetMoneyText(minPoint), Manage.Utility.GetMoneyText(maxPoint));
			}
			else
			{
				msg = Manage.Utility.GetStringFormat(930699, pBase.year % 100, pBase.name, Manage.Utility.GetMoneyText(minPoint), Manage.Utility.GetMoneyText(maxPoint));
			}
		}

		// The lambda reads selPlayers when OK is pressed. Cancel sends nothing.
		MessageBoxUI.Open(MsgType.OkCancel, (MsgID msgID) => {
			if (msgID == MsgID.Ok)
			{
				List<int> cardUIDs = new List<int>();
				for (int i = 0; i < selPlayers.Count; i++)
				{
					cardUIDs.Add(selPlayers[i].cardUID);
				}

				// The first argument is always 0 here.
				DataGlobalProtocol.Inst.OnSend_R_MYCLUB_CARD_CHANGE_TRAINING(0, cardUIDs);
			}
		}, msg, Manage.Utility.GetString(930701));
	}
}
