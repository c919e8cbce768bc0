/*
 * A lineup-view panel that shows a team's head coach. Init prepares the coach widget and sets five
 * label strings, and Apply passes a head coach and the isMyTeam flag to that widget.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserLineupViewMyClubSeasonUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI      unit_Strings;
    [SerializeField] private TeamManageHeadCoachUI  headCoachUI;

    // Override methods.
    public override void Init()
    {
        base.Init();

        if(null != headCoachUI) {
            headCoachUI.Init();
        }

        InitStrings();
    }

    // Methods.
    public static UserLineupViewMyClubSeasonUI Active(UIManager uiMgr, int index, GameObject goUIParents = null)
    {
        if (null != uiMgr) {
            // The prefab name given here differs from the class name, so this is the resource the
            // panel loads.
            return uiMgr.Active<UserLineupViewMyClubSeasonUI>(index, new UIResc("Lineup", "UserLineup", "UserLineupViewSeasonCoachUI"), goUIParents);
        }
        return default(UserLineupViewMyClubSeasonUI);
    }

    /// <summary>
    /// isMyTeam defaults to true and is passed on unchanged; nothing happens when the coach widget
    /// is not assigned.
    /// </summary>
    public void Apply(MyClub.TeamHeadCoach teamHeadCoach, bool isMyTeam=true)
    {
        if (null != headCoachUI) {
            headCoachUI.Apply(teamHeadCoach, isMyTeam);
        }
    }

    public void OnSoundOK()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    private void InitStrings()
    {
        Unit.UnitStringUI.Set(unit_Strings, 0, 932116);   // 팀 운영
        Unit.UnitStringUI.Set(unit_Strings, 1, 932117);   // 감독 기록
        Unit.UnitStringUI.Set(unit_Strings, 2, 932118);   // 감독 적용 효과
        Unit.UnitStringUI.Set(unit_Strings, 3, 932119);   // 부임 버전
        Unit.UnitStringUI.Set(unit_Strings, 4, 932120);   // 플랫폼
    }
}
