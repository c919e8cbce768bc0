using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	/// <summary>
	/// The UI setters under the Lorrotix.UI name; they are the global UIUtil's, and read as the
	/// widget's own methods where Lorrotix.UI is used (button.SetActive(true)).
	/// </summary>
	public static class UIUtil
	{
		public static void SetActive(this Component component, bool active)
		{
			global::UIUtil.SetActive(component, active);
		}

		public static void SetButtonEnabled(this Button button, bool enabled)
		{
			global::UIUtil.SetButtonEnabled(button, enabled);
		}

		public static void SetText(Text text, string str, params object[] args)
		{
			global::UIUtil.SetText(text, str, args);
		}

		public static void SetText(Text text, int stringID, params object[] args)
		{
			global::UIUtil.SetText(text, stringID, args);
		}
	}
}
