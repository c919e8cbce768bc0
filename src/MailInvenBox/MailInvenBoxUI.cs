/*
 * Drives a popup with a mail tab and a storage tab, both fed from one SetInfo object. Open resets
 * that state and sends the first mail-list request. Active shows the popup and applies the state
 * to the tab buttons, the matching child panel and the frame title. RefreshBox forwards to the
 * child panel of the current tab. SetInfo holds the current tab, the paged mail list with its
 * selection and totals, the inventory filter and a close callback, and derives the next request
 * index and whether all mail is loaded. Closing runs onClose, asks several other UI areas to
 * refresh, and hides the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Manage;

///===================================================================================================
/// <summary>
/// 메일함 & 보관함 UI.
/// </summary>
///===================================================================================================
public class MailInvenBoxUI : UIBase
{
	/// <summary>
	/// Returns the popup's own SetInfo when the popup exists and has one, otherwise a new object.
	/// State is therefore reused across openings while the popup instance remains.
	/// </summary>
	public static MailInvenBox.SetInfo GetSetInfo()
	{
		MailInvenBoxUI mailBoxUI = MainUI.GetUI<MailInvenBoxUI>(UI.MailInvenBoxUI);
		if (null != mailBoxUI)
		{
			MailInvenBox.SetInfo setInfo = mailBoxUI.setInfo;
			return null == setInfo ? new MailInvenBox.SetInfo() : setInfo;
		}

		return new MailInvenBox.SetInfo();
	}

	//---------------------------------------------------------------------------------------------------
	public static void Open()
	{
		MailInvenBox.SetInfo setInfo = GetSetInfo();
		if (null != setInfo)
		{
			// Reset empties lstMail, so lastMailIndex becomes 1 and the first request asks for
			// mails 1 to 10.
			setInfo.Reset();
		}

		// This only sends the list request. The popup is shown through Active.
		Singleton<DataGlobalProtocol>.Inst.OnSend_R_MAILITEM_LIST(setInfo.lastMailIndex, setInfo.reqMailCount);
	}
	
	//---------------------------------------------------------------------------------------------------
	public static MailInvenBoxUI Active(MailInvenBox.SetInfo setInfo)
	{
		if (null == setInfo)
		{
			return null;
		}

		MailInvenBoxUI popup = MainUI.ActiveUI<MailInvenBoxUI>(UI.MailInvenBoxUI, new UIResc("Common", "Mail/MailInvenBoxUI"), 950);
		if (null != popup)
		{
			popup.Apply(setInfo);
		}
		
		return popup;
	}
	
	//---------------------------------------------------------------------------------------------------
	public static void Close()
	{
		MailInvenBoxUI popup = MainUI.GetUI<MailInvenBoxUI>(UI.MailInvenBoxUI);
		if (null != popup)
		{
			popup.ClosePopup();
		}
	}

	///////////////////////////////////////////////////////////////////

	//---------------------------------------------------------------------------------------------------
	public static void RefreshBox()
	{
		MailInvenBoxUI popup = MainUI.GetUI<MailInvenBoxUI>(UI.MailInvenBoxUI);
		if (null != popup)
		{
			popup.Refresh();
		}
	}

	/////////////////////////////////////////////////////////

	[SerializeField] private Unit.UnitStringUI unit_String = null;
	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private Button[] button_Tabs = null;
	[SerializeField] private MailBoxUI mailBoxUI = null;
	[SerializeField] private InvenBoxUI invenBoxUI = null;

	/// <summary>
	/// The same reference is passed to mailBoxUI and invenBoxUI through their Apply calls, so all
	/// three read and change one state.
	/// </summary>
	private MailInvenBox.SetInfo setInfo = null;

	/////////////////////////////////////////////////////////
	// UIBase override

	//---------------------------------------------------------------------------------------------------
	public override void Init()
	{
		base.Init();

		InitString();

		if (null != frameUI)
		{
			frameUI.Init();
		}

		if (null != mailBoxUI)
		{
			mailBoxUI.Init();
		}

		if (null != invenBoxUI)
		{
			invenBoxUI.Init();
			// Item use from the storage panel is routed to OnUseItem, which sends the request.
			invenBoxUI.onUseItem = OnUseItem;
		}
	}

	//---------------------------------------------------------------------------------------------------
	public override bool Shuts()
	{
		// Closing from outside goes through the same path as the close button, so onClose and the
		// refreshes still run.
		ClosePopup();
		return true;
	}

	/////////////////////////////////////////////////////////
	// public

	//---------------------------------------------------------------------------------------------------
	public void Apply(MailInvenBox.SetInfo setInfo)
	{
		this.setInfo = setInfo;

		if (null == setInfo) return;

		// =================================
		AdjustMainTab(setInfo.curMainTab);	// 메인 탭
		// Order matters. The tab buttons are updated first, then ApplyTab activates the matching
		// panel and applies the state to it, then the frame title is set.
		ApplyTab();
		ApplyFrame();
	}

	//---------------------------------------------------------------------------------------------------
	public void Refresh()
	{
		// Only the panel of the current tab is refreshed. The other panel is brought up to date
		// when its tab is selected through ApplyTab.
		switch (setInfo.curMainTab)
		{
		case MailInvenBox.MainTab.Mail:
			if (null != mailBoxUI)
			{
				mailBoxUI.Refresh();
			}
			break;

		case MailInvenBox.MainTab.Inven:
			if (null != invenBoxUI)
			{
				invenBoxUI.Refresh();
			}
			break;
		}
	}

	/////////////////////////////////////////////////////////
	// private

	//---------------------------------------------------------------------------------------------------
	void ApplyTab()
	{
		// =========================================================
		if (null != mailBoxUI)
		{
			mailBoxUI.SetActive(setInfo.curMainTab == MailInvenBox.MainTab.Mail);
		}

		// =========================================================
		if (null != invenBoxUI)
		{
			invenBoxUI.SetActive(setInfo.curMainTab == MailInvenBox.MainTab.Inven);
		}

		switch (setInfo.curMainTab)
		{
		case MailInvenBox.MainTab.Mail:
			{
				// Entering the mail tab resets the inventory filter, so the storage tab reopens on
				// the All category.
				setInfo.ResetInven();

				if (null != mailBoxUI)
				{
					// isResetList is true after Reset or after a visit to the storage tab, and
					// then the mail list is rebuilt with Apply. Otherwise it is only resized with
					// Refresh. For example, on open it rebuilds and clears the flag, a switch to
					// storage sets it again, and the return to mail rebuilds.
					if (setInfo.isResetList)
					{
						mailBoxUI.Apply(setInfo);
						setInfo.isResetList = false;
					}
					else
					{
						mailBoxUI.Refresh();
					}
				}
			}
			break;

		case MailInvenBox.MainTab.Inven:
			{
				setInfo.isResetList = true;

				if (null != invenBoxUI)
				{
					invenBoxUI.Apply(setInfo);
				}
			}
			break;
		}
	}

	//---------------------------------------------------------------------------------------------------
	void AdjustMainTab(MailInvenBox.MainTab mainTab)
	{
		for (int i = 0; i < button_Tabs.Length; ++i)
		{
			// Button index is compared to MainTab's integer value, so button_Tabs must be ordered
			// like the enum. The current tab's button is made non-interactable and colored BtnOff,
			// and the others are colored BtnOn.
			bool isEnabled = (i == (int)mainTab);
			button_Tabs[i].interactable = !isEnabled;

			ColorSetterUtil.SetColorSetter(button_Tabs[i], isEnabled ? ColorSetter.State.BtnOff : ColorSetter.State.BtnOn);
		}
	}

	//---------------------------------------------------------------------------------------------------
	void InitString()
	{
		Unit.UnitStringUI.Set(unit_String, 0, 980004);
		Unit.UnitStringUI.Set(unit_String, 1, 980005);
	}

	//---------------------------------------------------------------------------------------------------
	void ApplyFrame()
	{
		if (null == frameUI)
			return;

		frameUI.Apply(980002);
	}

	//---------------------------------------------------------------------------------------------------
	void ClosePopup()
	{
		// onClose runs before the refreshes and the hide. The popup is deactivated rather than
		// destroyed, which lets GetSetInfo find its state later.
		if (null != setInfo.onClose)
			setInfo.onClose();

		RefreshUI.Refresh(RefreshUI.REFRESH_TYPE.MAIL_NEW_MESSAGE_ICON);
		RefreshUI.Refresh(RefreshUI.REFRESH_TYPE.GOODS);
		RefreshUI.Refresh(RefreshUI.REFRESH_TYPE.USER_INFO);
		RefreshUI.Refresh(RefreshUI.REFRESH_TYPE.INVEN_NEW_ITEM_ICON);

		SetActive(false);
	}

	/////////////////////////////////////////////////////////
	// events

	//---------------------------------------------------------------------------------------------------
	void OnSelectMainTab(MailInvenBox.MainTab mainTab)
	{
		setInfo.curMainTab = mainTab;
		AdjustMainTab(mainTab);
		ApplyTab();
	}

	//---------------------------------------------------------------------------------------------------
	void OnUseItem(ItemBase itemBase)
	{
		if (null == itemBase) return;

		int count = 0;
		ItemEffectType effectType = itemBase.itemData.itemEffectType;
		switch (effectType)
		{
		case ItemEffectType.CardPack:
			{
				// Card packs use up to 10 at once. For example, a stack of 25 sends 10, and a
				// count of 0 is raised to 1. Other effect types always send 1.
				int itemCount = Mathf.Clamp(itemBase.itemCount, 1, 10);
				count = itemCount;
				break;
			}
		default:
			{
				count = 1;
				break;
			}
		}

		Manage.Singleton<DataGlobalProtocol>.Inst.OnSend_R_INVENTORY_ITEM_USE(itemBase.itemUID, count);
	}

	//---------------------------------------------------------------------------------------------------
	public void OnClickClose()
	{
		ClosePopup();
	}

	//---------------------------------------------------------------------------------------------------
	public void OnClickMailTab()
	{
		OnSelectMainTab(MailInvenBox.MainTab.Mail);
	}

	//---------------------------------------------------------------------------------------------------
	public void OnClickInvenTab()
	{
		OnSelectMainTab(MailInvenBox.MainTab.Inven);
	}

	//---------------------------------------------------------------------------------------------------
	public void OnSelectSound()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
	}
}

namespace MailInvenBox
{
	///===================================================================================================
	/// <summary>
	/// 메일 & 보관함 셋팅 정보.
	/// </summary>
	///===================================================================================================
	public class SetInfo
	{
		public MainTab curMainTab = MainTab.Mail;		// 메인 탭 (메일 or 보관)
		
		// mail
		public List<MailBox.MailData> lstMail = new List<MailBox.MailData>();
		/// <summary>
		/// Tells ApplyTab whether the mail panel must rebuild its rows or only refresh them.
		/// </summary>
		public bool isResetList = true;
		/// <summary>
		/// Mail UIDs picked by the user, capped at five by MailBoxUI, and sent as-is by
		/// receive-all.
		/// </summary>
		public List<int> selectedMail = new List<int>();
		public int curMailPage = 1;
		public int maxMailPage = 0;
		public int maxMailCount = 0;
		
		// inven
		public InvenTab curInvenTab = InvenTab.All;			// 인벤토리 분류
		public int curFilterType;						// 인벤토리 필터타입
		public ItemBase curItemBase = null;				// 팝업 출력 시 바로 열어줄 아이템 정보 (임시)

		/// <summary>
		/// Cleared by Reset, so any callback must be assigned after Open.
		/// </summary>
		public Action onClose = null;					// 팝업 닫혔을 때 콜백

		//-----------------------------------------------------
		public int lastMailIndex { get { return lstMail.Count + 1; } }
		/// <summary>
		/// maxMailCount is the total minus what is already loaded. With a total of 23 and 20
		/// loaded, 3 remain.
		/// </summary>
		public int remainMailCount { get { return maxMailCount - lstMail.Count; } }
		public bool isLastMail { get { return 0 >= remainMailCount ? true : false;} }
		public int viewMailCount { get { return 6; } }
		public int reqMailCount { get { return 10; } }
		public ItemStorageCategory curFilterTab { get { return ConvertToInvenTab(curInvenTab); } }

		//---------------------------------------------------------------------------------------------------
		public void Reset()
		{
			curMainTab = MainTab.Mail;

			lstMail.Clear();
			selectedMail.Clear();
			isResetList = true;
			curMailPage = 1;
			maxMailPage = 0;

			curInvenTab = InvenTab.All;
			curFilterType = -1;

			curItemBase = null;

			onClose = null;
		}

		//---------------------------------------------------------------------------------------------------
		public void ResetInven()
		{
			curInvenTab = InvenTab.All;
			curFilterType = -1;
			curItemBase = null;
		}

		//---------------------------------------------------------------------------------------------------
		public void RemoveMail(int mailUID)
		{
			// Only the first matching UID is removed. maxMailCount drops with it, so
			// remainMailCount stays the same. A UID that is not found changes nothing.
			for (int i = 0; i < lstMail.Count; ++i)
			{
				if (lstMail[i].mailUID == mailUID)
				{
					lstMail.RemoveAt(i);
					--maxMailCount;
					return;
				}
			}
		}
		
		//---------------------------------------------------------------------------------------------------
		ItemStorageCategory ConvertToInvenTab(InvenTab invenTab)
		{
			// InvenTab.All, and any tab not listed, maps to ItemStorageCategory.None.
			switch (invenTab)
			{
			case InvenTab.MyClub: return ItemStorageCategory.MyClub;
			case InvenTab.League: return ItemStorageCategory.League;
			case InvenTab.Common: return ItemStorageCategory.Common;
			}

			return ItemStorageCategory.None;
		}
	}
}
