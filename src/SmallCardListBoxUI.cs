using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup listing small player cards to pick from (storage, auction regist, trade sources).
/// The caller fills a SetInfo (texts by string ID, candidates, pick limit, callbacks) and opens
/// it; OK hands the picked cards to onOk.
/// </summary>
public class SmallCardListBoxUI : UIBase
{
	public class SetInfo
	{
		public int titleNo;
		public int okNo;
		public int errorTitleNo;
		public int errorMsgNo;
		/// <summary>
		/// Count text, formatted with selectCount.
		/// </summary>
		public int countMsgNo;
		/// <summary>
		/// Shown instead of the list when there is no candidate (0 = none).
		/// </summary>
		public int emptyMsgNo;

		/// <summary>
		/// Candidates sorted by overall, highest first.
		/// </summary>
		public bool isSortDesc;
		/// <summary>
		/// With a limit of one, picking another card moves the pick instead of refusing it.
		/// </summary>
		public bool isSelMove;
		public int selectCount = 1;

		public List<PlayerBase> lstPlayerBase = new List<PlayerBase>();
		/// <summary>
		/// The picked cards; the caller may fill it before Open to start with cards ticked.
		/// </summary>
		public List<PlayerBase> selectList = new List<PlayerBase>();

		/// <summary>
		/// Asked before a card is ticked; false refuses it (the callback shows its own message).
		/// </summary>
		public Func<PlayerBase, bool> onIsSelectable;
		public Action<List<PlayerBase>> onOk;
		public Action onClose;

		public void Reset()
		{
			titleNo = 0;
			okNo = 0;
			errorTitleNo = 0;
			errorMsgNo = 0;
			countMsgNo = 0;
			emptyMsgNo = 0;
			isSortDesc = false;
			isSelMove = false;
			selectCount = 1;
			lstPlayerBase = new List<PlayerBase>();
			selectList = new List<PlayerBase>();
			onIsSelectable = null;
			onOk = null;
			onClose = null;
		}
	}

	[SerializeField] private PopupFrameUI	uiFrame;
	[SerializeField] private GameObject		go_CardRoot;
	[SerializeField] private GameObject		go_Empty;
	[SerializeField] private Text			text_Empty;
	[SerializeField] private Text			text_Count;
	[SerializeField] private Button			button_Ok;
	[SerializeField] private Button			button_Cancel;

	private static SetInfo mSetInfo = new SetInfo();

	private SetInfo setInfo;
	private List<PlayerCard_Mini> cards = new List<PlayerCard_Mini>();
	private List<GameObject> selectMarks = new List<GameObject>();

	public static SetInfo GetSetInfo()
	{
		return mSetInfo;
	}

	public static SmallCardListBoxUI Open(SetInfo setInfo)
	{
		if (null == setInfo)
			return null;

		SmallCardListBoxUI ui = MainUI.ActiveUI<SmallCardListBoxUI>(UI.SmallCardListBoxUI,
			new UIResc("Common", "Popup", "SmallCardListBoxUI"), 920);
		if (null != ui)
		{
			ui.Apply(setInfo);
			ui.SetActive(true);
		}
		return ui;
	}

	public static void Close()
	{
		SmallCardListBoxUI ui = MainUI.GetUI<SmallCardListBoxUI>(UI.SmallCardListBoxUI);
		if (null != ui)
			ui.Shuts();
	}

	public override void Init()
	{
		base.Init();

		if (null != uiFrame)
			uiFrame.Init();

		UIUtil.SetButtonAction(button_Ok, OnClickOk);
		UIUtil.SetButtonAction(button_Cancel, OnClickCancel);
	}

	public override bool Shuts()
	{
		SetActive(false);
		if (null != setInfo && null != setInfo.onClose)
			setInfo.onClose();
		return true;
	}

	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;

		if (null == setInfo.lstPlayerBase)
			setInfo.lstPlayerBase = new List<PlayerBase>();
		if (null == setInfo.selectList)
			setInfo.selectList = new List<PlayerBase>();

