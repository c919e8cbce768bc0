using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tab bar over a group of MyClub sub-scenes: one button per sub-scene of the group, the
/// current one highlighted; a tap on another reports its type.
/// </summary>
public class MyClubSubTabUI : UIBase
{
    [SerializeField]
    private Button[] button_Tabs;
    [SerializeField]
    private Text[] text_Tabs;

    public Action<MyClubSubScene.Type> onClickTab;

    private List<MyClubSubScene.Type> types = new List<MyClubSubScene.Type>();
    private MyClubSubScene.Type current;

    /// <summary>
    /// The tab prefabs are named by their group (MyClubPromoteSubTabUI, MyClubAuctionSubTabUI) and
    /// carry this component, so the prefab is loaded as it.
    /// </summary>
    public static MyClubSubTabUI Load(GameObject parent, UIResc resc)
    {
        MyClubSubTabUI prefab = Resources.Load<MyClubSubTabUI>(resc.fullPath);
        return MakeUI<MyClubSubTabUI>(parent, new UIResc(resc.uiContents, resc.uiPath, resc.uiName, prefab), true, true);
    }

    public void Apply(List<MyClubSubScene.Type> types, MyClubSubScene.Type current)
    {
        this.types = types;
        this.current = current;

        for (int i = 0; i < button_Tabs.Length; ++i)
        {
            bool isUse = i < types.Count;
            UIUtil.SetActive(button_Tabs[i], isUse);
            if (false == isUse)
                continue;

            if (i < text_Tabs.Length)
                UIUtil.SetText(text_Tabs[i], GetTabName(types[i]));
            ColorSetterUtil.SetColorSetter(button_Tabs[i], types[i] == current ? ColorSetter.State.Active : ColorSetter.State.Normal);
        }
    }

    /// <summary>
    /// Wired to the tab buttons in order.
    /// </summary>
    public void OnClickTab(int index)
    {
        if (index < 0 || types.Count <= index || types[index] == current)
            return;

        if (null != onClickTab)
            onClickTab(types[index]);
    }

    private static string GetTabName(MyClubSubScene.Type type)
    {
        switch (type)
        {
            case MyClubSubScene.Type.TeamManageLineup: return Manage.Utility.GetString(930830);
            case MyClubSubScene.Type.TeamManageStorageManage: return Manage.Utility.GetString(930831);
            case MyClubSubScene.Type.TeamManageOption: return Manage.Utility.GetString(930832);
            case MyClubSubScene.Type.TeamManageStaff: return Manage.Utility.GetString(930833);
            case MyClubSubScene.Type.PromoteTraining: return Manage.Utility.GetString(930012);
            case MyClubSubScene.Type.PromoteTPChange: return Manage.Utility.GetString(931203);
            case MyClubSubScene.Type.PromoteSkill: return Manage.Utility.GetString(930838);
            case MyClubSubScene.Type.PromoteSPChange: return Manage.Utility.GetString(931205);
            case MyClubSubScene.Type.AuctionRecruit: return Manage.Utility.GetString(930834);
            case MyClubSubScene.Type.AuctionBid: return Manage.Utility.GetString(930822);
            case MyClubSubScene.Type.AuctionRegist: return Manage.Utility.GetString(930835);
            case MyClubSubScene.Type.AuctionInterest: return Manage.Utility.GetString(930836);
            case MyClubSubScene.Type.AuctionHotIssue: return Manage.Utility.GetString(930837);
        }
        return type.ToString();
    }
}
