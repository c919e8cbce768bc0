/*
 * Sponsor page with a single label; Apply does nothing, and the select button always reports
 * sponsor 0 through onSelectSponser.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeagueStartSponserUI : UIManager
{
	[SerializeField] private Unit.UnitStringUI unit_string;

	#region property
	public System.Action<int>	onSelectSponser	{ get; set; }
	#endregion

	#region base function
	public override void Init()
	{
		NewBases (1);
		base.Init ();

		ApplyString ();
	}
	#endregion

	#region Init Function
	private void ApplyString()
	{
		Unit.UnitStringUI.Set (unit_string, 0, 940067);
	}
	#endregion

	#region Apply Function
	public void Apply()
	{
	}
	#endregion

	public void OnClickSelectSponser()
	{
		if (null != onSelectSponser)
			onSelectSponser (0);
	}
}
