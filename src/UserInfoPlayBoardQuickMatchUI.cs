using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dashboard's quick match board: wins, losses and draws of each quick match mode.
/// </summary>
public class UserInfoPlayBoardQuickMatchUI : UIBase
{
	[SerializeField] private Text[] txtModeRecords = null;

	/// <summary>
	/// One line a mode, in the order of records; modes without a line stay as they are.
	/// </summary>
	public void Apply(QuickMatch.Record[] records)
	{
		if (null == records || null == txtModeRecords)
			return;

		for (int i = 0; i < records.Length && i < txtModeRecords.Length; ++i)
		{
			if (null != records[i])
				UIUtil.SetText(txtModeRecords[i], "{0}승 {1}패 {2}무", records[i].win, records[i].lose, records[i].draw);
		}
	}
}
