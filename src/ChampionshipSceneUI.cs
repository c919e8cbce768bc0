using UnityEngine;

/// <summary>
/// 챔피언십 씬 UI
/// </summary>
public class ChampionshipSceneUI : UIManager
{
    /// <summary>
    /// UI 타입
    /// </summary>
    public enum UIType
    {
        // 커스텀 - 로비
        CustomLobby = 0,
        // 커스텀 - 방
        CustomRoom = 1,
        // 커스텀 - 경기 시작
        CustomMatchStart = 2,
        // 커스텀 - 경기 결과
        CustomMatchResult = 3,
        // 커스텀 - 최종 결과
        CustomResult = 4,

        // 공식 - 로비
        OfficialLobby = 5,
        // 공식 - 방
        OfficialRoom = 6,
        // 공식 - 경기 시작
        OfficialMatchStart = 7,
        // 공식 - 경기 결과
        OfficialMatchResult = 8,

        // MAX
        Max = 9,
    }

    [SerializeField]
    private Canvas canvas_Background;

    /// <summary>
    /// One UI slot per UIType value.
    /// </summary>
    public override void Init()
    {
        NewBases((int)UIType.Max);
        base.Init();
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Loads the sub-scene screen into its slot and shows or hides it; null when loading failed.
    /// </summary>
    public T ActiveSubSceneUI<T>(UIType type, bool isActive = true) where T : UIBase
    {
        T script = Active<T>((int)type, GetResc(type), null, false, true);
        if (null != script)
            script.SetActive(isActive);

        return script;
    }

    /// <summary>
    /// Hides a screen already held in its slot; a type never activated is a no-op.
    /// </summary>
    public void InactiveSubSceneUI<T>(UIType type) where T : UIBase
    {
        T script = GetUI<T>((int)type);
        if (null != script)
            script.SetActive(false);
    }

    /// <summary>
    /// Shows or hides the scene's backdrop, drawn at the given sorting order.
    /// </summary>
    public void SetActive(bool isActive, int sortingOrder)
    {
        if (null == canvas_Background)
            return;

        canvas_Background.sortingOrder = sortingOrder;
        UIUtil.SetActive(canvas_Background, isActive);
    }

    private UIResc GetResc(UIType type)
    {
        switch (type)
        {
            case UIType.CustomLobby:            return new UIResc("Championship", "Custom", typeof(ChampionshipCustomLobbySceneUI).Name);
            case UIType.CustomRoom:             return new UIResc("Championship", "Custom", typeof(ChampionshipCustomRoomSceneUI).Name);
            case UIType.CustomMatchStart:       return new UIResc("Championship", "Custom", typeof(ChampionshipCustomMatchStartSceneUI).Name);
            case UIType.CustomResult:           return new UIResc("Championship", "Custom", typeof(ChampionshipCustomResultSceneUI).Name);
            case UIType.OfficialLobby:          return new UIResc("Championship", "Official", typeof(ChampionshipOfficialLobbySceneUI).Name);
            case UIType.OfficialRoom:           return new UIResc("Championship", "Official", typeof(ChampionshipOfficialRoomSceneUI).Name);
            case UIType.OfficialMatchStart:     return new UIResc("Championship", "Official", typeof(ChampionshipOfficialMatchStartSceneUI).Name);
            // Both match results use the shared match result screen.
            case UIType.CustomMatchResult:
            case UIType.OfficialMatchResult:    return new UIResc("Match", string.Empty, typeof(MatchResultSceneUI).Name);
        }

        return new UIResc(0);
    }
}
