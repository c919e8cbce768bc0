/*
 * Restyles a dropdown item when its toggle changes: selected shows the line image and gives the
 * line and text the select color state, unselected hides the line and uses the plain push state.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropdownItemBG : UnityEngine.MonoBehaviour
{
    [SerializeField]private ColorSetter colorSetter = null;
    [SerializeField]private ColorSetter textColor = null;
    [SerializeField]private Image image_Line = null;

    public void OnValueChanged(bool isOn)
    {
        if (null != image_Line)
        {
            UIUtil.SetActive(image_Line, isOn);
            ColorSetterUtil.SetColorSetter_Graphics(image_Line, isOn ? ColorSetter.State.BUTTON_PUSH_SELECT_2 : ColorSetter.State.BUTTON_PUSH);
        }

        if (null != textColor)
        {
            textColor.SetColor(isOn ? ColorSetter.State.BUTTON_PUSH_SELECT_2 : ColorSetter.State.BUTTON_PUSH);
        }
    }
}
