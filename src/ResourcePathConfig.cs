using UnityEngine;

/// <summary>
/// 최초로 리소스를 로드하던 위치에서는 리소스를 로드할 조건을 판단해서 경로를 지정만 합니다.
/// 과거에는 도태형할 곳의 로드 로직까지 삽입되어 있었으나 향후에 담당 파트가 달라 판단하기가 힘들어 최대한 옮겼습니다!
/// </summary>

public static class ResourcePathConfig {
    // 이곳에 리소스 경로를 확인합니다.


    // 선수 리소스 로드
    // 선수의 팔, 다리의 애니메이터
    public static string g_AniCtrlDefender      = "Player/Animator/PlayerCommon/Defence/Animator_DEF";
    public static string g_AniCtrlOffense       = "Player/Animator/PlayerCommon/Offense/Animator_OFF";

    /// <summary>
    /// Batting uses separate left-handed and right-handed controllers. Callers choose one of the
    /// two by the batter's side.
    /// </summary>
    public static string g_AniCtrlAttackerL = "Player/Animator/PlayerCommon/Attack/new_atk_l";
    public static string g_AniCtrlAttackerR = "Player/Animator/PlayerCommon/Attack/new_atk_r";

    public static string g_AniCtrlJudge         = "Player/Animator/PlayerCommon/Judge/Animator_Judge";
    public static string g_AniCtrlJudgeCH       = "Player/Animator/PlayerCommon/Judge/Animator_Judge_CH";

    // 수비 레이어 명
    public static string g_AnimatorLayerDefender = "DEFENCE_LAYER";

    /// <summary>
    /// Every path here is relative to a Resources folder and is written without a file extension.
    /// </summary>
    public static string g_PlayerBaseModelPath      = "Player/Model/KBO3_PlayerCommon";
    public static string g_PlayerLowModelPath       = "Player/Model/Player_Low";

    public static string g_JudgeAModelPath          = "Player/Model/Judgment_A_01_H";
    public static string g_JudgeBModelPath          = "Player/Model/Judgment_B_01_H";

    public static string g_ShadowModelPath          = "Player/Model/KBO3_PlayerShadow";

    // 스페셜 코스튬 전용 애니 메이터 경로
    public static string g_PathAnimatorSpecial      = "Animator/PlayerSpecial/";

    /// <summary>
    /// Folder prefixes in this group end in "/" so that an asset name can be concatenated onto them
    /// without a separator.
    /// </summary>
    public static string g_PathPlayerMeshItem       = "Player/Mesh/";
    public static string g_PathPlayerMaterial       = "Player/Materials/";          // Material/Color_A0_00.mat
    public static string g_PathPlayerTextureBackName= "Player/Texture/BackName/";   // Back_Name_2D_LOL_F_01
    public static string g_PathPlayerTextureBackNumber = "Player/Texture/BackNumber/";
    public static string g_PathPlayerTextureFace    = "Player/Texture/Face/";       // Face_F_0001
    public static string g_PathPlayerTextureParts   = "Player/Texture/Parts/";      // LEG_A_F01
    public static string g_PathPlayerTextureTeam    = "Player/Texture/Team/";       // Team_wb00_01

    public static string g_PathPlayerNormalFace     = "Player/Texture/Face/";
    /// <summary>
    /// This path, unlike the neighbouring folder paths, has no trailing slash. Callers that append
    /// a file name must add the separator themselves.
    /// </summary>
    public static string g_PathPlayerNormalParts    = "Player/Texture/Parts/00_normal";
    public static string g_PathPlayerNormalTeam     = "Player/Texture/Team/00_normal/";

    // 경기장 리소스 로드
    public static string g_PathStadiumCommon         = "Stadium/A_Common/";           // 모든 경기장의 프리팹 경로는 동일하다.
    /// <summary>
    /// Format string: {0} is the club id and {1} is the texture folder. For example, club "OB" and
    /// folder "Day" give "Stadium/OB/Texture/Day/". Keep the trailing slash, because file names are
    /// appended directly.
    /// </summary>
    public static string g_PathStadium               = "Stadium/{0}/Texture/{1}/";    // 구단아이디, 텍스쳐경로

    // 로비 리소스 로드
    public static string g_PathLoadingTexture       = "Texture/Loading/";           // 동일 경로를 사용한다.

    // 공통 리소스 로드
    public static string g_PathEmblumTexture        = "Texture/Emblem/";            // 구단 엠블럼 텍스쳐
    public static string g_PathIconTexture          = "Texture/Icon/";

    // 선수 사진 추가
    public static string g_PathPlayerPhotoTexture = "PlayerPhoto";

#region [구장 사진 추가]
    public static string g_PathTextureStadiumIcon = "StadiumIcon";
    public static string g_PathTextureStadium = "Texture/Stadium/";
    /// <summary>
    /// Format string that takes a single argument, {0}, which becomes the leading folder. It is
    /// meant to be combined with a stadium root path.
    /// </summary>
    public static string g_PathTextureStadiumOnly = "{0}/Texture/";

#endregion

    public static string g_PathTextureQuickMatchLobby   = "Texture/TeamLobby"; // 빠른 경기 팀 선택 스크롤 뷰 스테이지 배경.

    // 파입 리소스 폴더명
    public static string g_PathPlayerCommon             = "Player/Common";

    /////////////////////////////////
    // [신규구단 추가 및 장비 애니메이션 수정에서 추가됨]
    // 이름이 통일화되지 않은 몽타쥬 경로 관리 : 공격수 수비수 사용

    //외국인 전용 스킬 더미 값
    public static string B_DefaultMotion_Foreigner_R = "B00000001";
    public static string B_DefaultMotion_Foreigner_L = "B00000002";
    //외국인 특성 스킬 신규 더미값
    public static string P_DefaultMotion_Foreigner_Over_R = "P11000006";
    public static string P_DefaultMotion_Foreigner_Over_L = "P11000007";
    /// <summary>
    /// These short codes follow a different naming pattern from the numbered codes around them.
    /// Lookups expect exactly "P_L" and "P_R".
    /// </summary>
    public static string P_DefaultMotion_Over_L = "P_L";
    public static string P_DefaultMotion_Over_R = "P_R";
    // 사이드 슬라이딩
    public static string P_DefaultMotion_Side_L = "P11000004";
    public static string P_DefaultMotion_Side_R = "P11000001";
    // 언더 슬라이딩
    public static string P_DefaultMotion_Under_L = "P11000005";
    public static string P_DefaultMotion_Under_R = "P11000002";
}
