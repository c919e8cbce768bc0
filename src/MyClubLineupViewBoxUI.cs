/*
 * Shows a popup with a club lineup, equipment and versus details built from one VersusViewSetInfo.
 * The static helpers find the single instance registered in MainUI. Open activates it and calls
 * Apply, which stores the info and passes its parts to three child views created in Init. Closing
 * runs the info's onClose callback, then hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Manage;
	
public class MyClubLineupViewBoxUI : UIManager
{
	[SerializeField]												private PopupFrameUI				frameUI					= null;

	private UserLineupViewListUI						lineupListUI			= null;
	private UserLineupViewMyClubEquipUI			myClubEquipUI							= null;
	private UserLineupViewMyClubVersusUI		versusViewUI						= null;

	private LineupUI.VersusViewSetInfo								setFileInfo				= null;

	/// <summary>
	/// Returns the info last given to Apply, or a new empty one when the popup is not registered or
	/// holds none, so callers never get null.
	/// </summary>
	public static LineupUI.VersusViewSetInfo GetSetInfo()
	{
		MyClubLineupViewBoxUI									ui											= MainUI.GetUI<MyClubLineupViewBoxUI>(UI.MyClubLineupViewBoxUI);

		if (null != ui)
		{
			LineupUI.VersusViewSetInfo				setInfo			= ui.setFileInfo;

			return setInfo == null ? new LineupUI.VersusViewSetInfo() : setInfo;
		}

		return new LineupUI.VersusViewSetInfo();
	}

	/// <summary>
	/// A null setInfo returns null without activating anything.
	/// </summary>
	public static MyClubLineupViewBoxUI Open(LineupUI.VersusViewSetInfo setInfo)
	{
		if (setInfo == null)
			return null;

		MyClubLineupViewBoxUI                     viewUI            = MainUI.ActiveUI<MyClubLineupViewBoxUI>(UI.MyClubLineupViewBoxUI, new UIResc("MyClub", "Contents/TeamManage", "MyClubLineupViewBoxUI"), 950, true, false);

		if (null != viewUI)
			viewUI.Apply(setInfo);
	
		return viewUI;
	}

	public static bool IsActive()
	{
		MyClubLineupViewBoxUI ui = MainUI.GetUI<MyClubLineupViewBoxUI>(UI.MyClubLineupViewBoxUI);

		return null != ui && ui.gameObject.activeSelf;
	}

	public static void Close()
	{
		MyClubLineupViewBoxUI ui = MainUI.GetUI<MyClubLineupViewBoxUI>(UI.MyClubLineupViewBoxUI);

		if (null != ui)
			ui.ClosePopup();
	}

	// override
	public override void Init()
	{
		// Reserves three base slots; the child views below take slots 0, 1 and 2.
		NewBases(3);

		base.Init();

		if (null != frameUI)
			frameUI.Init();

		// Each child view is created only once, so a repeated Init keeps the existing views.
		if (null == lineupListUI)
			lineupListUI = UserLineupViewListUI.Active(this, 0, null);

		if (null == myClubEquipUI)
			myClubEquipUI = UserLineupViewMyClubEquipUI.Active(this, 1, null);

		if (null == versusViewUI)
			versusViewUI = UserLineupViewMyClubVersusUI.Active(this, 2);
	}

	public override void Clear()
	{
		base.Clear();
	}

	/// <summary>
	/// Closes through the same path as the close button and reports success.
	/// </summary>
	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

	public void Apply(LineupUI.VersusViewSetInfo viewInfo)
	{
		// Stored before the null check, so a null argument also clears what GetSetInfo returns.
		setFileInfo = viewInfo;

		if (setFileInfo == null)
			return;

		if (null != lineupListUI)
			lineupListUI.Apply(setFileInfo.manageInfo);

		if (null != myClubEquipUI)
			myClubEquipUI.Apply(setFileInfo.uniformTID, setFileInfo.uniformEffTID, setFileInfo.patchTID, setFileInfo.patchEffTID);

		if(null != versusViewUI)
			versusViewUI.Apply(setFileInfo.headCoachTID, ref setFileInfo.actionRec, ref setFileInfo.highlightRec);

		ApplyFrame();
	}

	private void ApplyFrame()
	{
		if (null != frameUI)
		{
			frameUI.SetTitle(Utility.GetStringFormat(930067, setFileInfo.account.accountName));
			frameUI.SetTeamLogoByTeamTID(setFileInfo.manageInfo.teamTID);
			frameUI.SetUserEmblem(setFileInfo.userEmblemTID);
		}
	}

	private void ClosePopup()
	{
		// The callback runs while the popup is still active.
		if (null != setFileInfo.onClose)
			setFileInfo.onClose();

		SetActive(false);
	}

	public void OnClickClose()
	{
		ClosePopup();
	}
}
