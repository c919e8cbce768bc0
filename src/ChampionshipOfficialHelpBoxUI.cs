/*
 * Shows championship rule help as tabbed pages. Each serialized Page holds string ids for its
 * button, heading and body. Init builds one PageButtonUI per page inside group_Button, and each
 * button reports its page's Type as an int to OnClickChangePage. Apply opens the page named by
 * SetInfo.startTab. ChangePage recolours the previous and current buttons, and ChangeBody resets
 * the content position and writes the heading and body text.
 */
using System;


using Lorrotix;
using Lorrotix.UI;

using Unit;
using Match;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ChampionshipOfficialHelpBoxUI : UIBase
{
	/// <summary>
	/// Values are cast to int and used as indexes into pages, so the serialized pages must be in
	/// this order, with BaseRule at 0 and MainRoundRule at 2.
	/// </summary>
	public enum Type
	{
		BaseRule		,
		PreRoundRule	,	
		MainRoundRule	,	
		Max				,	
	}

	[Serializable]
	private class Page
	{
		private UnityAction<int> onClickButton;

		public Type	type;

		public int	buttonStringTID;
		public int	headStringTID ;
		public int	bodyStringTID;

		public PageButtonUI buttonUI{ get; private set; }

		public class SetInfo
		{
			public SetInfo()
			{
			}

			public Type			type;
			public GameObject	buttonGroup;
			public UIBase		buttonPrefab;
			public UnityAction<int> onClickButton;
		}

		public void	Init(SetInfo setInfo)
		{
			// Init passes in the page's own type, so this assignment leaves type unchanged.
			type = setInfo.type;
			onClickButton = setInfo.onClickButton;

			buttonUI = MakeUI<PageButtonUI>(setInfo.buttonGroup, new UIResc("Common", string.Empty, "PageButtonUI", setInfo.buttonPrefab), true, false);
			if(null != buttonUI)
			{
				// The third argument is false only for the MainRoundRule page.
				buttonUI.Apply(buttonStringTID, () => OnClickButton(), (type != Type.MainRoundRule));
			}
		}

		private void OnClickButton()
		{
			// Reports the page's Type as an int, which OnClickChangePage casts back.
			if(null != onClickButton) onClickButton.Invoke((int)type);
		}
	}

    public class SetInfo
	{
		/// <summary>
		/// Defaults to BaseRule, the zero value, if the caller does not set it.
		/// </summary>
		public Type startTab;
	}

	[SerializeField]
	private Lorrotix.UI.UILabel text_Head;
	[SerializeField]
	private Lorrotix.UI.UILabel text_Body;
	[SerializeField]
	private GameObject group_Button;
	[SerializeField]
	private RectTransform rt_Contents;
	[SerializeField]
	private PopupFrameUI popupFrameUI;
	[SerializeField]
	private UnitStringUI unitStringUI;
	[SerializeField]
	private PageButtonUI pageButtonUIPrefab;
	[SerializeField]
	private Page[] pages;

	private SetInfo setInfo;

	private PageButtonUI currentPageButtonUI;
	private PageButtonUI prevPageButtonUI;

	public static ChampionshipOfficialHelpBoxUI Open(SetInfo setInfo)
	{
		if(null == setInfo) return null;

		ChampionshipOfficialHelpBoxUI ui = MainUI.ActiveUI<ChampionshipOfficialHelpBoxUI>(UI.ChampionshipOfficialHelpBoxUI, new UIResc("Championship", "Official", "ChampionshipOfficialHelpBoxUI"), 920, false, false);
		if(null != ui) ui.Apply(setInfo);
		ui.SetActive(true);

		return null;
	}

	public static void Close()
	{
		ChampionshipOfficialHelpBoxUI ui = MainUI.GetUI<ChampionshipOfficialHelpBoxUI>(UI.ChampionshipOfficialHelpBoxUI);
		if(null != ui)  ui.ClosePopup();
	}

	public override void Init()
	{
		base.Init();

		if(null != popupFrameUI) popupFrameUI.Init();
		if(null != unitStringUI) unitStringUI.Apply();

		// Null entries in pages are skipped and get no button. Each page gets its own
		// Page.SetInfo, all using the same group, prefab and click handler.
		foreach(Page iter in pages)
		{
			if(null != iter)
			{
				var setInfo = new Page.SetInfo();
				setInfo.type = iter.type;
				setInfo.buttonGroup = group_Button;
				setInfo.buttonPrefab = pageButtonUIPrefab;
				setInfo.onClickButton = OnClickChangePage;

				iter.Init(setInfo);
			}
		}
	}

	public override bool Shuts()
	{
		ClosePopup();

		return true;
	}

	//------------------------------------------------------------------------
	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;
		// Shows the requested page every time the popup is applied.
		ChangePage(setInfo.startTab);
	}

	//------------------------------------------------------------------------
	public void	ClosePopup()
	{
		SetActive(false);
	}

	//------------------------------------------------------------------------
	private void	ChangePage(Type tab)
	{
		ColorSetter.State normal = ColorSetter.State.Custom0;
		ColorSetter.State hot = ColorSetter.State.Custom1;

		// On the first call both buttons are null, so only the current one is coloured hot. On
		// later calls the old button is set to normal and the new one to hot. For example, going
		// from BaseRule to PreRoundRule turns BaseRule's button normal and PreRoundRule's button
		// hot.
		if(null == prevPageButtonUI)
		{
			prevPageButtonUI = currentPageButtonUI;
		}

		if(null != prevPageButtonUI)
		{
			ColorSetterUtil.SetColorSetter(prevPageButtonUI.button, normal);
			prevPageButtonUI = pages[(int)tab].buttonUI;
		}

		currentPageButtonUI = pages[(int)tab].buttonUI;
		if(null != currentPageButtonUI)
		{
			ColorSetterUtil.SetColorSetter(currentPageButtonUI.button, hot);
		}

		ChangeBody(tab);
	}

	private void	ChangeBody(Type tab)
	{
		if(null != rt_Contents)
		{
			// Moves the content back to its anchor, so a newly chosen page starts at its
			// beginning.
			rt_Contents.anchoredPosition = Vector2.zero;
		}

		// Text is written only when the tab is a valid index into pages.
		if(Manage.Utility.IsVaildArrayIndex(pages, (int)tab))
		{
			UIUtil.SetText(text_Head, pages[(int)tab].headStringTID);
			UIUtil.SetText(text_Body, pages[(int)tab].bodyStringTID);
		}

		// Forces a canvas update so the new text is laid out in the same frame.
		Canvas.ForceUpdateCanvases();
	}

    //------------------------------------------------------------------------
    public void OnClickChangePage(int tab)
	{
		// Public int entry point used as the buttons' click callback, so the int is cast back to
		// Type.
		ChangePage((Type)tab);
	}
}
