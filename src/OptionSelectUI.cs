/*
 * Renders one toggle row in the options list. Apply stores the on state, stripes the background by
 * row parity, sets the name and colors the select marker. A click flips isOn and passes the new
 * value to onClickItem, but the marker color changes only when OnSelect is called.
 */
using System;
using Lorrotix.UI;
using Manage;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Utility = Manage.Utility;

public class OptionSelectUI : UIBase
{
    #region Inspector

    [SerializeField] private UISprite sprite_Bg;
    [SerializeField] private UILabel label_Name;
    [SerializeField] private UISprite sprite_Select;
    #endregion

    #region Variables

    private bool isOn;
    #endregion
    
    #region Public Events

    public Action<bool> onClickItem;

    #endregion

    #region Calculation

    public void Apply(int index, string name, bool isOn)
    {
        this.isOn = isOn;
        SetBg(index);
        SetName(name);
        OnSelect(isOn);
    }

    public void OnSelect(bool isOn)
    {
        // Without a marker sprite isOn is not updated here, though Apply has already stored it.
        if (null == sprite_Select)
            return;

        this.isOn = isOn;
        sprite_Select.SetColorUnit(isOn?ColorUnit.State.Custom2:ColorUnit.State.Custom3);
    }

    private void SetBg(int index)
    {
        if( index <= -1)
            return;

        if (null != sprite_Bg)
        {
            sprite_Bg.SetColorUnit(index % 2 == 0 ? ColorUnit.State.Custom2 : ColorUnit.State.Custom3);   
        }
    }

    private void SetName(string name)
    {
        UIUtil.SetText(label_Name,name );
    }

   
    #endregion

    #region Callbacks

    public void OnClickItem()
    {
        isOn = !isOn;
        onClickItem?.Invoke(isOn);
    }
    #endregion
}
