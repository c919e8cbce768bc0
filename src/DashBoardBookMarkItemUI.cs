/*
 * Shows whether this bookmark is the current one by switching its ColorSetter between two color
 * sets, and on click passes its order to onClickBookMark.
 */
using UnityEngine;
using Manage;
using Unit;

public class DashBoardBookMarkItemUI : UIBase
{
    [SerializeField]
    private ColorSetter colorSetter = null;

    public int order = 0;

    public System.Action<int> onClickBookMark;

    public void SetCurrentBookMark(bool state)
    {
        if (null != colorSetter)
        {
            colorSetter.SetColor(state ? ColorSetter.State.ColorSet5 : ColorSetter.State.ColorSet4);
        }
    }

    public void OnClickBookMark()
    {
        if (null != onClickBookMark)
        {
            onClickBookMark(order);
        }
    }
}
