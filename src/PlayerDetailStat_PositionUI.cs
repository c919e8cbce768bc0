using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's positions with their grades, one line a position the player can play.
/// </summary>
public class PlayerDetailStat_PositionUI : UIBase
{
	[SerializeField] private Text txtPositions = null;

	public void Apply(PlayerBase pBase)
	{
		if (null == pBase || null == pBase.playerData)
		{
			UIUtil.SetText(txtPositions, string.Empty);
			return;
		}

		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		foreach (var pair in pBase.playerData.positionGrades)
			sb.AppendFormat("{0} {1}\n", Manage.Utility.GetPositionNameENG(pair.Key), pair.Value);
		UIUtil.SetText(txtPositions, sb.ToString());
	}
}
