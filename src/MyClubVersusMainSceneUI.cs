/*
 * Drives the versus main menu UI. It sets four header strings on Init, tints team-coloured parts
 * with the account group's team colour, and moves two colour setters between states as the action
 * and highlight buttons are pressed and released. Clicks are forwarded through onMoveContents,
 * which the owning scene assigns. Apply does not read the VersusInfo it receives; it only applies
 * colours.
 */
using MyClub;
using UnityEngine;
using Unit;

public class MyClubVersusMainSceneUI : UIBase
{
    [SerializeField] private UnitStringUI unitString;
    [SerializeField] private ColorSetter teamColorSetter;
    [SerializeField] private ColorSetter normalColorSetter;

    #region Field

    public MyClubManager myClubMgr => Singleton<MyClubManager>.Inst;
    /// <summary>
    /// It is invoked with a null-conditional call, so a click before the scene assigns it does
    /// nothing.
    /// </summary>
    public System.Action<MyClubSubScene.Type> onMoveContents { get; set; }

    #endregion

    #region Interface

    public override void Init()
    {
        base.Init();
        UnitStringUI.Set(unitString, 0, 930282);    // 내 순위
        UnitStringUI.Set(unitString, 1, 930283);    // 현재 주간 예상
        UnitStringUI.Set(unitString, 2, 930284);
        UnitStringUI.Set(unitString, 3, 930285);
    }

    public void Apply(MyClub.VersusInfo versusInfo)
    {
        // The team colour id comes from the user's account group. It is then written into the
        // units registered under states Custom0 to Custom3 of teamColorSetter.
        int teamColorID = Manage.Utility.GetTeamColorTID(Singleton<UserInfo>.Inst.accountGroupTID);

        ApplyTeamColor(teamColorID, ColorSetter.State.Custom0);
        ApplyTeamColor(teamColorID, ColorSetter.State.Custom1);
        ApplyTeamColor(teamColorID, ColorSetter.State.Custom2);
        ApplyTeamColor(teamColorID, ColorSetter.State.Custom3);

        this.teamColorSetter.SetColor(ColorSetter.State.Custom0);
        this.normalColorSetter.SetColor(ColorSetter.State.Custom0);

        this.teamColorSetter.SetColor(ColorSetter.State.Custom2);
        this.normalColorSetter.SetColor(ColorSetter.State.Custom2);
    }

    public void Adjust()
    {
    }

    #endregion

    #region Private

    /// <summary>
    /// Only teamColorSetter's units are recoloured. Each unit is marked as registered before the id
    /// is set and applied, and a null unit list is skipped.
    /// </summary>
    private void ApplyTeamColor(int teamColorID, ColorSetter.State state)
    {
        var units = teamColorSetter.FindUnits(state);
        if (null != units)
        {
            foreach (var unit in units)
            {
                unit.isRegisterColor = true;
                unit.SetColor(teamColorID);
                unit.Apply();
            }
        }
    }

    /// <summary>
    /// Pressed states are Custom5 for action and Custom7 for highlight. Released states are Custom4
    /// and Custom6, and both setters receive the same state.
    /// </summary>
    private void OnPressButton(MyClubSubScene.Type type)
    {
        bool mode = type == MyClubSubScene.Type.VersusAction;

        this.teamColorSetter.SetColor(mode ? ColorSetter.State.Custom5 : ColorSetter.State.Custom7);
        this.normalColorSetter.SetColor(mode ? ColorSetter.State.Custom5 : ColorSetter.State.Custom7);
    }

    private void OnReleaseButton(MyClubSubScene.Type type)
    {
        bool mode = type == MyClubSubScene.Type.VersusAction;

        this.teamColorSetter.SetColor(mode ? ColorSetter.State.Custom4 : ColorSetter.State.Custom6);
        this.normalColorSetter.SetColor(mode ? ColorSetter.State.Custom4 : ColorSetter.State.Custom6);
    }

    #endregion

    //=============================================================
    // Control
    //=============================================================
    #region Control

    public void OnPressedAction()
    {
        OnPressButton(MyClubSubScene.Type.VersusAction);
    }

    public void OnReleaseAction()
    {
        OnReleaseButton(MyClubSubScene.Type.VersusAction);
    }
    public void OnPressedHighlight()
    {
        OnPressButton(MyClubSubScene.Type.VersusHighlight);
    }

    public void OnReleaseHighlight()
    {
        OnReleaseButton(MyClubSubScene.Type.VersusHighlight);
    }

    public void OnClickAction()
    {
        this.onMoveContents?.Invoke(MyClubSubScene.Type.VersusAction);
    }

    public void OnClickHighlight()
    {
        this.onMoveContents?.Invoke(MyClubSubScene.Type.VersusHighlight);
    }

    #endregion
}
