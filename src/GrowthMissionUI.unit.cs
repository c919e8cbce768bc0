/*
 * Tab button for one growth mission season. Apply binds the season and draws the tab unselected,
 * Adjust highlights it when given the bound season, and a click reports the bound season through
 * onClickSeason. Applying null hides the tab and keeps any season bound before.
 */
using UnityEngine;
using Lorrotix.UI;
using UnityEngine.UI;

public class GrowthMissionSeasonTabUI : UIBase
{
    [SerializeField] UILabel label_Name;
    [SerializeField] UISprite sprite_Line;

    MissionGrowGroupData seasonData;

    public System.Action<MissionGrowGroupData> onClickSeason;

    public void Apply(MissionGrowGroupData data)
    {
        if (data == null)
        {
            SetActive(false);
            return;
        }

        seasonData = data;

        UIUtil.SetText(label_Name, data.titleID);
        SetColor(false);
    }

    public void Adjust(MissionGrowGroupData data)
    {
        // Compares by reference, so only the same object instance selects this tab.
        SetColor(seasonData == data);
    }

    private void SetColor(bool isSel)
    {
        if (null != label_Name)
        {
            label_Name.SetColorOption(!isSel ? ColorUnit.State.DEFAULT : ColorUnit.State.SELECT);
        }

        if (null != sprite_Line)
        {
            sprite_Line.SetColorOption(!isSel ? ColorUnit.State.DEFAULT : ColorUnit.State.SELECT);
        }
    }

    public void OnClickSeason()
    {
        if (onClickSeason != null)
        {
            onClickSeason(seasonData);
        }
    }
}
