using UnityEngine;
using UnityEngine.UI;
using Unit;
using TeamSelect;

/// <summary>
/// 팀 선택 화면의 팀 정보 뷰
/// 아이템 팀 정보, 팀 이름, 팀 설명, 팀 이미지 리소스
/// </summary>
public class TeamSelectInfoUI : UIBase
{
    /// <summary>
    /// 팀 유닛
    /// </summary>
    [SerializeField] private UnitTeamUI unitTeamUI;
    [SerializeField] private UnitTeamUI unitTeamLineColor;
	
    /// <summary>
    /// 팀 설명
    /// </summary>
    [SerializeField] private Text txtTeamDesc;

    /// <summary>
    /// 우리 팀 배경
    /// </summary>
    [SerializeField] private Image imgMainBG;

    /// <summary>
    /// 우리 팀 타자
    /// </summary>
    [SerializeField] private Image imgBatter;

    /// <summary>
    /// 우리 팀 투수
    /// </summary>
    [SerializeField] private Image imgPitcher;

    //==================================================================================================================
	#region PUBLIC
    
    /// <summary>
    /// 표시
    /// </summary>
    public void Apply(TeamBase teamBase)
    {
        // A null team leaves the background, player art and unit colours as they were from the
        // last team shown.
        if (teamBase == null)
        {
            return;
        }

        // Resources are looked up by the team ID, while the unit display and its colours use the
        // team group ID.
        ApplyTeamResc(teamBase.teamTID);
        ApplyTeamUnit(teamBase.teamGroupTID);
    }

	#endregion PUBLIC
	//==================================================================================================================
	#region PRIVATE

    /// <summary>
    /// 팀 유니트
    /// </summary>
    private void ApplyTeamUnit(int teamGroupTID)
    {
        if (unitTeamUI == null)
        {
            return;
        }

        // The unit is applied for the group before any colour is set. The colour calls come after
        // it, so they run last.
        unitTeamUI.ApplyByGroupTID(teamGroupTID);
        
        //  일부 팀은 서브 컬러를 사용
        switch (teamGroupTID)
        {
            case 1:
            case 3:
            case 7:
            case 8:
            case 9:
            case 10:
            {
                // Group IDs 1, 3, 7, 8, 9 and 10 take the sub colour. Every other group takes the
                // main team colour. The line display always gets alpha 0.8, below the unit's full
                // alpha of 1.
                unitTeamUI.SetTeamSubColorByTeamGroupTID(teamGroupTID, alpha: 1);
                unitTeamLineColor.SetTeamSubColorByTeamGroupTID(teamGroupTID, alpha: .8f);
                break;
            }
            default:
            {
                unitTeamUI.SetTeamColorByTeamGroupTID(teamGroupTID, alpha: 1);
                unitTeamLineColor.SetTeamColorByTeamGroupTID(teamGroupTID, alpha: .8f);
                break;
            }
        }
    }

    /// <summary>
    /// 팀 리소스
    /// </summary>
    private void ApplyTeamResc(int teamTID)
    {
        // With no resource row for the team, all three images keep their previous sprites.
        var teamResourceData = TeamResourceTBL.GetData(teamTID);
        if (teamResourceData == null)
        {
            return;
        }
        
        // The background and both player images are set from the same resource row. The background
        // uses the team select background sprite set, and the batter and pitcher use the player
        // sprite set.
        UIUtil.SetImage(imgMainBG, Manage.Utility.GetSpriteTeamSelectBG(teamResourceData.createBG), true);
        UIUtil.SetImage(imgBatter, Manage.Utility.GetSpriteTeamSelectPlayer(teamResourceData.mainBatterImage), true);
        UIUtil.SetImage(imgPitcher, Manage.Utility.GetSpriteTeamSelectPlayer(teamResourceData.mainPitcherImage), true);
    }

    #endregion PRIVATE
}
