using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skill promotion screen: a card's skills with their levels and the points the next level needs.
/// </summary>
public class MyClubPromoteSkillSceneUI : UIBase
{
	[SerializeField] private Text[] text_Skills;
	[SerializeField] private Text[] text_NeedPoints;

	public void Apply(PlayerBase pBase)
	{
		MyClub.Attributes attributes = (null == pBase || null == pBase.myClubInfo) ? null : pBase.myClubInfo.attribute;

		for (int i = 0; i < text_Skills.Length; ++i)
		{
			MyClub.Attribute attribute = (null != attributes && i < attributes.maxCount) ? attributes[i] : null;
			bool isSkill = null != attribute && attribute.isVaild;
			UIUtil.SetText(text_Skills[i], isSkill ? string.Format("{0} Lv.{1}", Manage.Utility.GetString(attribute.data.nameTID), attribute.level) : string.Empty);
			if (i < text_NeedPoints.Length)
				UIUtil.SetText(text_NeedPoints[i], isSkill ? MyClub.Utility.GetSkillLevelUpNeedPoint(pBase.cardKindTID, attribute).ToString() : string.Empty);
		}
	}
}
