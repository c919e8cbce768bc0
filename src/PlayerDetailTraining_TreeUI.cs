using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's growth tree: the card's class and its next evolution.
/// </summary>
public class PlayerDetailTraining_TreeUI : UIBase
{
	[SerializeField] private Unit.UnitPlayerUI unitPlayer = null;

	public void Apply(PlayerBase pBase)
	{
		if (null != unitPlayer && null != pBase)
			unitPlayer.Apply(pBase);
	}
}
