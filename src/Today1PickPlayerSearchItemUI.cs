/*
 * Fills one row of the player search list with name, position, team, points and pick rate. It
 * reports the row's player id when its toggle is switched on. Rows share a ToggleGroup supplied by
 * the caller.
 */
using Lorrotix.UI;
using System;
using Unit;
using UnityEngine;
using UnityEngine.UI;

public class Today1PickPlayerSearchItemUI : UIBase
{
    [SerializeField] Toggle toggle      = null;
    [SerializeField] UnitTeamUI teamUI  = null;
    [SerializeField] UISprite img_bg    = null;
    [SerializeField] Text txt_name      = null;
    [SerializeField] Text txt_position  = null;
    [SerializeField] Text txt_potin     = null;
    [SerializeField] Text txt_rate      = null;
    [SerializeField] GameObject goSelect = null;

    private Action<int> onSelect        = null;
    private Today.PickPlayerData currData   = null;

    public void Apply(int index, Today.PickPlayerData data, ToggleGroup group, Action<int> select)
    {
        toggle.group = group;
        currData     = data;
        onSelect     = select;

        // Name, position and team are set only when the table has the id; points and rate are
        // written either way.
        var playerData = PlayerTBL.GetData(data.cardTID);
        if(null != playerData)
        {
            UIUtil.SetText(txt_name, playerData.name);
            UIUtil.SetText(txt_position, Manage.Utility.GetRoleString((PlayerPosition)playerData.mainposition));
            teamUI.Apply(playerData.teamTID);
        }

        UIUtil.SetText(txt_potin, Manage.Utility.GetStringFormat(971005, Manage.Utility.GetNumberString(data.point)));   // {0}점
        // The "0.00" format gives two decimals, so 7 becomes 7.00.
        UIUtil.SetText(txt_rate, Manage.Utility.GetStringFormat(990819, data.pickRate.ToString("0.00")));           // {0}% 
        // Even indexes use Normal and odd ones use Custom1, which stripes the list: rows 0, 2 and
        // 4 share one tint.
        img_bg.SetColorOption((index % 2 == 0 ? ColorUnit.State.Normal : ColorUnit.State.Custom1) );
    }

    public void OnClickDetail()
    {
        // Opens the detail popup with this row's points and rate and no records.
        Today1PickPlayerDetailUI.Open(currData.cardTID, currData.point, currData.pickRate); 
    }

    public void OnSelect()
    {
        UIUtil.SetActive(goSelect, toggle.isOn);
        // goSelect follows the toggle both ways, but the callback fires only when the toggle turns
        // on.
        if (true == toggle.isOn && null != onSelect)
            onSelect(currData.cardTID);
    }

}
