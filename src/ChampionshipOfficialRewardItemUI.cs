/*
 * A reward row whose Apply has an empty body, so calling it changes nothing.
 */
using UnityEngine;
using Lorrotix.UI;
using Unit;

public class ChampionshipOfficialRewardItemUI : UIBase
{
	public void Apply()
	{
	}
}
