/*
 * Popup box that lists shown notification messages, opened and looked up through MainUI under the
 * UI.GameNotiMessageUI key. Open fills the box with Apply and shows it. The static Close, Shuts
 * and item clicks all hide it directly with SetActive(false). Removing all messages or picking an
 * item also refreshes the top bar and the quick-menu notification counts of the main menu scene
 * and the home menu box.
 */
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class GameNotyBoxUI : UIBase
{
	public static GameNotyBoxUI Open()
	{
		GameNotyBoxUI notyBoxUI = MainUI.ActiveUI<GameNotyBoxUI>(UI.GameNotiMessageUI
		                                                                   , new UIResc("Common", "GameNotiMessage/GameNotyBoxUI")
		                                                                   , 950, false, false);
		if(null != notyBoxUI)
		{
			notyBoxUI.Apply();
			notyBoxUI.SetActive(true);
		}

		return notyBoxUI;
	}

	public static bool IsActive()
	{
		GameNotyBoxUI notyBoxUI = MainUI.GetUI<GameNotyBoxUI>(UI.GameNotiMessageUI);
		return null != notyBoxUI && notyBoxUI.isActive;
	}

	public static void Close()
	{
		GameNotyBoxUI notyBoxUI = MainUI.GetUI<GameNotyBoxUI>(UI.GameNotiMessageUI);
		
		if(null != notyBoxUI)
		{
			notyBoxUI.OnClickClose();
		}
	}

	[SerializeField]
	private PopupFrameUI frameUI;
	
	[SerializeField]
	private Unit.UnitScrollRectUI scrollUI;

	[SerializeField]
	private UnitStringUI stringUI;

	[SerializeField]
	private Button button_remove;

	[SerializeField]
	private Text txt_desc;

	[SerializeField]
	private Text txt_none;

	public override void Init()
	{
		base.Init();

		if(null != frameUI)
		{
			frameUI.Init();
		}
	}

	public override void SetActive(bool value)
	{
		base.SetActive(value);
	}

	public override bool Shuts()
	{
		OnClickClose();

		return true;
	}

	public override void Clear()
	{
		base.Clear();
	}

	private void SetString()
	{
		UnitStringUI.Set(stringUI, 0, 999902);
		UnitStringUI.Set(stringUI, 1, 999903);
		UnitStringUI.Set(stringUI, 2, 999907);
	}

	private void Apply()
	{
		// The button state and the text use notiShowMsgCount, while the rows are filtered
		// separately by isShow and null entries are skipped.
		int showMsgCount = notiMgr.notiShowMsgCount;
		UIUtil.SetText(txt_desc, Manage.Utility.GetStringFormat(999901, showMsgCount));
		UIUtil.SetButtonEnabled(button_remove, showMsgCount <= 0 ? false : true);

		if(null != scrollUI)
		{
			scrollUI.RemoveAll();
			for(int i = 0; i < notiMgr.notiMessageCount; ++i)
			{
				GameNotification gameNoti = notiMgr.GetNotiMessage(i);
				if(null == gameNoti || false == gameNoti.isShow)
					continue;
				
				GameNotyBoxItemUI itemUI = scrollUI.AddItem<GameNotyBoxItemUI>();
				if(null != itemUI)
				{
					itemUI.Init();
					itemUI.onAction = OnItemAction;
					// The index passed is the manager list position plus one, not the visible row
					// number. Hidden messages in between shift the background pattern: with
					// position 1 hidden, positions 0 and 2 both get Default.
					itemUI.Apply(i + 1, gameNoti);
				}
			}
		}
	}	

	private GameNotiManager notiMgr
	{
		get{ return Singleton<GameNotiManager>.Inst; }
	}

	public void OnCliceRemove()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		
		// Ok clears every message and refreshes the top bar and quick menus, then Apply rebuilds
		// this box. Cancel changes nothing.
		MessageBoxUI.Open(MsgType.OkCancel, msgID =>
		{
			if(msgID == MsgID.Ok)
			{
				notiMgr.ClearNotiMessage();
				MainTopUI.RefreshNoti();
				RefreshMainMenu();
				Apply();
			}
		},
		Manage.Utility.GetString(999904));
	}

	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}
	
	private void OnItemAction()
	{
		RefreshMainMenu();
		MainTopUI.RefreshNoti();
		SetActive(false);
	}

	private void RefreshMainMenu()
	{
		var mainScene = AppScene.scene as MainMenuScene;
		var menuBoxUI = MainUI.GetUI<HomeMenuBoxUI>(UI.HomeMenuBoxUI);
		// The scene's quick menu is refreshed only when the current scene is a MainMenuScene with
		// its UI built. The home menu box is refreshed only while it is active.
		if(null != mainScene && null != mainScene.sceneUI && null != mainScene.sceneUI.quickMenuUI)
		{
			mainScene.sceneUI.quickMenuUI.RefreshNotiCount();
		}

		if(null != menuBoxUI && menuBoxUI.isActive && null != menuBoxUI.quickMenuUI)
			menuBoxUI.quickMenuUI.RefreshNotiCount();
	}
}
