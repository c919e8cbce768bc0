/*
 * Serializable wrapper for one progress bar, covering its root visibility, slider value and status
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PatchProgressUI
{
	[SerializeField]
	private GameObject root = null;
	[SerializeField]
	private Slider slider = null;
	[SerializeField]
	private Text text_State = null;

	public float value
	{
		get { return slider.value; }
		set
		{
			// Writes are ignored when no slider is assigned.
			if(null != slider)
				slider.value = value;
		}
	}

	public string text { set { UIUtil.SetText(text_State, value); } }

	public void SetActive(bool active)
	{
		UIUtil.SetActive(root, active);
	}
}
