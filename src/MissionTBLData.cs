/// <summary>
/// isScene is true only above 100: moveSceneNo 101 gives true, 100 gives false.
/// </summary>
public class MissionTBLData
{
/// <summary>
/// 태이블번호
/// </summary>
public int TID;
/// <summary>
/// 제목
/// </summary>
public int titleID;
/// <summary>
/// 설명
/// </summary>
public int detailID;
/// <summary>
/// 미션달성타입
/// </summary>
public int missionType;
/// <summary>
/// 미션달성갯수
/// </summary>
public int missionTypeValue;
/// <summary>
/// 이동씬번호
/// </summary>
public int moveSceneNo;
/// <summary>
/// 이동씬번호가 100보다 큰지 여부
/// </summary>
public bool isScene { get { return 100 < moveSceneNo; } }
}
