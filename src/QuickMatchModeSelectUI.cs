/*
 * Mode selection screen for quick match. Init fills eleven fixed string slots, then sets up every
 * mode button, then overwrites slot 8 with the roster update time. Each activation clears the
 * manager's ready flags, and it also clears both team ids when the manager is in Match status. The
 * mode handlers play the OK sound and report the chosen subscene type through onClickModeSelect,
 * while the statistics button only forwards to onClickStatistics, with no sound.
 */
using UnityEngine;

public class QuickMatchModeSelectUI : UIBase {
    [SerializeField]
    Unit.UnitStringUI stringUIs;

    [SerializeField]
    QuickMatchModeButtonUI[] modeButtonUI;

    public System.Action<QuickMatchSubScene.Type> onClickModeSelect;
    public System.Action onClickStatistics;

    QuickMatchManager quickMatchMgr {
        get { return Singleton<QuickMatchManager>.Inst; }
    }
    Match.DataManager matchDataMgr {
        get { return quickMatchMgr.matchDataMgr; }
    }
    int accountSkinID {
        get { return Singleton<UserInfo>.Inst.accountSkinTID; }
    }

    public override void Init() {
        base.Init();
        Unit.UnitStringUI.Set(stringUIs, 0, 920081);
        Unit.UnitStringUI.Set(stringUIs, 1, 920082);
        Unit.UnitStringUI.Set(stringUIs, 2, 920083);
        Unit.UnitStringUI.Set(stringUIs, 3, 920084);
        Unit.UnitStringUI.Set(stringUIs, 4, 920085);
        Unit.UnitStringUI.Set(stringUIs, 5, 920086);
        Unit.UnitStringUI.Set(stringUIs, 6, 920087);
        Unit.UnitStringUI.Set(stringUIs, 7, 920088);
        Unit.UnitStringUI.Set(stringUIs, 8, 920089);
        Unit.UnitStringUI.Set(stringUIs, 9, 920090);
        Unit.UnitStringUI.Set(stringUIs, 10, 934004);

        // SetDate has to run after the fixed strings, because it replaces slot 8, which the line
        // above first fills with the raw text of entry 920089.
        Apply();
        SetDate();
    }

    public override void SetActive(bool value) {
        base.SetActive(value);
        
        if (value) {
            // Team ids are reset only in Match status, but the ready flags below are reset on
            // every activation.
            if (quickMatchMgr.status == QuickMatchManager.Status.Match) {
                quickMatchMgr.OpponentTeamTID = 0;
                quickMatchMgr.MyTeamTID = 0;
            }

            quickMatchMgr.isOpponentReady = false;
            quickMatchMgr.isMyReady = false;
        }
    }

    public void Apply() {
        int colorTID = Manage.Utility.GetTeamColorTID(0);
        UserSkinListData skinDataArrays = UserSkinListTBL.GetData(accountSkinID);

        for (int i = 0; i < modeButtonUI.Length; i++) {
            // Each button gets its array position as the menu index, so only the first three
            // buttons receive a lobby image. Team id 0 leads every button to the fallback color
            // unless group 0 has its own color.
            modeButtonUI[i].Apply(Singleton<UserInfo>.Inst.accountSkinTID, i,0);
        }
    }

    public void SetDate() {
        System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("ko-KR");
        // The text of entry 920089 serves as the date format, applied with the Korean culture, so
        // month and day names follow that culture.
        string dateString = quickMatchMgr.rosterUpdateTime.ToString(string.Format(Manage.Utility.GetString(920089)), ci);
        Unit.UnitStringUI.Set(stringUIs, 8, dateString);
    }

    public void OnClick_VS_AI() {
        // The sound plays even when no handler is attached to onClickModeSelect.
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0, 0);
        if (null != onClickModeSelect) {
            onClickModeSelect(QuickMatchSubScene.Type.Match_vsAI);
        }
    }

    public void OnClick_VS_Random() {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0, 0);
        if (null != onClickModeSelect) {
            onClickModeSelect(QuickMatchSubScene.Type.Match_vsUser);
        }
    }

    public void OnClick_VS_Friend() {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0, 0);
        if (null != onClickModeSelect) {
            onClickModeSelect(QuickMatchSubScene.Type.Match_vsFriend);
        }
    }

    /// <summary>
    /// Unlike the mode buttons, this handler plays no sound before forwarding.
    /// </summary>
    public void OnClickStatistic() {
        if (null != onClickStatistics) {
            onClickStatistics();
        }
    }
}
