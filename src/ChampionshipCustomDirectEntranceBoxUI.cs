/*
 * Popup for joining a custom championship room by its number. Open keeps the caller's SetInfo
 * callbacks and empties the room field, which disables the entry button. Each edit strips a
 * leading minus sign and re-checks whether the field is empty. Pressing entry closes the popup,
 * which runs onClose, and then passes the parsed number to onSendJoinInfo.
 */
using System;
using System. Collections;
using System. Collections. Generic;
using UnityEngine;
using UnityEngine. UI;

/// <summary>
/// 초정 입장 팝업
/// </summary>
public class ChampionshipCustomDirectEntranceBoxUI : UIBase
{
	[SerializeField]
	private Button button_Entry;
	[SerializeField]
	private InputField inputField_RoomNumber;
	[SerializeField]
	private PopupFrameUI popupFrameUI;
	[SerializeField]
	private Unit.UnitStringUI unitStringUI;

	/// <summary>
	/// ClosePopup and OnClickEntry read its callbacks, so Open rejects a null SetInfo before it is
	/// stored here.
	/// </summary>
	private SetInfo setInfo;

	public static ChampionshipCustomDirectEntranceBoxUI Open(SetInfo setInfo)
	{
		if (null == setInfo)
		{
			return null;
		}

		ChampionshipCustomDirectEntranceBoxUI ui = MainUI.ActiveUI<ChampionshipCustomDirectEntranceBoxUI>(UI.ChampionshipCustomDirectEntranceBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomDirectEntranceBoxUI"), 920);
		if (null != ui)
		{
			ui.Apply(setInfo);
		}
		ui.SetActive(true);
        return null;
    }

	public static void Close()
	{
		ChampionshipCustomDirectEntranceBoxUI ui = MainUI.GetUI<ChampionshipCustomDirectEntranceBoxUI>(UI.ChampionshipCustomDirectEntranceBoxUI);
		if (null != ui)
		{
			ui.ClosePopup();
		}
	}


	public override void Init()
	{
		base.Init();

		if (null != popupFrameUI)
		{
			popupFrameUI.Init();
		}

		if (null != unitStringUI)
		{
			unitStringUI.Init();
		}

		popupFrameUI.SetTitle(950020);
		Unit.UnitStringUI.Set(unitStringUI, 0, 950521);
		Unit.UnitStringUI.Set(unitStringUI, 1, 950522);
		Unit.UnitStringUI.Set(unitStringUI, 2, 950523);
		Unit.UnitStringUI.Set(unitStringUI, 3, 900501);
	}

	public override void Clear()
	{
		base.Clear();
	}

	public override bool Shuts()
	{
		ClosePopup();

		return true;
	}


	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;
		inputField_RoomNumber.text = string.Empty;
		Refresh();
	}

	public void ClosePopup()
	{
		Clear();
		// onClose runs before the object is deactivated, on both the close and the entry path.
		if (null != setInfo.onClose)
		{
			setInfo.onClose();
		}
		SetActive(false);
    }

    private void Refresh()
	{
		if (null == inputField_RoomNumber)
		{
			return;
		}

		// Only emptiness counts: "7" enables the button and "" disables it.
		var enableEntry = inputField_RoomNumber.text.Length > 0;
		UIUtil.SetButtonEnabled(button_Entry, enableEntry);
	}

	// ===========================================================================================
	// EVENT
	// ===========================================================================================
	public void OnClickClose()
	{
		ClosePopup();
	}

	public void OnClickEntry()
	{
		// Closing comes first, so onClose runs before onSendJoinInfo gets the number.
		ClosePopup();
		
		if (null != setInfo.onSendJoinInfo)
		{
			setInfo.onSendJoinInfo(int.Parse(inputField_RoomNumber.text));
		}
	}

    public void OnChangeRoomNumber()
    {
        // Removes one leading '-', so "-42" becomes "42" and the number can't go negative.
        if (null != inputField_RoomNumber && inputField_RoomNumber.text.Length > 0 && inputField_RoomNumber.text[0] == '-')
        {
            inputField_RoomNumber.text = inputField_RoomNumber.text.Remove(0,1);
        }

        Refresh();
    }

	public class SetInfo
	{
		public Action onClose;
		public Action<int> onSendJoinInfo;
	}
}
