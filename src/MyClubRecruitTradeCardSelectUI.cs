/*
 * Renders a recruit trade selection from one RecruitTradeData. Each slot item is filled from the
 * matching entry in sources, and slots past the end of the list are shown empty. The trade button
 * takes its price and enabled state from the same data. Slot clicks are forwarded as onSelectSlot
 * and the button press as onExecTrade, so the owner decides what each one does.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyClubRecruitTradeCardSelectUI : UIBase
{
	#region 변수
	[SerializeField] private MyClubRecruitTradeCardItemUI[]	ui_SlotItems = null;
	[SerializeField] private GameObject						go_EmptyGroup = null;
	[SerializeField] private Unit.UnitButton				unit_TradeButton = null;

	public System.Action onSelectSlot;
	public System.Action onExecTrade;
    #endregion


    public override void Init()
    {
        base.Init();

    }

	public void Apply( MyClub.RecruitTradeData tradeData )
	{
		if (tradeData == null)
			return;

		// 선택한 카드
		ApplyCardSlots(tradeData);

        // 매입 버튼
        ApplyTradeButton(tradeData);
    }

	private void ApplyCardSlots( MyClub.RecruitTradeData tradeData )
	{
		if (tradeData == null)
			return;

		UIUtil.SetActive(go_EmptyGroup, tradeData.sources.Count <= 0);

		// Sources beyond ui_SlotItems.Length are not shown; for example, three slots with five
		// sources fill slots 0 to 2 only.
		for (int i = 0; i < ui_SlotItems.Length; ++i)
		{
			PlayerBase pBase = (tradeData.sources.Count > i) ? tradeData.sources[i] : null;

			ui_SlotItems[i].Apply(pBase);
            ui_SlotItems[i].onSlotClick = OnClickSlot;
        }
	}



    private void ApplyTradeButton( MyClub.RecruitTradeData tradeData )
    {
        if (null == unit_TradeButton)
            return;

        // With two or fewer sources the price is forced to 0 and GetPrice is not called. For
        // example, 2 sources give a label-only free button, while 3 sources use GetPrice.
        long iPrice = (2 >= tradeData.sources.Count) ? 0L : tradeData.GetPrice();
        var moneyType = tradeData.GetMoneyType();
        var bIsFreeTrade = 0 >= iPrice;

        unit_TradeButton.SetEnable(tradeData.isAbleTrade);

        if (bIsFreeTrade)
        {
            unit_TradeButton.Apply(Manage.Utility.GetString(930049), OnTrade);
        }
        else
        {
            unit_TradeButton.Apply(Manage.Utility.GetString(930049), moneyType, iPrice, OnTrade);
        }
    }


    public void SetActiveSpecialCombine( bool isActive )
	{
		for(int i=0; i<ui_SlotItems.Length; ++i)
        {
			ui_SlotItems[i].SetActiveSpecialCombine(isActive);
		}
	}


   

	#region 버튼 액션
	public void OnClickSlot()
	{
		if (null != onSelectSlot)
			onSelectSlot();
	}

    private void OnTrade()
    {
        if (null != onExecTrade)
            onExecTrade();
    }
#endregion
}