		// Picks that are not candidates are dropped.
		setInfo.selectList.RemoveAll(item => null == item || false == setInfo.lstPlayerBase.Contains(item));

		if (setInfo.isSortDesc)
			setInfo.lstPlayerBase.Sort((l, r) => r.overall.CompareTo(l.overall));

		if (null != uiFrame)
			uiFrame.SetTitle(0 < setInfo.titleNo ? Manage.Utility.GetString(setInfo.titleNo) : string.Empty);
		if (0 < setInfo.okNo)
			UIUtil.SetButtonName(button_Ok, setInfo.okNo);

		bool bEmpty = 0 == setInfo.lstPlayerBase.Count;
		if (null != go_Empty)
			go_Empty.SetActive(bEmpty);
		UIUtil.SetText(text_Empty, (bEmpty && 0 < setInfo.emptyMsgNo) ? Manage.Utility.GetString(setInfo.emptyMsgNo) : string.Empty);

		BuildCards();
		Refresh();
	}

	private void BuildCards()
	{
		if (null == go_CardRoot)
			return;

		List<PlayerBase> lst = setInfo.lstPlayerBase;
		for (int i = cards.Count; i < lst.Count; i++)
		{
			PlayerCard_Mini card = Instantiate(AppResc.playerCard_Normal);
			if (null == card)
				break;

			card.transform.SetParent(go_CardRoot.transform);
			card.transform.localScale = Vector3.one;
			card.transform.localPosition = Vector3.zero;
			card.onClickCard.AddListener(OnClickCard);
			cards.Add(card);

			// The select mark is the card's "Select" child when the prefab has one.
			Transform mark = card.transform.Find("Select");
			selectMarks.Add(null == mark ? null : mark.gameObject);
		}

		for (int i = 0; i < cards.Count; i++)
		{
			bool bUse = i < lst.Count;
			cards[i].gameObject.SetActive(bUse);
			if (bUse)
				cards[i].SetPlayer(lst[i]);
		}
	}

	private void Refresh()
	{
		for (int i = 0; i < cards.Count && i < setInfo.lstPlayerBase.Count; i++)
		{
			bool bSelect = setInfo.selectList.Contains(setInfo.lstPlayerBase[i]);
			if (null != selectMarks[i])
				selectMarks[i].SetActive(bSelect);
		}

		string count = string.Format("{0}/{1}", setInfo.selectList.Count, setInfo.selectCount);
		if (0 < setInfo.countMsgNo)
			count = string.Format("{0} ({1})", Manage.Utility.GetStringFormat(setInfo.countMsgNo, setInfo.selectCount), count);
		UIUtil.SetText(text_Count, count);

		UIUtil.SetButtonEnabled(button_Ok, 0 < setInfo.selectList.Count);
	}

	private void OnClickCard(PlayerBase pBase)
	{
		if (null == pBase || null == setInfo)
			return;

		if (setInfo.selectList.Contains(pBase))
		{
			setInfo.selectList.Remove(pBase);
			Refresh();
			return;
		}

		if (null != setInfo.onIsSelectable && false == setInfo.onIsSelectable(pBase))
			return;

		if (setInfo.selectCount <= setInfo.selectList.Count)
		{
			if (setInfo.isSelMove && 1 == setInfo.selectCount)
			{
				setInfo.selectList.Clear();
			}
			else
			{
				MessageBoxUI.Open(MsgType.Ok, null,
					0 < setInfo.errorMsgNo ? Manage.Utility.GetString(setInfo.errorMsgNo) : string.Empty,
					0 < setInfo.errorTitleNo ? Manage.Utility.GetString(setInfo.errorTitleNo) : null);
				return;
			}
		}

		setInfo.selectList.Add(pBase);
		Refresh();
	}

	private void OnClickOk()
	{
		if (null == setInfo || 0 == setInfo.selectList.Count)
			return;

		Action<List<PlayerBase>> onOk = setInfo.onOk;
		List<PlayerBase> selected = new List<PlayerBase>(setInfo.selectList);

		Shuts();
		if (null != onOk)
			onOk(selected);
	}

	private void OnClickCancel()
	{
		Shuts();
	}
}
