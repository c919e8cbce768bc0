using C_Const;
using SaveData.EventWorldInfo;
using UnityEngine;
using static EventMode.GlobalInfo;
using view = EventMode.EventModeGlobalDefine;
using UserInfoTypes;
using QuickMatch;

public enum QuickMatchMode
{
    VS_AI,
    VS_Random,
    VS_Friend,

    /// <summary>
    /// Max is a count of modes, not a playable mode.
    /// </summary>
    Max,
}
