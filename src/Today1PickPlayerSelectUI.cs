/*
 * Hosts the player-pick popup, which has a recommendation tab and a search tab that both report a
 * chosen player TID through one callback. Open activates the popup through MainUI, resets both
 * tabs, selects the recommendation tab and then wires the caller's callback into both tabs.
 * SetChangeTab shows one tab, hides the other and gives the active tab's label and icon the
 * Custom0 color.
 */
using System;

using UnityEngine;
using Unit;
using Lorrotix.UI;

public class Today1PickPlayerSelectUI : UIManager
{
	[SerializeField] PopupFrameUI uiFrame = null;
	[SerializeField] UnitStringUI uiString;

	[SerializeField] Today1PickRecommndUI	  recommendUI;
	[SerializeField] Today1PickPlayerSearchUI searchUI;

	[SerializeField] UILabel txt_recommand = null;
	[SerializeField] UILabel txt_search = null;

	[SerializeField] UISprite img_recommand = null;
	[SerializeField] UISprite img_search = null;

	public static Today1PickPlayerSelectUI Open(Action<int> OnChoice)
	{
		// When no UI is returned, setup is skipped and the null is passed back to the caller.
		Today1PickPlayerSelectUI ui = MainUI.ActiveUI<Today1PickPlayerSelectUI>(UI.Today1PickPlayerSelect, new UIResc(14004), 950, true, false);
		if (null != ui)
		{
			ui.Apply();
			// Both tabs share the same callback, so the caller cannot tell which tab made the
			// choice.
			ui.recommendUI.onChoicePlayer = OnChoice;
			ui.searchUI.onChoicePlayer = OnChoice;
		}
		return ui;
	}

	public static void Close()
	{
		Today1PickPlayerSelectUI ui = MainUI.GetUI<Today1PickPlayerSelectUI>(UI.Today1PickPlayerSelect);
		if (null != ui)
		{
			ui.OnClickClose();
		}
	}

	public override void Init()
	{
		// NewBases runs before base.Init.
		NewBases(1);
		base.Init();

		if (null != uiFrame)
		{
			uiFrame.Init();
		}

		recommendUI.Init();
		searchUI.Init();
	}

	public override void Clear()
	{
		base.Clear();
	}

	public override bool Shuts()
	{
		// Shutdown goes through OnClickClose, which plays the cancel sound and hides the popup.
		OnClickClose();
		return true;
	}

	private void Apply()
	{
		SetString();
		recommendUI.Apply();
		searchUI.Apply();

		SetChangeTab(0);
	}
	
	private void SetString()
	{
		UnitStringUI.Set(uiString, 0, 971036);
		UnitStringUI.Set(uiString, 1, 971037);
	}

	public void SetChangeTab(int tab)
	{
		// Values other than 0 and 1 change nothing.
		switch(tab)
		{
			case 0:
				searchUI.SetActive(false);
				recommendUI.SetActive(true);
				
				txt_recommand.SetColorOption(ColorUnit.State.Custom0);
				img_recommand.SetColorOption(ColorUnit.State.Custom0);

				txt_search.SetColorOption(ColorUnit.State.Normal);
				img_search.SetColorOption(ColorUnit.State.Normal);
				break;
			case 1:
				recommendUI.SetActive(false);
				searchUI.SetActive(true);

				txt_recommand.SetColorOption(ColorUnit.State.Normal);
				img_recommand.SetColorOption(ColorUnit.State.Normal);

				txt_search.SetColorOption(ColorUnit.State.Custom0);
				img_search.SetColorOption(ColorUnit.State.Custom0);
				break;
		}
	}

	#region 클릭.

	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive( false );
	}

	public void OnChangeTab(int tab)
	{
		SetChangeTab(tab);
	}
	#endregion
}
