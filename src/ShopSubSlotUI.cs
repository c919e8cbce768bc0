/*
 * Renders one shop product slot. The base Apply binds the goods, and this class then shows an
 * empty form in place of the item view when nothing is bound. A terms panel shows limit and bonus
 * labels driven by the goods' active tags. Init prepares the rolling term view and the static
 * label strings, and Update refreshes the limit-time label every frame through the inherited
 * UpdateLimit.
 */
using Lorrotix.UI;

using Unit;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using Manage;

/// <summary>
/// 스킨에 사용합니다.
/// </summary>
public class ShopSubSlotUI : ShopCommonSlotUI
{
	[SerializeField]
	private UnitStringUI stringUIs;
	[SerializeField]
	private GameObject go_Item;
	[SerializeField]
	private GameObject go_Terms;
	[SerializeField]
	private UnitRollingPageUI uiRollingTerm;
	[SerializeField]
	private UILabel label_LimiteTime;
	[SerializeField]
	private UILabel label_LimiteCount;
	[SerializeField]
	private UILabel label_Bonus;
	[SerializeField]
	private GameObject go_Empty;

	///////////////////////////////////////////////////////////////////////////////////////////////

	public override void Init()
	{
		base.Init();

		if (null != uiRollingTerm)
		{
			uiRollingTerm.Init();
		}

		SetStaticUIs();
	}

	public override void Clear()
	{
		base.Clear();
	}

	///////////////////////////////////////////////////////////////////////////////////////////////

	private void SetStaticUIs()
	{
		UnitStringUI.Set(stringUIs, 0, 990718);
		UnitStringUI.Set(stringUIs, 1, 990719);
	}

	private void Update()
	{
		UpdateLimit(label_LimiteTime);
	}

	/// <summary>
	/// Switches to the empty form and returns false when the base class reports no goods; otherwise
	/// it refreshes the terms display and returns true.
	/// </summary>
	public override bool Apply(GoodsData goods)
	{
		bool isExistGoods = base.Apply(goods);
		SetActiveEmpty(!isExistGoods);
		if (!isExistGoods)
		{
			return false;
		}

		if (null != uiRollingTerm)
		{
			uiRollingTerm.Apply();
		}
		
		bool existTagInfo = false;
		for (int i = 0; i < goods.lstTags.Count; i++)
		{
			if (goods.lstTags[i])
			{
				existTagInfo = true;
				break;
			}
		}

		UIUtil.SetActive(go_Terms, existTagInfo);
		// The limit, count and bonus labels are touched only when a limit or bonus tag is active;
		// otherwise they keep whatever state an earlier Apply left.
		if (SetTemrs())
		{
			SetLimit();
			SetCount();
			SetBonus();
		}

		return true;
	}

	private bool SetTemrs()
	{
		bool isActive = (goods.GetActiveTag(ShopTag.LIMITE) || goods.GetActiveTag(ShopTag.BONUSE));

		UIUtil.SetActive(go_Terms, isActive);

		return isActive;
	}

	//! 제한시간 설정
	private void SetLimit()
	{
		if (!goods.GetActiveTag(ShopTag.LIMITE))
		{
			UIUtil.SetActive(label_LimiteTime, false);
			return;
		}
		UIUtil.SetActive(label_LimiteTime, true);

		UIUtil.SetActive(label_LimiteTime, goods.GetActiveTag(ShopTag.LIMITE));
	}

	/// <summary>
	/// Always hides the count label, whatever the goods data holds.
	/// </summary>
	void SetCount()
	{
		UIUtil.SetActive(label_LimiteCount, false);
	}

	//! 보너스 설정
	private void SetBonus()
	{
		if (!goods.GetActiveTag(ShopTag.BONUSE))
		{
			UIUtil.SetActive(label_Bonus, false);
			return;
		}
		// Takes the first buy option whose bonus item is valid, so options [invalid, valid, valid]
		// give index 1. With no valid option the label stays hidden even though the bonus tag is
		// on.
		int bonusNameIdx = -1;
		bool isValide = false;
		for (int i = 0; i < goods.buyOptions.Count; i++)
		{
			if(goods.buyOptions[i].bonusItem.isValid)
			{
				bonusNameIdx = i;
				isValide = true;
				break;
			}
		}
		if(!isValide)
		{
			UIUtil.SetActive(label_Bonus, false);
			return;
		}

		UIUtil.SetActive(label_Bonus, true);
		UIUtil.SetText(label_Bonus, Utility.GetStringFormat(990720, Items.Utility.GetItemNameWithCount(goods.buyOptions[bonusNameIdx].bonusItem.itemTID, goods.buyOptions[bonusNameIdx].bonusItem.itemCount)));
	}

	//! 판매 종료폼 설정
	private void SetActiveEmpty(bool isEmpty)
	{
		// The item view and the empty form are exclusive: exactly one of them is active.
		UIUtil.SetActive(go_Item, !isEmpty);
		UIUtil.SetActive(go_Empty, isEmpty);
	}
}
