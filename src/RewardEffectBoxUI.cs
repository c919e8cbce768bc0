using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The reward effect box after a match or mission: the exp gained first, then, when levels were
/// gained, the level-up gifts. A touch moves on; the last page closes the box.
/// </summary>
public class RewardEffectBoxUI : PopupBase
{
	public enum Type
	{
		None,
		Exp,
		LevelUpReward,
		MissionReward,
	}

	public class ExpSetInfo
	{
		public long startExp;
		public long endExp;
		public long prevExp;
		public int startLevel;
		public int endLevel;
		public int titleID;
		public int descID;

		public long gainExp { get; private set; }

		/// <summary>
		/// Works out the exp the box counts up.
		/// </summary>
		public void Apply()
		{
			gainExp = endExp - startExp;
		}
	}

	public class LevelUpSetInfo
	{
		public int titleID;
		public int descID;
		public Unit.UnitItemUI.NameType nameType = Unit.UnitItemUI.NameType.NAMExCOUNT;
		public List<ItemUnitEx> items = new List<ItemUnitEx>();
	}

	public class SetInfo
	{
		public ExpSetInfo expSetInfo = new ExpSetInfo();
		public LevelUpSetInfo levelUpSetInfo = new LevelUpSetInfo();
		public Type startType = Type.None;

		public void Clear()
		{
			expSetInfo = new ExpSetInfo();
			levelUpSetInfo = new LevelUpSetInfo();
			startType = Type.None;
		}

		/// <summary>
		/// The gifts of every level from startLevel + 1 to endLevel.
		/// </summary>
		public void SetLevelUp()
		{
			levelUpSetInfo.items.Clear();
			for (int level = expSetInfo.startLevel + 1; level <= expSetInfo.endLevel; ++level)
			{
				UserLevelData data = UserLevelTBL.GetDataByLevel(level);
				if (null != data && 0 < data.giftItemID)
					levelUpSetInfo.items.Add(new ItemUnitEx(data.giftItemID, data.giftItemValue));
			}
		}
	}

	public static SetInfo setInfo = new SetInfo();

	[SerializeField] private Text txtTitle = null;
	[SerializeField] private Text txtDesc = null;
	[SerializeField] private Text txtValue = null;
	[SerializeField] private Unit.UnitItemUI[] uiItems = null;

	private Type currType = Type.None;

	public System.Action<Type> onClickTouch;

	public static RewardEffectBoxUI Open(SetInfo setInfo)
	{
		RewardEffectBoxUI ui = MainUI.ActiveUI<RewardEffectBoxUI>(UI.RewardEffectBoxUI, new UIResc("Common", "BoxUI", "RewardEffectBoxUI"), 1000);
		if (null != ui)
			ui.Show(setInfo.startType);
		return ui;
	}

	private void Show(Type type)
	{
		currType = type;
		switch (type)
		{
			case Type.Exp:
				UIUtil.SetText(txtTitle, setInfo.expSetInfo.titleID);
				UIUtil.SetText(txtDesc, setInfo.expSetInfo.descID);
				UIUtil.SetText(txtValue, "+{0}", Manage.Utility.GetMoneyText(setInfo.expSetInfo.gainExp));
				ShowItems(null);
				break;
			case Type.LevelUpReward:
			case Type.MissionReward:
				UIUtil.SetText(txtTitle, setInfo.levelUpSetInfo.titleID);
				UIUtil.SetText(txtDesc, setInfo.levelUpSetInfo.descID);
				UIUtil.SetText(txtValue, "Lv.{0}", setInfo.expSetInfo.endLevel);
				ShowItems(setInfo.levelUpSetInfo.items);
				break;
		}
	}

	private void ShowItems(List<ItemUnitEx> items)
	{
		if (null == uiItems)
			return;

		for (int i = 0; i < uiItems.Length; ++i)
		{
			bool isShow = null != items && i < items.Count;
			UIUtil.SetActive(uiItems[i], isShow);
			if (isShow)
				uiItems[i].Apply(items[i], setInfo.levelUpSetInfo.nameType);
		}
	}

	/// <summary>
	/// From the exp page to the level-up page when levels were gained; otherwise the box closes.
	/// </summary>
	public void OnClickTouch()
	{
		Type touched = currType;
		if (Type.Exp == currType && setInfo.expSetInfo.startLevel < setInfo.expSetInfo.endLevel)
			Show(Type.LevelUpReward);
		else
			SetActive(false);

		if (null != onClickTouch)
			onClickTouch(touched);
	}

	public override bool Shuts()
	{
		OnClickTouch();
		return true;
	}
}
