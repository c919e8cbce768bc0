using UnityEngine;

public class cheat_camera : cheatBase
{
    public bool active;

    public int shakeCount = 2;
    public float shakeIntensity = 20f;

    /// <summary>
    /// These values are read from GameGlobal once, when the object is created, and do not follow
    /// later changes.
    /// </summary>
    public float limitAngleX   = Singleton<GameGlobal>.Inst.limitAngleX;       // 카메라 위치 제한
    public float moveCameraY   = Singleton<GameGlobal>.Inst.moveCameraY;       // 투수시점 카메라 높이
    public float fovSpeedMin   = Singleton<GameGlobal>.Inst.fovSpeedMin;       // 타구 방향 속도 상/하한
    public float fovSpeedMax   = Singleton<GameGlobal>.Inst.fovSpeedMax;
    /// <summary>
    /// x holds the minimum and y the maximum.
    /// </summary>
    public Vector2 fovAttack   = new Vector2(Singleton<GameGlobal>.Inst.fovAttackMin,   Singleton<GameGlobal>.Inst.fovAttackMax);     // 공격팀 시점 카메라 각도 상/하한
    public Vector2 fovDefense  = new Vector2(Singleton<GameGlobal>.Inst.fovDefenseMin,  Singleton<GameGlobal>.Inst.fovDefenseMax);    // 수비팀 시점 카메라 각도 상/하한
}
