using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar filled by where value sits between min and max, with the value written beside it. Its
/// colour comes from the ColorSetter on the same object.
/// </summary>
public class BarGraph : MonoBehaviour
{
	[SerializeField] private Image imgFill = null;
	[SerializeField] private Text txtValue = null;
	[SerializeField] private float normalHeight = 1f;
	[SerializeField] private float largeHeight = 1.2f;

	public float value { get; private set; }

	/// <summary>
	/// isText writes the value on the bar.
	/// </summary>
	public void SetValue(float min, float max, float value, bool isText = false)
	{
		this.value = value;

		if (null != imgFill)
			imgFill.fillAmount = (max > min) ? Mathf.Clamp01((value - min) / (max - min)) : 0f;

		UIUtil.SetActive(txtValue, isText);
		UIUtil.SetText(txtValue, Mathf.RoundToInt(value).ToString());
	}

	public void SetColor(ColorSetter.State state)
	{
		ColorSetter colorSetter = GetComponent<ColorSetter>();
		if (null != colorSetter)
			colorSetter.SetColor(state);
	}

	/// <summary>
	/// The larger bar marks the higher of two compared values.
	/// </summary>
	public void SetSize(bool isLarge)
	{
		Vector3 scale = transform.localScale;
		scale.y = isLarge ? largeHeight : normalHeight;
		transform.localScale = scale;
	}
}
