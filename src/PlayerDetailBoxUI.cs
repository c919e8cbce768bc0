using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player detail box: the player's card with its stats, records or training, opened from the
/// club, auction and lineup screens with the shared setInfo.
/// </summary>
public class PlayerDetailBoxUI : PopupBase
{
	public enum UIType
	{
		Stat,
		Training,
	}

	public enum UIRecordTab
	{
		Real,
		MyClub,
	}

	/// <summary>
	/// A finished training: the stat it raised and by how much.
	/// </summary>
	public class TrainingResult
	{
		public PlayerStat stat;
		public int addValue;

		public string GetSuccessString(PlayerBase pBase)
		{
			return string.Format("{0} +{1}", Manage.Utility.GetStatName(stat), addValue);
		}
	}

	public class SetInfo
	{
		public PlayerBase pBase;
		public bool isMyPlayer;
		/// <summary>
		/// Shows the tabs that move between the stat and training views.
		/// </summary>
		public bool isUseTab;
		public int teamTID;
		public UIType currType = UIType.Stat;
		public UIRecordTab recordTab = UIRecordTab.Real;
		public List<Net.DetailMyClubRecord> lstMyClubRec = new List<Net.DetailMyClubRecord>();
		public long trainingPoint;
		public System.Action onClose;
	}

	public static SetInfo setInfo = new SetInfo();

	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private Unit.UnitPlayerUI unitPlayer = null;
	[SerializeField] private PlayerDetailRecordUI uiRecord = null;
	[SerializeField] private GameObject goStat = null;
	[SerializeField] private GameObject goTraining = null;
	[SerializeField] private GameObject goTab = null;

	public static PlayerDetailBoxUI Open(SetInfo setInfo)
	{
		PlayerDetailBoxUI ui = MainUI.ActiveUI<PlayerDetailBoxUI>(UI.PlayerDetailBoxUI, new UIResc("Common", "BoxUI", "PlayerDetailBoxUI"), 950);
		if (null != ui)
			ui.Apply(setInfo);
		return ui;
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
		if (null != uiRecord)
		{
			uiRecord.Init();
			uiRecord.onClickTab = OnClickRecordTab;
		}
	}

	public void Apply(SetInfo setInfo)
	{
		if (null == setInfo.pBase)
			return;

		if (null != frameUI)
			frameUI.SetTitle(setInfo.pBase.name);
		if (null != unitPlayer)
			unitPlayer.Apply(setInfo.pBase);

		UIUtil.SetActive(goStat, UIType.Stat == setInfo.currType);
		UIUtil.SetActive(goTraining, UIType.Training == setInfo.currType);
		UIUtil.SetActive(goTab, setInfo.isUseTab);
		// The base line is set for each player opened; a box left on the club tab asks for this card's club records.
		UIRecordTab tab = setInfo.recordTab;
		setInfo.recordTab = UIRecordTab.Real;
		setInfo.lstMyClubRec = new List<Net.DetailMyClubRecord>();
		if (null != uiRecord)
		{
			uiRecord.Apply(setInfo);
			if (UIRecordTab.MyClub == tab && 0 < setInfo.pBase.cardUID)
				uiRecord.OnClickMyClubRecord();
		}
	}

	/// <summary>
	/// The record view shows its tab itself; a club card's club records are asked of the server
	/// and shown when they come (ApplyMyClubRecord).
	/// </summary>
	private void OnClickRecordTab(UIRecordTab tab)
	{
		setInfo.recordTab = tab;
		if (UIRecordTab.MyClub == tab && null != setInfo.pBase && 0 < setInfo.pBase.cardUID)
			Net.GProtocol.OnSend_R_MYCLUB_CARD_RECORD_VERSUS(setInfo.pBase.cardUID, setInfo.pBase.isPitcher ? 1 : 0);
	}

	public static void ApplyMyClubRecord(List<Net.DetailMyClubRecord> lst)
	{
		setInfo.lstMyClubRec = lst;
		PlayerDetailBoxUI ui = MainUI.GetUI<PlayerDetailBoxUI>(UI.PlayerDetailBoxUI);
		if (null != ui && ui.isActive && null != ui.uiRecord && UIRecordTab.MyClub == setInfo.recordTab)
			ui.uiRecord.Apply(setInfo);
	}

	public override bool Shuts()
	{
		SetActive(false);
		if (null != setInfo.onClose)
			setInfo.onClose();
		return true;
	}
}
