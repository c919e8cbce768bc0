/*
 * One selectable entry in the system team list. Apply stores the team, resets the highlight and
 * loads the team emblem from the team-mark atlas through the team resource table. SetSelect
 * highlights only the matching team TID, and a click reports the stored team through onAction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using Lorrotix.UI;

public class ChampionshipSystemTeamItemUI : UIBase
{
    public System.Action<ChampionshipSetUpTeamData>    onAction    { get; set; }

    public ChampionshipSetUpTeamData                    teamData    { get; private set; }

    [SerializeField] 
    private Lorrotix.UI.UISprite        sprite_Emblem;

    [SerializeField] 
    private Lorrotix.UI.UIColorGroup    ui_ColorGroup;

    public  void Apply(ChampionshipSetUpTeamData teamData)
    {
        this.teamData = teamData;

        // Passing 0 shows the item as unselected unless its own team TID is 0.
        SetSelect(0);

        if (null == sprite_Emblem) {
            return;
        }

        TeamResourceData teamResourceData = TeamResourceTBL.GetData(teamData.teamTID);
        // With no resource entry, the emblem sprite is left unchanged.
        if (teamResourceData == null) 
        {
            return;
        }

        SpriteAtlas spriteAtlas = Manage.Utility.GetAtlasTeamMark430();
        string      spriteName  = teamResourceData.emblem_430;
        UIUtil.SetImageWithAtlas( sprite_Emblem, spriteAtlas, spriteName );
    }

    public  void SetSelect( int teamTID )
    {
        if (null == teamData || null == ui_ColorGroup) {
            return;
        }

        ui_ColorGroup.Set(teamTID == teamData.teamTID ? ColorUnit.State.On : ColorUnit.State.Off);
    }


    public void OnClickItem()
    {
        if (null == onAction) {
            return;
        }

        onAction(teamData);
    }

    public void OnOKSound()
    {
        AppSound.PlayUISound( UIEffectSound.Ok );
    }
}
