/*
 * Shows one popup that presents either a training result or an upgrade result for a player. Each
 * static Open overload activates the popup through MainUI, reinitializes it and then fills it.
 * Init wires the OK callbacks of both child panels back to closing this box and rewinds its
 * animation. Apply turns both child panels off, enables only the one for the chosen mode and hands
 * the data to it. Closing by OK, by Shuts or by the static Close only deactivates the popup.
 */
using UnityEngine;

public class PlayerTrainingResultEffectBoxUI : UIBase {
    public enum Type { Training, Upgrade, }

    [SerializeField]
    PlayerTrainingResultUI uiTraining;
    [SerializeField]
    PlayerUpgradeResultUI uiUpgrade;

    [SerializeField]
    Animation anim;

    /// <summary>
    /// Returns whatever Active produced, so callers may get null and must check before using it.
    /// </summary>
    public static PlayerTrainingResultEffectBoxUI Open(PlayerBase pBase, PlayerDetailStat stat) {
        var ui = Active();

        if (null != ui) {
            ui.Init();
            ui.Apply(pBase, stat);
        }

        return ui;
    }

    public static PlayerTrainingResultEffectBoxUI Open(PlayerBase pBase) {
        var ui = Active();

        if (null != ui) {
            ui.Init();
            ui.Apply(pBase);
        }

        return ui;
    }

    public static void Close() {
        var ui = MainUI.GetUI<PlayerTrainingResultEffectBoxUI>(UI.PlayerTrainingResultEffectBoxUI);

        if (null != ui) {
            ui.OnClickClose();
        }
    }

    static PlayerTrainingResultEffectBoxUI Active() {
        return MainUI.ActiveUI<PlayerTrainingResultEffectBoxUI>(UI.PlayerTrainingResultEffectBoxUI, new UIResc(UI.PlayerTrainingResultEffectBoxUI), 950, true, false);
    }

    public override void Init() {
        base.Init();

        if (null != uiTraining) {
            uiTraining.Init();
            // Assigning replaces any earlier handler, so calling Init again on a reused popup does
            // not stack callbacks.
            uiTraining.onClickOk = OnClickOk;
        }

        if (null != uiUpgrade) {
            uiUpgrade.Init();
            uiUpgrade.onClickOk = OnClickOk;
        }

        if (null != anim) {
            // Rewind sets the animation back to its start, so a reopened popup does not begin
            // mid-animation.
            anim.Rewind();
        }
    }

    public override void Clear() {
        base.Clear();
    }

    public override bool Shuts() {
        // Always reports the shut request as handled after closing.
        OnClickClose(); return true;
    }

    public void Apply(PlayerBase pBase, PlayerDetailStat stat) {
        SetActiveType(Type.Training);

        SetTraining(pBase, stat);
    }

    public void Apply(PlayerBase pBase) {
        SetActiveType(Type.Upgrade);

        SetUpgrade(pBase);
    }

    void SetTraining(PlayerBase pBase, PlayerDetailStat stat) {
        if (null != uiTraining) {
            uiTraining.Apply(pBase, stat);
        }
    }

    void SetUpgrade(PlayerBase pBase) {
        if (null != uiUpgrade) {
            uiUpgrade.Apply(pBase);
        }
    }

    void SetActiveType(Type type) {
        // Both panels are hidden first, so a reused popup never keeps the previous mode's panel
        // visible next to the new one.
        UIUtil.SetActive(uiTraining, false);
        UIUtil.SetActive(uiUpgrade, false);

        switch (type) {
        case Type.Training: UIUtil.SetActive(uiTraining, true); break;
        case Type.Upgrade: UIUtil.SetActive(uiUpgrade, true); break;
        }
    }

    void OnClickOk() {
        OnClickClose();
    }

    public void OnClickClose() {
        SetActive(false);
    }
}
