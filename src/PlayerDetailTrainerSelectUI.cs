/*
 * Renders one trainer choice. Apply stores the data and fills the color, name, description and
 * cost from it, and a click hands the stored data to onClickSelect. A null input hides the slot
 * instead.
 */
using System;
using UnityEngine;
using Manage;
using UnityEngine.UI;

public class PlayerDetailTrainerSelectUI : UIBase
{
    [SerializeField]
    private ColorSetter colorSetter = null;
    [SerializeField]
    private Image image_Icon = null;
    [SerializeField]
    private Text text_Name = null;
    [SerializeField]
    private Text text_Desc = null;
    [SerializeField]
    private Image image_Money = null;
    [SerializeField]
    private Text text_Money = null;
    [SerializeField]
    private Button button_Select = null;

    private MyClubTrainerData data;
    public Action<MyClubTrainerData> onClickSelect;
            
    public void Apply(MyClubTrainerData data)
    {
        // On null the slot is hidden and any data stored by an earlier Apply is left in place.
        if (data == null)
        {
            SetActive(false);
            return;
        }

        this.data = data;
        SetColor();
        SetDesc();
        SetMoney();
    }

    private void SetColor()
    {
        // Grades outside 1 to 3 match no case and leave the color as it was; SetDesc treats the
        // name text the same way.
        switch (data.grade)
        {
            case 1: colorSetter.SetColor(ColorSetter.State.Custom0); break;
            case 2: colorSetter.SetColor(ColorSetter.State.Custom1); break;
            case 3: colorSetter.SetColor(ColorSetter.State.Custom2); break;
        } 
    }

    private void SetDesc()
    {
        switch (data.grade)
        {
            case 1: UIUtil.SetText(text_Name, 930183); break;
            case 2: UIUtil.SetText(text_Name, 930184); break;
            case 3: UIUtil.SetText(text_Name, 930185); break;
        }

        // The range text is formatted from valueMin and valueMax, filled in that order.
        UIUtil.SetText(text_Desc, Utility.GetStringFormat(930186, data.valueMin, data.valueMax));
    }

    private void SetMoney()
    {
        Utility.SetMoneyIcon(image_Money, data.moneyType, true);
        UIUtil.SetText(text_Money, Utility.GetMoneyText(data.moneyValue));
    }

    public void OnClickSelect()
    {
        // Guards against clicks that arrive before any Apply has stored data.
        if (data == null)
        {
            return;
        }
        onClickSelect?.Invoke(data);
    }
}
