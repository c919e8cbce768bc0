using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen overlay shown while a request is out; it blocks touches until it is turned off.
/// </summary>
public class WaitingUI : UIBase
{
	public static WaitingUI main { get; set; }

	[SerializeField] private Text txtMessage = null;

	/// <summary>
	/// Does nothing before MainUI.SettingUI has made the overlay.
	/// </summary>
	public static void Active(bool active, string msg = null)
	{
		if (null == main)
			return;

		UIUtil.SetText(main.txtMessage, msg ?? string.Empty);
		main.SetActive(active);
		if (active)
			main.transform.SetAsLastSibling();
	}
}
