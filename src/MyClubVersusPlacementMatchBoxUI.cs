/*
 * Shows the placement-match notice popup with three fixed texts after storing the onMatchMaking
 * callback. Every way of closing it, whether the close button, a shut request or the static Close,
 * goes through Closed. Closed plays the cancel sound, hides the popup and then runs onMatchMaking,
 * so dismissing the notice is what triggers that callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyClubVersusPlacementMatchBoxUI : UIBase {
    [SerializeField] Image image_Icon;
    [SerializeField] Text text_Desc;
    [SerializeField] Text text_Warning;
    [SerializeField] Text text_Skip;

    public System.Action onMatchMaking;

    public static MyClubVersusPlacementMatchBoxUI Open(System.Action onMatchMaking) {
        var ui = MainUI.ActiveUI<MyClubVersusPlacementMatchBoxUI>(UI.MyClubVersusPlacementMatchBoxUI,
               new UIResc("MyClub", "Contents/MyClubVersus", "MyClubVersusPlacementMatchBoxUI"), 920, true);
        if (null != ui) {
            ui.onMatchMaking = onMatchMaking;
            ui.Apply();
        }

        return ui;
    }

    public static void Close() {
        var ui = MainUI.GetUI<MyClubVersusPlacementMatchBoxUI>(UI.MyClubVersusPlacementMatchBoxUI);
        if (null != ui)
            ui.Closed();
    }

    /// <summary>
    /// Closes through the same path as the close button, so the callback runs here too, and returns
    /// true.
    /// </summary>
    public override bool Shuts()
    {
        Closed();
        return true;
    }

    public void Apply() {
        UIUtil.SetText(text_Desc, UNIT_STR.VS_PLACEMENT_MATCH);
        UIUtil.SetText(text_Warning, UNIT_STR.NOTIFY_VERSUS_PLACEMENT_MATCH);
        UIUtil.SetText(text_Skip, UNIT_STR.VS_PLACEMENT_SKIP);
    }

    public void Closed()
    {
        AppSound.PlayUISound(UIEffectSound.Cancel);
        SetActive(false);

        if (null != onMatchMaking)
            onMatchMaking();
    }
    
    #region Events
    public void OnClickClose() {
        Closed();
    }
    #endregion Events
}
