using UnityEngine;

/// <summary>
/// The box listing the effects of the masteries learned on one mastery page (tab), one row each;
/// it comes in a normal and a large size.
/// </summary>
public class MasteryEffectBoxUI : PopupBase
{
	/// <summary>
	/// One below Mastery.Type: MyClub is the first tab.
	/// </summary>
	public enum Tab
	{
		MyClub,
		Challenge,
	}

	public class SetInfo
	{
		public Tab currentTab;
		public bool isLarge;
	}

	[SerializeField] PopupFrameUI frameUI = null;
	[SerializeField] Unit.UnitScrollRectUI unitScrollRectUI = null;
	[SerializeField] GameObject go_Empty = null;

	public static MasteryEffectBoxUI Open(SetInfo setInfo)
	{
		UI type = setInfo.isLarge ? UI.MasteryEffectBoxUI_Large : UI.MasteryEffectBoxUI;
		MasteryEffectBoxUI ui = MainUI.ActiveUI<MasteryEffectBoxUI>(type, new UIResc("Common", setInfo.isLarge ? "BoxUI/Large" : "BoxUI", "MasteryEffectBoxUI"), 950);
		if (null != ui)
			ui.Apply(setInfo);
		return ui;
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
		if (null != unitScrollRectUI)
			unitScrollRectUI.Init();
	}

	public void Apply(SetInfo setInfo)
	{
		var masteries = Singleton<UserInfo>.Inst.masteryMgr.GetLearnedMasteries((Mastery.Type)((int)setInfo.currentTab + 1));
		UIUtil.SetActive(go_Empty, 0 == masteries.Count);

		if (null == unitScrollRectUI)
			return;

		unitScrollRectUI.RemoveAll();
		for (int i = 0; i < masteries.Count; i++)
		{
			MasteryEffectItemUI item = unitScrollRectUI.AddItem<MasteryEffectItemUI>();
			if (null == item)
				continue;

			MasteryEffectItemUI.SetInfo itemInfo = new MasteryEffectItemUI.SetInfo();
			itemInfo.order = i;
			itemInfo.masteryBase = masteries[i];
			item.Apply(itemInfo);
		}
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}
}
