/*
 * Shows one row of the caster choice list: Apply sets the row's label and tints its background,
 * and a click forwards tID to whoever subscribed to onClickSelect.
 */
using System;
using Lorrotix.UI;
using Manage;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Utility = Manage.Utility;

/// <summary>
/// 옵션창 캐스터 선택 창 SubUI
/// </summary>
public class OptionCommentarySubUI : UIBase
{
    #region Inspector

    [SerializeField] private UISprite sprite_Bg;
    [SerializeField] private UILabel label_Name;
    #endregion

    #region Variables

    private int tID;
    #endregion


    #region Public Events

    public Action<int> onClickSelect;

    #endregion

    #region Calculation

    public void Apply(int index, string name, bool isSelect)
    {
        SetBg(index,isSelect);
        UIUtil.SetText(label_Name, name);
    }

    private void SetBg(int index, bool isSelect)
    {
        // A negative index leaves the background as it is.
        if (index <= -1)
            return;
        
        if (null == sprite_Bg)
            return;

        if (isSelect)
        {
            sprite_Bg.SetColorUnit(ColorUnit.State.Custom2);
        }
        else
        {
            // Unselected rows alternate by parity, e.g. index 3 gives Custom3, while a selected
            // row always gets Custom2, the same tint as an even row.
            sprite_Bg.SetColorUnit(index % 2 == 0 ? ColorUnit.State.Custom2 : ColorUnit.State.Custom3);
        }
    }

    #endregion

    #region Callbacks

    public void OnClickSelect()
    {
        if (onClickSelect != null)
        {
            onClickSelect(tID);
        }
    }

    #endregion
}
