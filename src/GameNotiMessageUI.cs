/*
 * Slide-in panel that lists every shown notification message, with a count and a remove-all
 * button. Open creates or fetches the panel through MainUI, fills it with Apply and then shows it,
 * which starts the frame's open slide. Closing runs the frame's close, and OnCloseComplete hides
 * the object. Picking an item refreshes the top bar and hides the panel at once.
 */
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class GameNotiMessageUI : UIBase
{
	public static void Open()
	{
		GameNotiMessageUI gameNotiUI = MainUI.ActiveUI<GameNotiMessageUI>(UI.GameNotiMessageUI
		                                                                   , new UIResc("Common", "GameNotiMessage/GameNotiMessageUI")
		                                                                   , 950, false, false);
		if(null != gameNotiUI)
		{
			gameNotiUI.Apply();
			gameNotiUI.SetActive(true);
		}
	}

	public static bool IsActive()
	{
		GameNotiMessageUI gameNotiUI = MainUI.GetUI<GameNotiMessageUI>(UI.GameNotiMessageUI);
		return null != gameNotiUI && gameNotiUI.gameObject.activeSelf;
	}
	
	public static void Close()
	{
		GameNotiMessageUI gameNotiUI = MainUI.GetUI<GameNotiMessageUI>(UI.GameNotiMessageUI);
		if(null != gameNotiUI)
		{
			gameNotiUI.CloseUI();
		}	
	}

	private GameNotiManager notiMgr
	{
		get{ return Singleton<GameNotiManager>.Inst; }
	}

	[SerializeField]
	private RightSlideFrameUI frameUI;
	
	[SerializeField]
	private Unit.UnitStringUI unit_String;

	[SerializeField]
	private Unit.UnitScrollRectUI unit_Scroll;
	
	[SerializeField]
	private Text  text_Desc;
	
	[SerializeField]
	private Button button_RemoveAll;

	public override void Init()
	{
		base.Init();

		if(null != frameUI)
		{
			frameUI.Init();
		}

		InitString();
	}
	
	public override void SetActive(bool value)
	{
		base.SetActive(value);

		if(value && null != frameUI)
			frameUI.Open();
	}

	private void InitString()
	{
		UnitStringUI.Set(unit_String, 0, 999902);
		UnitStringUI.Set(unit_String, 1, 999903);
	}

	private void Apply()
	{
		int showMsgCount = notiMgr.notiShowMsgCount;
		UIUtil.SetText(text_Desc, Manage.Utility.GetStringFormat(999901, showMsgCount));
		// The count text and the button state use notiShowMsgCount. The list below filters the
		// notiMessageCount entries by isShow on its own.
		UIUtil.SetButtonEnabled(button_RemoveAll, showMsgCount <= 0 ? false : true);

		if(null != unit_Scroll)
		{
			// Old rows are cleared first, so a repeated Apply, such as after remove-all, rebuilds
			// the list instead of adding to it.
			unit_Scroll.RemoveAll();
			for(int i = 0; i < notiMgr.notiMessageCount; ++i)
			{
				GameNotification gameNoti = notiMgr.GetNotiMessage(i);
				if(null == gameNoti || false == gameNoti.isShow)
					continue;

				GameNotiMessageItemUI itemUI = unit_Scroll.AddItem<GameNotiMessageItemUI>();
				if(null != itemUI)
				{
					itemUI.Init();
					itemUI.onAction = OnItemAction;
					itemUI.Apply(gameNoti);
				}
			}
		}
	}

	public override bool Shuts()
	{
		// Starts the close slide and returns true. The panel is hidden later through
		// OnCloseComplete, not here.
		CloseUI();
		return true;
	}

	private void CloseUI()
	{
		if(null != frameUI)
		{
			frameUI.Close();
		}
	}

	private void OnItemAction()
	{
		MainTopUI.RefreshNoti();
		SetActive(false);
	}

	public void OnClickRemoveAll()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		
		// Messages are cleared only on Ok. The panel then runs Apply again so the count, the
		// button and the list show the emptied state.
		MessageBoxUI.Open(MsgType.OkCancel, msgID =>
		                  {
			if(msgID == MsgID.Ok)
			{
				notiMgr.ClearNotiMessage();
				MainTopUI.RefreshNoti();
				Apply();
			}
		},
		                  Manage.Utility.GetString(999904));
	}

	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		CloseUI();
	}

	public void OnCloseComplete()
	{
		SetActive(false);
	}
}
