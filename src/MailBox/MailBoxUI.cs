/*
 * Shows a paged, recycled list of mail entries from a SetInfo object handed in by the owning
 * popup. It lets the user select up to five mails and sends receive, receive-all, delete and
 * next-page requests through the DataGlobalProtocol singleton. Apply rebuilds the first visible
 * rows and wires the scroll callbacks. Refresh resizes the scroll to the current list length and
 * clears the pending-page flag. Selection lives in setInfo.selectedMail, so rows recycled by the
 * infinite scroll re-read it in UpdateItems. MailData holds one mail's reward, either an item or
 * an item plus a card, and starts its expiry timer when set.
 */
using Manage;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

///===================================================================================================
/// <summary>
/// 메일함 리스트.
/// </summary>
///===================================================================================================
public class MailBoxUI : UIBase
{
	public Action<int> onSelectMail { get; set; }

	[SerializeField] private Unit.UnitStringUI unit_String = null;
	[SerializeField] private InfiniteScrollRect infiniteScroll = null;
	[SerializeField] private Unit.UnitScrollRectUI unitScroll = null;
	[SerializeField] private GameObject goEmpty = null;
	[SerializeField] private Text text_RecvAll = null;
	[SerializeField] private Button button_RecvAll = null;

	/// <summary>
	/// Holds the caller's object, not a copy, so selections added here are visible to the popup
	/// that owns it.
	/// </summary>
	private MailInvenBox.SetInfo setInfo = null;
	/// <summary>
	/// Set when a next-page request goes out and cleared only in RefreshScroll, so further
	/// end-of-scroll events send nothing until a refresh happens.
	/// </summary>
	private bool isSend = false;

	/////////////////////////////////////////////////////////
	// UIBase override

	//---------------------------------------------------------------------------------------------------
	public override void Init()
	{
		base.Init();

		InitString();
	}

	/////////////////////////////////////////////////////////
	// public

	//---------------------------------------------------------------------------------------------------
	public void Apply(MailInvenBox.SetInfo setInfo)
	{
		this.setInfo = setInfo;

		if (null == setInfo) return;

		// =================================
		ApplyScroll(setInfo);	// 스크롤
		RefreshButtonName();	// 개별/일괄
	}

	//---------------------------------------------------------------------------------------------------
	public void Refresh()
	{
		RefreshScroll(setInfo);
	}

	//---------------------------------------------------------------------------------------------------
	void InitString()
	{
		Unit.UnitStringUI.Set(unit_String, 0, 980010);
	}

	//---------------------------------------------------------------------------------------------------
	void ApplyScroll(MailInvenBox.SetInfo setInfo)
	{
		// Existing rows are cleared first and the button state is updated before the empty check,
		// so an empty list still ends with the button disabled and the empty marker shown.
		unitScroll.RemoveAll();

		RefreshButtonState();

		List<MailBox.MailData> lstMail = setInfo.lstMail;
		if (null == lstMail || lstMail.Count <= 0)
		{
			UIUtil.SetActive(goEmpty, true);
			return;
		}
		
		UIUtil.SetActive(goEmpty, false);
		
		// Only the visible window of rows is created. With viewMailCount 6 and 4 mails, 4 rows are
		// made; with 10 mails, 6 rows are made and the scroll reuses them for the rest through
		// UpdateItems.
		int viewCount = Mathf.Min(setInfo.viewMailCount, lstMail.Count);
		infiniteScroll.OnStart(setInfo.viewMailCount, lstMail.Count);
		// Listeners are removed before being added, so calling Apply again does not stack
		// duplicate handlers.
		infiniteScroll.onItemUpdated.RemoveAllListeners();
		infiniteScroll.onItemUpdated.AddListener(UpdateItems);
		infiniteScroll.onEndScroll.RemoveAllListeners();
		infiniteScroll.onEndScroll.AddListener(OnNextPage);
		
		for (int i = 0; i < viewCount; ++i)
		{
			MailBoxItemUI item = unitScroll.AddItem<MailBoxItemUI>();
			if (null != item)
			{
				item.Apply(lstMail[i], i);
				item.SetSelect(false);
				item.onRecv = OnReceiveMail;
				item.onDelete = OnDeleteMail;
				item.onSelect = OnSelectMail;
			}
		}

		unitScroll.Reposition();
	}

	//---------------------------------------------------------------------------------------------------
	void UpdateItems(RectTransform item, int realIndex)
	{
		// The scroll can ask for an index past the loaded mail, for example after Resize. Such a
		// row is left untouched.
		if (setInfo.lstMail.Count <= realIndex)
			return;

		MailBoxItemUI item_ = item.GetComponent<MailBoxItemUI>();
		if (null != item_)
		{
			item_.Apply(setInfo.lstMail[realIndex], realIndex);
			item_.onRecv = OnReceiveMail;
			item_.onDelete = OnDeleteMail;
			item_.onSelect = OnSelectMail;

			// A recycled row may still show the selection of the mail it held before, so it is
			// cleared and then set only if this mail's UID is in selectedMail.
			item_.SetSelect(false);
			for (int i = 0; i < setInfo.selectedMail.Count; ++i)
			{
				if (item_.mailUID == setInfo.selectedMail[i])
				{
					item_.SetSelect(true);
					break;
				}
			}
		}
	}

	//---------------------------------------------------------------------------------------------------
	void RefreshScroll(MailInvenBox.SetInfo setInfo)
	{
		// Resizing to the new count makes rows for newly appended pages reachable. UpdateItem then
		// refills the visible rows from lstMail.
		infiniteScroll.Resize(setInfo.lstMail.Count);
		infiniteScroll.UpdateItem();
		
		isSend = false;

		RefreshButtonState();
	}
	
