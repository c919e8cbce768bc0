/*
 * Pause popup for the tutorial match whose buttons invoke optional callbacks, then hide the popup
 * and resume the game through Close. It appears on entering Ready2Hit only when
 * isReservedShowPopup was set beforehand, and that flag is consumed there. Each change of
 * visibility also turns disableGroup on while the tutorial is not fully cleared, and off once it
 * is.
 */
using UnityEngine;

public class TutorialPausePopupUI : UIBase, Match.IGameStateUI
{
    [SerializeField] private Unit.UnitStringUI unit_Strings;

    [SerializeField] private PopupFrameUI uiFrame;

    [SerializeField] private GameObject disableGroup;

    public System.Action onTime;
    public System.Action<bool> onBatting;
    public System.Action<bool> onPitching;
    public System.Action onExit;

    public bool isReservedShowPopup = false;

    public override void Init()
    {
        if (uiFrame != null)
            uiFrame.Init();

        SetStrings();
    }

    public override void SetActive(bool value)
    {
        base.SetActive(value);

        UIUtil.SetActive(disableGroup, !DataCenter.Inst.matchTutorialMgr.isAllClear);
    }

    public override bool Shuts()
    {
        Close();

        return true;
    }

    private void SetStrings()
    {
        // Fills text slots 0 to 5 of unit_Strings with fixed ids.
        Unit.UnitStringUI.Set(unit_Strings, 0, 970141, new object[0]);
        Unit.UnitStringUI.Set(unit_Strings, 1, 970143, new object[0]);
        Unit.UnitStringUI.Set(unit_Strings, 2, 970142, new object[0]);
        Unit.UnitStringUI.Set(unit_Strings, 3, 970144, new object[0]);
        Unit.UnitStringUI.Set(unit_Strings, 4, 970145, new object[0]);
        Unit.UnitStringUI.Set(unit_Strings, 5, 970146, new object[0]);
    }

    public void Close()
    {
        SetActive(false);
        Match.Instance.gameInterface.OnPause(false);
    }

    public void OnClickBatting()
    {
        if (onBatting != null)
            onBatting(true);

        Close();
    }

    public void OnClickPitching()
    {
        // Batting passes true and pitching passes false to their callbacks, and both callbacks run
        // before Close.
        if (onPitching != null)
            onPitching(false);

        Close();
    }

    public void OnClickClose()
    {
        Close();
    }

    public void OnClickExit()
    {
        // Unlike the other buttons, Close runs before onExit.
        Close();

        if (onExit != null)
            onExit();
    }

    public void OnEnter(Match.GameStateType state)
    {
        SetActive(state);

    }

    public void OnUpdate(Match.GameStateType state)
    {

    }

    public void OnExit(Match.GameStateType state)
    {

    }

    public void SetActive(Match.GameStateType state)
    {
        // Any state but Ready2Hit hides the popup and leaves the reservation pending; Ready2Hit
        // shows it once per reservation.
        bool isActive = false;

        switch (state)
        {
            case Match.GameStateType.Ready2Hit:
                isActive = isReservedShowPopup;
                isReservedShowPopup = false;
                break;
        }

        SetActive(isActive);
    }
}
