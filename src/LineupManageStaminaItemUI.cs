/*
 * Shows one of two sliders for a player. When fatigue is above 0, the fatigue bar runs from 0 to
 * the table's pitching fatigue limit. Otherwise the stamina bar shows the pitch limit minus used
 * stamina, so a limit of 100 with 30 used shows 70.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class LineupManageStaminaItemUI : UIBase
{
	[SerializeField]
	private Slider slider_Stamina;
	[SerializeField]
	private Slider slider_Fatigue;

	public void Apply(PlayerBase pBase)
	{
		// A null player hides the whole item.
		if (null == pBase)
		{
			SetActive(false);
			return;
		}

		if (0 < pBase.fatigue)
		{
			UIUtil.SetActive(slider_Stamina, false);
			UIUtil.SetActive(slider_Fatigue, true);

			slider_Fatigue.minValue = 0;
			slider_Fatigue.maxValue = DefaultPitcherTBL.GetData( DefaultPitcherData.PitchingFatigueLimit );
			slider_Fatigue.value = pBase.fatigue;
		}
		else
		{
			UIUtil.SetActive(slider_Stamina, true);
			UIUtil.SetActive(slider_Fatigue, false);

			slider_Stamina.minValue = 0;
			slider_Stamina.maxValue = pBase.GetStat( PlayerDetailStat.P_PitchLimit );
			slider_Stamina.value = slider_Stamina.maxValue - pBase.useStamina;
		}
	}
}
