/*
 * Each helper returns quietly when its widget is null, so callers can pass serialized fields that
 * were never bound. The overloads feed into one another: SetImage by atlas name loads the atlas
 * from Resources, takes the named sprite from it and ends in the overload that takes a sprite.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// Null-safe setters for UI widgets; a missing widget is skipped.
/// </summary>
public static class UIUtil
{
	public static void SetActive(GameObject go, bool active)
	{
		// Checking activeSelf first skips the SetActive call when the state would not change.
		if (null != go && go.activeSelf != active)
			go.SetActive(active);
	}

	public static void SetActive(Component component, bool active)
	{
		if (null == component)
			return;

		// A UIBase is switched through its own SetActive rather than through its GameObject; any
		// other component toggles its GameObject.
		UIBase ui = component as UIBase;
		if (null != ui)
			ui.SetActive(active);
		else
			SetActive(component.gameObject, active);
	}

	public static void SetActive(Object obj, bool value)
	{
		// Dispatches on the runtime type: a GameObject goes to the GameObject overload and
		// anything else to the Component one. An Object that is neither becomes null after the
		// cast and is ignored there.
		GameObject go = obj as GameObject;
		if (null != go)
			SetActive(go, value);
		else
			SetActive(obj as Component, value);
	}

	/// <summary>
	/// With args the text is a format string; without, it is shown as it is.
	/// </summary>
	public static void SetText(Text text, string str, params object[] args)
	{
		if (null == text)
			return;

		// Example: SetText(t, "{0} x{1}", "Bat", "3") shows "Bat x3". With no args, str is not
		// passed to string.Format, so braces in a plain string show as they are and cannot throw.
		text.text = (null != args && 0 < args.Length) ? string.Format(str, args) : str;
	}

	public static void SetText(Text text, int stringID, params object[] args)
	{
		if (null == text)
			return;

		if (null != args && 0 < args.Length)
			text.text = Manage.Utility.GetStringFormat(stringID, args);
		else
		{
			// A number that names no string (the scoreboard's inning and count) shows as itself.
			string str = Manage.Utility.GetString(stringID);
			// Example: stringID 7 with no string in the table shows "7".
			text.text = string.IsNullOrEmpty(str) ? stringID.ToString() : str;
		}
	}

	public static void SetText(InputField inputField, string str)
	{
		if (null != inputField)
			inputField.text = str;
	}

	public static void SetButtonEnabled(Button button, bool enabled)
	{
		if (null != button)
			button.interactable = enabled;
	}

	public static void SetToggleEnabled(Toggle toggle, bool enabled)
	{
		if (null != toggle)
			toggle.interactable = enabled;
	}

	/// <summary>
	/// The button's label is the first Text under it.
	/// </summary>
	public static void SetButtonName(Button button, string name)
	{
		if (null == button)
			return;

		// The name is set with no args, so it is never formatted; passing true makes
		// GetComponentInChildren search inactive children as well. A button with no Text ends in
		// SetText's null check.
		SetText(button.GetComponentInChildren<Text>(true), name);
	}

	public static void SetButtonName(Button button, int stringID)
	{
		SetButtonName(button, Manage.Utility.GetString(stringID));
	}

	/// <summary>
	/// Replaces every listener the button had with action.
	/// </summary>
	public static void SetButtonAction(Button button, UnityAction action)
	{
		if (null == button)
			return;

		// RemoveAllListeners clears only listeners added from code; ones set in the Inspector
		// still fire. A null action leaves the button with no code listeners at all.
		button.onClick.RemoveAllListeners();
		if (null != action)
			button.onClick.AddListener(action);
	}

	public static void SetImage(Image image, Sprite sprite, bool nativeSize = false)
	{
		if (null == image)
			return;

		image.sprite = sprite;
		if (nativeSize)
			image.SetNativeSize();
	}

	public static void SetImage(Image image, SpriteAtlas atlas, string spriteName, bool nativeSize = false)
	{
		// A null atlas, or a name the atlas lacks, gives a null sprite, which clears the image.
		SetImage(image, (null != atlas) ? atlas.GetSprite(spriteName) : null, nativeSize);
	}

	public static void SetImage(Image image, string contents, string atlasName, string spriteName, bool nativeSize = false)
	{
		// Example: contents "Common" and atlasName "Icons" load the Resources path
		// "Atlas/Common/Icons".
		SetImage(image, GetAtlas(contents + "/" + atlasName), spriteName, nativeSize);
	}

	public static void SetImageWithAtlas(Image image, SpriteAtlas atlas, string spriteName)
	{
		SetImage(image, atlas, spriteName);
	}

	public static SpriteAtlas GetAtlas(string atlasName)
	{
		// Resources.Load gives null when nothing is at that path.
		return Resources.Load<SpriteAtlas>("Atlas/" + atlasName);
	}

	public static void SetColor(Graphic graphic, Color color)
	{
		if (null != graphic)
			graphic.color = color;
	}

	public static void SetSlider(Slider slider, float value)
	{
		if (null != slider)
			slider.value = value;
	}

	public static void SetSlider(Slider slider, float value, float min, float max)
	{
		if (null == slider)
			return;

		// The range is set before the value so the value is clamped against the new range, not the
		// old one.
		slider.minValue = min;
		slider.maxValue = max;
		slider.value = value;
	}

	public static void DestroyChildren(Transform parent)
	{
		if (null == parent)
			return;

		// Walks the children from last to first. Object.Destroy takes effect at the end of the
		// frame, so childCount does not change during the loop.
		for (int i = parent.childCount - 1; 0 <= i; --i)
			Object.Destroy(parent.GetChild(i).gameObject);
	}
}
