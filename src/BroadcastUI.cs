using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Notice line over the menus; shown from the main menu and hidden at login.
/// </summary>
public class BroadcastUI : UIBase
{
	public static BroadcastUI instance = null;

	public static void Active(bool active = true)
	{
		if (null == instance)
			return;

		instance.SetActive(active);
	}
}
