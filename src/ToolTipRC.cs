using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tooltip bubble resource placed beside a button; it shows one description.
/// </summary>
public class ToolTipRC : MonoBehaviour
{
	[SerializeField] private Text txtDesc = null;

	public void SetDesc(string desc)
	{
		UIUtil.SetText(txtDesc, desc);
	}
}
