/*
 * Shows or hides a single shop tag badge from a tag ID, colouring its background and name text
 * from the tag table's colour IDs.
 */
using Lorrotix.UI;

using Unit;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using Manage;

/// <summary>
/// Shop Tag 표시
/// </summary>
public class ShopTagUI : UIBase
{
	[SerializeField]
	private Text txtTagName;
	[SerializeField]
	private Image imgTabBG;

	///////////////////////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// 0 == ShopTagTable.ID. 0이면 비활성화 시킴.
	/// </summary>
	public void Apply(int tagTID)
	{
		// IDs of zero or below skip the table lookup. Both those IDs and IDs the table lacks hide
		// the badge.
		ShopTagData data = 0 >= tagTID ? null : ShopTagTBL.GetData(tagTID);
		if (null == data)
		{
			SetActive(false);
			return;
		}

		SetActive(true);

		UIUtil.SetColor(imgTabBG, ColorRegister.GetColor(data.backColorID));
		UIUtil.SetColor(txtTagName, ColorRegister.GetColor(data.nameColorID));
		UIUtil.SetText(txtTagName, data.name);
	}
}
