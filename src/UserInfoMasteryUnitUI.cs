using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One mastery of a mastery board step: its name and level; pressing it shows its description.
/// </summary>
public class UserInfoMasteryUnitUI : UIBase
{
	[SerializeField] Text text_Name = null;
	[SerializeField] Text text_Level = null;
	[SerializeField] GameObject go_Lock = null;
	[SerializeField] GameObject go_Master = null;

	Action<bool, Mastery.MasteryBase, RectTransform> onActiveDescription = null;
	bool isDescription = false;

	public Mastery.MasteryBase mastery { get; private set; }

	public void Apply(Mastery.MasteryBase mastery, Action<bool, Mastery.MasteryBase, RectTransform> onActiveDescription)
	{
		this.mastery = mastery;
		this.onActiveDescription = onActiveDescription;
		isDescription = false;
	}

	public void Refresh(bool isLock)
	{
		if (null == mastery)
			return;

		UIUtil.SetText(text_Name, mastery.title);
		UIUtil.SetText(text_Level, mastery.levelString);
		UIUtil.SetActive(go_Lock, isLock || UserMastery.MasteryBase.State.NonPossibleLearning == mastery.state);
		UIUtil.SetActive(go_Master, UserMastery.MasteryBase.State.Master == mastery.state);
	}

	/// <summary>
	/// Shows the mastery's description beside it, or hides it on a second press.
	/// </summary>
	public void OnClickUnit()
	{
		isDescription = !isDescription;
		if (null != onActiveDescription)
			onActiveDescription(isDescription, mastery, rectTransform);
	}
}
