/*
 * A main-menu mode button with two name labels, an optional skin image and an optional rolling
 * page. A click reports the current page index through onAction. A press schedules the pressed
 * colour on the child colour setters after enableDelay; a release cancels that and restores the
 * normal colour.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lorrotix.UI;

public class MainMenuModeBtnUI : UIBase
{
	[SerializeField]
	private UnityEngine.UI.Text text_NameKOR;

	[SerializeField]
	private UnityEngine.UI.Text text_NameENG;

    [SerializeField]
    private UnityEngine.UI.Image image_SkinImage;

	[SerializeField]
	private Unit.UnitRollingPageUI rollingPageUI = null;

	[SerializeField]
	private float enableDelay;

	[SerializeField]
	private ColorSetter[] childColorSetters = null;

	public Action<int> onAction { get; set; }

	public void Apply(int korNameID, int engNameID)
	{
		UIUtil.SetText(text_NameKOR, korNameID);
		UIUtil.SetText(text_NameENG, engNameID);

		if (null != rollingPageUI)
		{
			rollingPageUI.Apply();
		}
	}

    public void ApplySkinImage(Sprite skin)
    {
        // A null sprite hides the image and leaves its current sprite in place.
        UIUtil.SetActive(image_SkinImage, null != skin);
        if (null != skin)
        {
            UIUtil.SetImage(image_SkinImage, skin, false);
        }
    }

	private void EnableColor()
	{
		foreach (ColorSetter setter in childColorSetters)
		{
			if (null != setter)
			{
				setter.SetColor(ColorSetter.State.Press);
			}
		}
	}

	public void OnClickMenu()
	{
		if (null != onAction)
		{
			// Without a rolling page, the index reported is 0.
			onAction(null != rollingPageUI ? rollingPageUI.currIndex : 0);
		}
	}

	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true);
	}

	public void OnPointerDown(BaseEventData eventData)
	{
		// EnableColor is scheduled by method name. A release before enableDelay passes cancels it,
		// so short taps never show the pressed colour.
		Invoke("EnableColor", enableDelay);
	}

	public void OnPointerUp(BaseEventData eventData)
	{
		CancelInvoke("EnableColor");
		foreach (ColorSetter setter in childColorSetters)
		{
			if (null != setter)
			{
				setter.SetColor(ColorSetter.State.Normal);
			}
		}
	}
}
