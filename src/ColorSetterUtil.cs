using UnityEngine;

/// <summary>
/// Sets the state of the ColorSetter on a UI object.
/// </summary>
public static class ColorSetterUtil
{
	public static void SetColorSetter(Component component, ColorSetter.State state)
	{
		if (null != component)
			SetColorSetter(component.gameObject, state);
	}

	public static void SetColorSetter(GameObject go, ColorSetter.State state)
	{
		if (null == go)
			return;

		ColorSetter colorSetter = go.GetComponent<ColorSetter>();
		if (null != colorSetter)
			colorSetter.SetColor(state);
	}

	/// <summary>
	/// As SetColorSetter, painting every graphic under the object (ColorSetter.SetColorGraphics).
	/// </summary>
	public static void SetColorSetter_Graphics(this Component component, ColorSetter.State state)
	{
		if (null == component)
			return;

		ColorSetter colorSetter = component.GetComponent<ColorSetter>();
		if (null != colorSetter)
			colorSetter.SetColorGraphics(state);
	}
}
