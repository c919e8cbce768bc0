/*
 * Runs the skill-point change sub-scene: it shows its UI, forwards that UI's requests, and sends
 * the selected cards to the server after an OK/Cancel confirmation. Enter activates the UI, calls
 * its Init, hooks its tab and point-change callbacks to this class and then calls Apply. Exit
 * clears the UI before deactivating it. Apply, Refresh and Reset only pass through to the UI.
 */
using System.Collections.Generic;
using UnityEngine;

using Manage;

public class MyClubPromoteSPScene : MyClubSubScene, IScene
{
	public MyClubPromoteSPSceneUI subSceneUI
	{
		get; set;
	}

	public MyClubPromoteSPScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
	{
	}

	public override void Enter()
	{
		base.Enter();

        MainTopUI.Active(931205);
        // subSceneUI may come back null, so every later call checks it first.
        subSceneUI = sceneUI.ActiveSubSceneUI<MyClubPromoteSPSceneUI>(MyClubSceneUI.UIType.PromoteSPChange);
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
		sceneUI.InactiveSubSceneUI<MyClubPromoteSPSceneUI>(MyClubSceneUI.UIType.PromoteSPChange);

		base.Exit();
	}

	public bool OnBack()
	{
		// Back always leaves for the main menu scene, whichever sub-scene was open before, and
		// reports the back press as handled.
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

	void OnPointChange(long addPoint, List<PlayerBase> selPlayers)
	{
		// With a null or empty selection no prompt opens and nothing is sent.
		if (selPlayers == null || selPlayers.Count <= 0) return;

		string msg = string.Empty;
		PlayerBase pBase = selPlayers[0];
		// Example: with three players selected, format 930703 gets the first player's year % 100
		// (2023 gives 23), their name, 2 for the other players and the point text.
		if (1 < selPlayers.Count)
		{
			msg = Manage.Utility.GetStringFormat(930703, pBase.year % 100, pBase.name, (selPlayers.Count - 1), Manage.Utility.GetMoneyText(addPoint));
		}
		else
		{
			msg = Manage.Utility.GetStringFormat(930702, pBase.year % 100, pBase.name, Manage.Utility.GetMoneyText(addPoint));
		}

		// The lambda holds the selPlayers reference, so on OK it sends what the list contains at
		// that moment. Cancel sends nothing.
		MessageBoxUI.Open(MsgType.OkCancel, (MsgID msgID) => {
			if (msgID == MsgID.Ok)
			{
				List<int> cardUIDs = new List<int>();
				for (int i = 0; i < selPlayers.Count; i++)
				{
					cardUIDs.Add(selPlayers[i].cardUID);
				}

				DataGlobalProtocol.Inst.OnSend_R_MYCLUB_CARD_CHANGE_SKILLPOINT(cardUIDs);
			}
		}, msg, Manage.Utility.GetString(930704));
	}
}
