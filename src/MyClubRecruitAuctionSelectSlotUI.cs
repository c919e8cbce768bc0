/*
 * A selectable filter slot for the club recruit auction. One of three Apply overloads stores an id
 * (player kind, team, or a position cast to int) and fills the visuals, then calls Adjust to
 * decide whether the selection marker shows. Clicking passes the stored id to onClickSlot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using Unit;

public class MyClubRecruitAuctionSelectSlotUI : UIBase
{
    [SerializeField] private Image image_Desc;
    [SerializeField] private Text text_Desc;

    [SerializeField] private GameObject go_Select;
    
    [SerializeField] private UnitTeamUI uiTeam;
    
    /// <summary>
    /// This is -1 after Init until an Apply sets it.
    /// </summary>
    private int tID;

    public System.Action<int> onClickSlot;

    public override void Init()
    {
        base.Init();

        this.tID = -1;
    }

    public void Apply(PlayerDefineKindData data, List<int> lstSelected)
    {
        this.tID = data.tID;
        SetGrade(data);
        Adjust(-1, false, lstSelected);
    }

    private void SetGrade(PlayerDefineKindData data)
    {
        var cardIconData = PlayerCardResouceTBL.GetData(data.tID);
        // Without an icon row, neither the image nor the name text is set.
        if (cardIconData == null)
        {
            return;
        }
        
        var spriteAtlas = AssetManager.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "PlayerCardIcon");
        var spriteName = cardIconData.cardKindIcon;
        if (null != image_Desc)
        {
            UIUtil.SetImageWithAtlas(image_Desc, spriteAtlas, spriteName);
        }
        UIUtil.SetText(text_Desc, data.name);
    }

    public void Apply(int teamTID, List<int> lstSelected)
    {
        // If uiTeam is null, tID and the marker are left unchanged.
        if (null != uiTeam)
        {
            this.tID = teamTID;
            uiTeam.Apply(teamTID);
            Adjust(-1, false, lstSelected);
        }
    }

    public void Apply(PlayerPosition position, List<int> lstSelected)
    {
        this.tID = (int)position;
        UIUtil.SetText(text_Desc, Manage.Utility.GetPositionName(position));
        Adjust(-1, false, lstSelected);
    }
    
    /// <summary>
    /// The marker shows when tID matches and isContain is true, or whenever this.tID is in lstSel.
    /// For example, with this.tID 5, tID 5, isContain false and lstSel {5}, the marker is on. Apply
    /// passes -1, so only list membership applies.
    /// </summary>
    public void Adjust(int tID, bool isContain, List<int> lstSel)
    {
        if(this.tID == tID)
            UIUtil.SetActive(go_Select, isContain);
        else
            UIUtil.SetActive(go_Select, false);
            
        if (lstSel.Contains(this.tID))
        {
            UIUtil.SetActive(go_Select, true);
        }
    }
    
    public void OnClickSlot()
    {
        if (null != onClickSlot)
        {
            // This sends -1 if no Apply has run since Init.
            onClickSlot(this.tID);
        }
    }
}
