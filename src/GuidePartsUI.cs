/*
 * Shows a title and a value on one guide entry's two labels through UIUtil.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuidePartsUI
	: UIBase
{
	[SerializeField]
	private Image image = null;
	[SerializeField]
	private Text text_Title = null;
	[SerializeField]
	private Text text_Value = null;

	public void Apply(string imageName, string title, string value)
	{
		UIUtil.SetText(text_Title, title);
		UIUtil.SetText(text_Value, value);
	}
}
