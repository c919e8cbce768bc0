/*
 * Official reward info popup. Open activates it, calls Apply and returns the instance or null.
 * Init fills the scroll list with ten ChampionshipOfficialRewardItemUI rows, and Apply ignores its
 * SetInfo, moves the content back to the origin and shows a fixed item TID and count in the
 * MyReward slot. Close and Shuts both go through ClosePopup, which plays the cancel sound before
 * hiding.
 */
using UnityEngine;
using Unit;

public class ChampionshipOfficialRewardInfoBoxUI : UIBase
{
	[SerializeField] private UnitStringUI stringUIs;
	[SerializeField] private PopupFrameUI uiFrame;
	[SerializeField] private UnitItemUI unitItemUI_MyReward;

	[SerializeField] private GameObject go_Content;
	[SerializeField] private UnitScrollRectUI unitScrollRectUI;

	private SetInfo setInfo;

	public class SetInfo
	{
	}

	public static ChampionshipOfficialRewardInfoBoxUI Open(SetInfo setInfo)
	{
		ChampionshipOfficialRewardInfoBoxUI ui = MainUI.ActiveUI<ChampionshipOfficialRewardInfoBoxUI>(UI.ChampionshipOfficialRewardInfoBoxUI
		                                                                                              , new UIResc("Championship", "Official", "ChampionshipOfficialRewardInfoBoxUI")
		                                                                                              , 920, true, false);
		if (null != ui)
		{
			ui.Apply(setInfo);
		}
		return ui;
	}

	public static void Close()
	{
		ChampionshipOfficialRewardInfoBoxUI ui = MainUI.GetUI<ChampionshipOfficialRewardInfoBoxUI>(UI.ChampionshipOfficialRewardInfoBoxUI);
		if (null != ui)
		{
			ui.ClosePopup();
		}
	}

	public override void Init()
	{
		base.Init();

		SetFrame();

		if (null != unitScrollRectUI)
		{
			// Ten rows are added on each Init call.
			for (int i = 0; i < 10; ++i)
			{
				ChampionshipOfficialRewardItemUI rewardItemUI = unitScrollRectUI.AddItem<ChampionshipOfficialRewardItemUI>();
				rewardItemUI.Apply();
			}
		}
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
		if (null != go_Content)
		{
			// Returns the scrolled content to the origin each time Apply runs.
			go_Content.transform.localPosition = Vector3.zero;
		}

		if (null != unitItemUI_MyReward)
		{
			unitItemUI_MyReward.Apply(40000001, 99999999);
		}
	}

	private void SetFrame()
	{
		if (null != uiFrame)
		{
			uiFrame.Init();
		}
	}

	public void ClosePopup()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);

		SetActive(false);
	}
}
