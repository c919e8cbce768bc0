using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The frames-per-second counter, shown while the FPS setting is on.
/// </summary>
public class FPSDisplay : MonoBehaviour
{
	public static bool isShow = false;

	[SerializeField] private Text txtFPS = null;

	void Update()
	{
		UIUtil.SetActive(txtFPS, isShow);
		if (isShow && 0f < Time.unscaledDeltaTime)
			UIUtil.SetText(txtFPS, string.Format("{0:0.} FPS", 1f / Time.unscaledDeltaTime));
	}
}