	//---------------------------------------------------------------------------------------------------
	void SetSelect(List<int> selectedMail)
	{
		// Walks only the rows unitScroll holds and re-marks each one against the selection list.
		for (int i = 0; i < unitScroll.count; ++i)
		{
			MailBoxItemUI mailBoxItemUI = unitScroll.FindItem<MailBoxItemUI>(i);
			if (null == mailBoxItemUI)
				continue;

			mailBoxItemUI.SetSelect(false);

			for (int j = 0; j < selectedMail.Count; ++j)
			{
				if (mailBoxItemUI.mailUID == selectedMail[j])
				{
					mailBoxItemUI.SetSelect(true);
					break;
				}
			}
		}
	}

	//---------------------------------------------------------------------------------------------------
	void RefreshButtonName()
	{
		// With a selection, the button shows string 980009. Otherwise it shows 980008 formatted
		// with 5, the batch size OnReceiveAll falls back to.
		if (0 < setInfo.selectedMail.Count)
			UIUtil.SetText(text_RecvAll, 980009);
		else
			UIUtil.SetText(text_RecvAll, Utility.GetStringFormat(980008, 5));
	}

	//---------------------------------------------------------------------------------------------------
	void RefreshButtonState()
	{
		UIUtil.SetButtonEnabled(button_RecvAll, 0 < setInfo.lstMail.Count ? true : false);
	}

	/////////////////////////////////////////////////////////
	// events

	//---------------------------------------------------------------------------------------------------
	public void OnReceiveAll()
	{
		if (setInfo.lstMail.Count <= 0)
			return;

		// With nothing selected, the first five mails, or fewer if the list is shorter, are added
		// to selectedMail and sent. For example, 3 mails give 3 UIDs. The list is sent as it
		// stands after that.
		if (setInfo.selectedMail.Count <= 0)
		{
			int count = Mathf.Min(5, setInfo.lstMail.Count);
			for (int i = 0; i < count; ++i)
			{
				setInfo.selectedMail.Add(setInfo.lstMail[i].mailUID);
			}
		}

		Manage.Singleton<DataGlobalProtocol>.Inst.OnSend_R_MAILITEM_RECV_ALL(setInfo.selectedMail);
	}

	//---------------------------------------------------------------------------------------------------
	void OnNextPage()
	{
		if (isSend)
			return;

		// isLastMail is true once the loaded count reaches maxMailCount, so no request is made
		// past the end.
		if (setInfo.isLastMail)
			return;

		isSend = true;
		// Asks for reqMailCount (10) mails starting at lastMailIndex. With 10 already loaded, the
		// request starts at 11.
		Manage.Singleton<DataGlobalProtocol>.Inst.OnSend_R_MAILITEM_LIST(setInfo.lastMailIndex, setInfo.reqMailCount);
	}

	//---------------------------------------------------------------------------------------------------
	void OnReceiveMail(int mailUID)
	{
		Manage.Singleton<DataGlobalProtocol>.Inst.OnSend_R_MAILITEM_RECV(mailUID);
	}

	//---------------------------------------------------------------------------------------------------
	void OnDeleteMail(int mailUID)
	{
		// The delete request is sent only if the user confirms with Ok. Cancel does nothing.
		MessageBoxUI.Open(MsgType.OkCancel, (msgID) => 
			{
				if (msgID == MsgID.Ok)
				{
					Manage.Singleton<DataGlobalProtocol>.Inst.OnSend_R_MAILITEM_DELETE(mailUID);
				}
			}
			, Utility.GetString(980022));
	}

	//---------------------------------------------------------------------------------------------------
	void OnSelectMail(int mailUID)
	{
		// Toggles the mail. Adding a sixth is refused with message 980016 and leaves the selection
		// unchanged.
		if (setInfo.selectedMail.Contains(mailUID))
		{
			setInfo.selectedMail.Remove(mailUID);
		}
		else
		{
			if (5 <= setInfo.selectedMail.Count)
			{
				MessageBoxUI.Open(MsgType.Ok, 980016);
				return;
			}
			
			setInfo.selectedMail.Add(mailUID);
		}

		// All shown rows are re-marked and the button label is updated, because the selection
		// count decides the label.
		SetSelect(setInfo.selectedMail);
		RefreshButtonName();
	}
}

namespace MailBox
{
	///===================================================================================================
	/// <summary>
	/// 메일 데이터.
	/// </summary>
	///===================================================================================================
	public class MailData
	{
		public int mailUID = 0;
		public int mailType = 0;
		public int remainSec = 0;
		public ItemUnitEx itemUnit = null;
		public PlayerBase playerBase = null;
		public ExpireTimer expireTimer = new ExpireTimer();

		//---------------------------------------------------------------------------------------------------
		public void SetItem(int itemTID, long itemCount, int remainSec)
		{
			// An item mail clears playerBase, so no card is attached to it.
			itemUnit = new ItemUnitEx(itemTID, itemCount);
			playerBase = null;

			expireTimer.Active(remainSec);
		}

		//---------------------------------------------------------------------------------------------------
		public void SetCard(int itemTID, int cardTID, int remainSec)
		{
			// A card mail always carries an item count of 1 plus a card built from cardTID, which
			// is passed for both arguments.
			itemUnit = new ItemUnitEx(itemTID, 1);
			playerBase = PlayerFactory.BuildNewCard(cardTID, cardTID);

			expireTimer.Active(remainSec);
		}
	}
}
