/*
 * Shows one trade slot: an empty placeholder when given no player, otherwise a unit card filled
 * from that player. Card clicks and slot clicks both raise the same onSlotClick callback, and each
 * Apply hides the special-combine marker.
 */
using UnityEngine;

public class MyClubRecruitTradeCardItemUI : UIBase
{
	#region 변수
	[SerializeField] private GameObject go_EmptyGroup = null;
	[SerializeField] private Unit.UnitCardUI unit_Card = null;
	[SerializeField] private GameObject go_SpecialCombine = null;

	private PlayerBase playerBase = null;

	public System.Action onSlotClick;
	#endregion

	public void Apply(PlayerBase playerBase)
	{
		this.playerBase = playerBase;

		if (playerBase == null)
		{
			// none
			UIUtil.SetActive(go_EmptyGroup, true);
			UIUtil.SetActive(unit_Card, false);
		}
		else
		{
			UIUtil.SetActive(go_EmptyGroup, false);
			UIUtil.SetActive(unit_Card, true);

			if (null != unit_Card)
			{
				unit_Card.Apply(playerBase, true);
				// The card passes its player to OnClickCard, but that player is dropped, so
				// listeners receive no argument.
				unit_Card.onClickCard = OnClickCard;
			}
		}
        SetActiveSpecialCombine(false);
    }

	private void OnClickCard(PlayerBase pBase)
	{
		if (null == onSlotClick)
			return;

		onSlotClick.Invoke();
	}

	#region 버튼 액션
	public void OnClickSlot()
	{
		if (null == onSlotClick)
			return;

		onSlotClick.Invoke();
	}

    public void SetActiveSpecialCombine(bool isActive)
    {
        UIUtil.SetActive(go_SpecialCombine, isActive);
    }
	#endregion
}
