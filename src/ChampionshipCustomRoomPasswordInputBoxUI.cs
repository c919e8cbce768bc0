/*
 * Shows a modal box where the player types a numeric password for a championship custom room. Open
 * stores a SetInfo holding the room ID and a completion callback, clears the field and shows the
 * box. OnClickEntry sends the room ID and the parsed password in a password-check request. The
 * static Complete then passes the accepted password to the stored callback and closes the box.
 * Closing clears the per-use state and hides the box.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipCustomRoomPasswordInputBoxUI : UIBase
{
	public class SetInfo
	{
		public int roomID;

		public Action<int> onComplete;
	}

	[SerializeField]
	private Button button_Entry;

	[SerializeField]
	private InputField inputField_Password;

	[SerializeField]
	private PopupFrameUI popupFrameUI;

	[SerializeField]
	private Unit.UnitStringUI unitStringUI;

	/// <summary>
	/// Starts as an empty SetInfo, so OnComplete and GetSetInfo have an object to read before Open
	/// first supplies one.
	/// </summary>
	private SetInfo mSetInfo = new SetInfo();

	private bool isOk
	{
		get;
		set;
	}

	private int savedPW
	{
		get;
		set;
	}

	/// <summary>
	/// Returns early on a null setInfo, so the box is only shown with a room ID and callback in
	/// place.
	/// </summary>
	public static ChampionshipCustomRoomPasswordInputBoxUI Open(SetInfo setInfo)
	{
		if (setInfo == null)
		{
			return null;
		}
		ChampionshipCustomRoomPasswordInputBoxUI championshipCustomRoomPasswordInputBoxUI = MainUI.ActiveUI<ChampionshipCustomRoomPasswordInputBoxUI>(UI.ChampionshipCustomRoomPasswordInputBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomRoomPasswordInputBoxUI"), 920);
		if ((UnityEngine.Object)null != (UnityEngine.Object)championshipCustomRoomPasswordInputBoxUI)
		{
			championshipCustomRoomPasswordInputBoxUI.Apply(setInfo);
		}
		championshipCustomRoomPasswordInputBoxUI.SetActive(true);
		return null;
	}

	/// <summary>
	/// Gives callers the SetInfo of the live box, or a new empty one when the box is absent, so the
	/// result is never null.
	/// </summary>
	public static SetInfo GetSetInfo()
	{
		ChampionshipCustomRoomPasswordInputBoxUI uI = MainUI.GetUI<ChampionshipCustomRoomPasswordInputBoxUI>(UI.ChampionshipCustomRoomPasswordInputBoxUI);
		if ((UnityEngine.Object)null != (UnityEngine.Object)uI)
		{
			SetInfo setInfo = uI.mSetInfo;
			return (setInfo != null) ? setInfo : new SetInfo();
		}
		return new SetInfo();
	}

	/// <summary>
	/// Runs the stored callback before ClosePopup, because ClosePopup clears state and hides the
	/// box.
	/// </summary>
	public static void Complete(int password)
	{
		ChampionshipCustomRoomPasswordInputBoxUI uI = MainUI.GetUI<ChampionshipCustomRoomPasswordInputBoxUI>(UI.ChampionshipCustomRoomPasswordInputBoxUI);
		if ((UnityEngine.Object)null != (UnityEngine.Object)uI)
		{
			uI.OnComplete(password);
			uI.ClosePopup();
		}
	}

	public static void Close()
	{
		ChampionshipCustomRoomPasswordInputBoxUI uI = MainUI.GetUI<ChampionshipCustomRoomPasswordInputBoxUI>(UI.ChampionshipCustomRoomPasswordInputBoxUI);
		if ((UnityEngine.Object)null != (UnityEngine.Object)uI)
		{
			uI.ClosePopup();
		}
	}

	public override void Init()
	{
		base.Init();
		if ((UnityEngine.Object)null != (UnityEngine.Object)popupFrameUI)
		{
			popupFrameUI.Init();
		}
		if ((UnityEngine.Object)null != (UnityEngine.Object)unitStringUI)
		{
			unitStringUI.Init();
		}
		// Sets the title and four text slots; slot 2 is formatted with the RoomPinLimit value from
		// the championship define table.
		popupFrameUI.SetTitle(950528);
		Unit.UnitStringUI.Set(unitStringUI, 0, 950529);
		Unit.UnitStringUI.Set(unitStringUI, 1, 950530);
		Unit.UnitStringUI.Set(unitStringUI, 2, 950531, ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomPinLimit));
		Unit.UnitStringUI.Set(unitStringUI, 3, 900501);
	}

	public override void Clear()
	{
		base.Clear();
		isOk = false;
		savedPW = 0;
	}

	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

	/// <summary>
	/// Empties the field before Refresh, so the entry button starts disabled for each new room.
	/// </summary>
	public void Apply(SetInfo setInfo)
	{
		mSetInfo = setInfo;
		inputField_Password.text = string.Empty;
		Refresh();
	}

	public void ClosePopup()
	{
		Clear();
		SetActive(false);
	}

	private void Refresh()
	{
		if (!((UnityEngine.Object)null == (UnityEngine.Object)inputField_Password))
		{
			// Enables the entry button only when at least one character has been typed.
			bool isEnabled = inputField_Password.text.Length != 0;
			UIUtil.SetButtonEnabled(button_Entry, isEnabled);
		}
	}

	public void OnClickClose()
	{
		ClosePopup();
	}

	public void OnPasswordChanged()
	{
		// Strips a leading '.' or '-' so the text stays parseable as a non-negative integer. For
		// example, "-42" becomes "42". Only the first character is checked.
		if ((UnityEngine.Object)null != (UnityEngine.Object)inputField_Password && inputField_Password.text.Length > 0 && (inputField_Password.text[0] == '.' || inputField_Password.text[0] == '-'))
		{
			inputField_Password.text = inputField_Password.text.Remove(0, 1);
		}
		Refresh();
	}

	public void OnClickEntry()
	{
		Singleton<DataGlobalProtocol>.Inst.OnSend_R_CHAMP_PASSWORD_CHECK(mSetInfo.roomID, int.Parse(inputField_Password.text));
	}

	/// <summary>
	/// Does nothing when no SetInfo or no callback is present.
	/// </summary>
	private void OnComplete(int password)
	{
		if (mSetInfo != null && mSetInfo.onComplete != null)
		{
			mSetInfo.onComplete(password);
		}
	}
}
