using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// A tab button of a paged box: its label, its click and the divider drawn after it.
/// </summary>
public class PageButtonUI : UIBase
{
	[SerializeField]
	private Button mButton;
	[SerializeField]
	private Text text_Name;
	[SerializeField]
	private GameObject go_Line;

	private UnityAction onClick;

	public Button button { get { return mButton; } }

	public void Apply(int stringTID, UnityAction onClick, bool isLine)
	{
		this.onClick = onClick;

		UIUtil.SetText(text_Name, stringTID);
		UIUtil.SetActive(go_Line, isLine);
	}

	public void OnClick()
	{
		if (null != onClick) onClick.Invoke();
	}
}
