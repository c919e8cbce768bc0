/*
 * Drives one side's team panel in a quick match: the chosen team's card, its starting pitcher, and
 * an embedded team picker created on demand under the away or home root. The owner calls Init to
 * hook the inner TeamUI and PitcherUI buttons, then calls Apply with a team ID, side and starter.
 * Apply stores these before building the picker, because the picker's parent, the visible root and
 * the selected marker all depend on fieldType. Picks and button presses come back through the
 * private callbacks and are forwarded to the public actions. Clear resets the fields and the
 * picker and marks the picker for re-Init on the next Apply.
 */
using UnityEngine;
using Lorrotix.UI;
using Manage.Emblem;
using Unit;

public class QuickMatchCommonTeamUI : UIBase
{
    #region serialize fields
    [SerializeField]
    private GameObject go_MyTeam;
    [SerializeField]
    private GameObject go_Empty;
    [SerializeField]
    private GameObject go_Seleted;
    [SerializeField]
    private TeamUI uiTeam;
    [SerializeField]
    private PitcherUI uiPitcher;
    [SerializeField]
    private GameObject go_TeamList;
    [SerializeField]
    private GameObject go_RootTeamList_Away;
    [SerializeField]
    private GameObject go_RootTeamList_Home;
    [SerializeField]
    private GameObject go_Selected_Away;
    [SerializeField]
    private GameObject go_Selected_Home;
    [SerializeField]
    private UnitTeamUI uiTeamColor;
    #endregion

    #region private fields
    /// <summary>
    /// 0 means no team. Apply and OnSelectedTeam treat any value below 1 as no selection.
    /// </summary>
    private int selTeamTID = 0;
    private bool isMyTeam = false;

    /// <summary>
    /// Set once the picker has been initialised and its callbacks hooked. Clear resets it, so the
    /// existing picker is initialised again rather than created again.
    /// </summary>
    private bool isLoadedTeamList = false;
    /// <summary>
    /// Clear sets this to FieldType.Max, which isHome reads as the away side, so a cleared panel
    /// acts as away until Apply sets a side.
    /// </summary>
    private FieldType fieldType;
    private QuickMatchTeamListUI uiTeamList;
    #endregion

    #region public events
    /// <summary>
    /// Raised with the new team ID only when the picker reports a different team with an ID of at
    /// least 1.
    /// </summary>
    public System.Action<int> onSelectedTeam;
    public System.Action<int, bool> onClickLineup;
    public System.Action onClickChangePitcher;
    #endregion

    #region private properties
    private bool isHome
    {
        get { return FieldType.Home == fieldType; }
    }
    #endregion

    #region override
    public override void Init()
    {
        base.Init();

        if (this.uiTeam != null)
        {
            // TeamUI reports its own stored team ID and my-team flag, and OnClickLineup passes
            // them on unchanged.
            this.uiTeam.onClickLineup = OnClickLineup;
            this.uiTeam.Init();
        }

        if (this.uiPitcher != null)
        {
            this.uiPitcher.onClickChangePitcher = OnClickChangePitcher;
            this.uiPitcher.Init();
        }
    }

    public override void Clear()
    {
        this.fieldType = FieldType.Max;
        this.selTeamTID = 0;
        this.isMyTeam = false;
        this.isLoadedTeamList = false;

        if (null != this.uiTeamList)
        {
            uiTeamList.Clear();
        }

        base.Clear();
    }
    #endregion

    #region actions
    /// <summary>
    /// Returns false when selTeamTID is below 1: the my-team marker and picker are still updated,
    /// but the empty view is shown and the team and pitcher sections keep their old content.
    /// Example: Apply(0, ...) shows go_Empty and returns false; Apply(5, ...) shows go_Seleted,
    /// fills both sections and returns true.
    /// </summary>
    public bool Apply(int selTeamTID, int emblemTID, string name, bool isMyTeam, FieldType type, PlayerBase starterPb)
    {
        // These fields must be set before SetTeamList, which reads selTeamTID and isHome.
        this.selTeamTID = selTeamTID;
        this.isMyTeam = isMyTeam;
        this.fieldType = type;

        SetMyTeam(type);
        SetTeamList(isMyTeam, type);

        if (selTeamTID < 1)
        {
            SetActiveSelected(false);
            return false;
        }

        SetActiveSelected(true);
        SetTeam(selTeamTID, emblemTID, name, isMyTeam, type);
        SetPitcher(selTeamTID, type, starterPb);

        return true;
    }

    private void SetMyTeam(FieldType type)
    {
        // Reads the isMyTeam field that Apply has just set.
        UIUtil.SetActive(go_MyTeam, isMyTeam);
    }

    private void SetActiveSelected(bool isSelected)
    {
        UIUtil.SetActive(go_Empty, !isSelected);
        UIUtil.SetActive(go_Seleted, isSelected);
    }

    private void SetTeam(int selTeamTID, int emblemTID, string name, bool isMyTeam, FieldType type)
    {
        if (uiTeam != null)
        {
            uiTeam.Apply(selTeamTID, emblemTID, name, isMyTeam, type);
        }
    }

    private void SetPitcher(int teamTID, FieldType type, PlayerBase starterPb)
    {
        if (this.uiPitcher != null)
        {
            this.uiPitcher.Apply(teamTID, type, starterPb);
        }
    }

    /// <summary>
    /// The picker is created only the first time, under the root for the current side (away unless
    /// fieldType is Home); later calls here do not move it. Init and the callbacks run whenever
    /// isLoadedTeamList is false, so after Clear the same picker is set up again.
    /// </summary>
    private void InitTeamList(bool isEnable, FieldType type)
    {
        if (null == this.uiTeamList)
        {
            this.uiTeamList = UIBase.MakeUI<QuickMatchTeamListUI>(isHome == false ? this.go_RootTeamList_Away : this.go_RootTeamList_Home, new UIResc(12025));
            if (null != this.uiTeamList)
            {
                // Puts the picker at the origin of its root.
                this.uiTeamList.rectTransform.localPosition = Vector3.zero;
            }
            SetActiveHome(isEnable);
        }

        if (null != this.uiTeamList && isLoadedTeamList == false)
        {
            this.uiTeamList.Init();
            this.uiTeamList.onSelectTeam = OnSelectedTeam;
            this.uiTeamList.onChangeTeam = OnChangeTeam;

            this.isLoadedTeamList = true;
        }
    }

    /// <summary>
    /// SetActiveHome runs again after InitTeamList because InitTeamList sets root visibility only
    /// on the call that creates the picker.
    /// </summary>
    private void SetTeamList(bool isEnable, FieldType type)
    {
        InitTeamList(isEnable, type);
        SetActiveHome(isEnable);

        if (null != uiTeamColor)
        {
            uiTeamColor.Apply(selTeamTID);
        }

        if (null != this.uiTeamList)
        {
            // Passes the current selection to the picker; selTeamTID is 0 here when no team has
            // been chosen.
            uiTeamList.Apply(selTeamTID,false);
        }

        // Only the current side's selected marker is turned on here. The other side's marker is
        // left as it is, and OnChangeTeam can turn this one off again.
        if (isHome == true)
        {
            UIUtil.SetActive(go_Selected_Home, true);
        }
        else
        {
            UIUtil.SetActive(go_Selected_Away, true);
        }
    }

    /// <summary>
    /// Shows or hides the picker root for the current side, and enables or disables the
    /// change-pitcher button to match.
    /// </summary>
    public void SetEnableTeamSelect(bool isEnable)
    {
        SetActiveHome(isEnable);

        if (null != uiPitcher)
        {
            uiPitcher.SetEnableChangePitcher(isEnable);
        }
    }
    #endregion

    #region callbacks
    private void OnSelectedTeam(TeamSelect.TeamBase data)
    {
        // Ignores a repeat of the current team and IDs below 1, so the owner is told only about
        // real changes. selTeamTID is updated before the event is raised.
        if (this.selTeamTID == data.teamTID || data.teamTID < 1) return;

        this.selTeamTID = data.teamTID;

        if (this.onSelectedTeam != null)
        {
            this.onSelectedTeam(this.selTeamTID);
        }
    }

    /// <summary>
    /// When the picker moves to a team other than the current one, the side's selected marker is
    /// hidden. selTeamTID itself is updated only through OnSelectedTeam.
    /// </summary>
    private void OnChangeTeam(TeamSelect.TeamBase data)
    {
        if (this.selTeamTID == data.teamTID)
            return;

        if (isHome == true)
        {
            UIUtil.SetActive(go_Selected_Home, false);
        }
        else
        {
            UIUtil.SetActive(go_Selected_Away, false);
        }
    }

    private void OnClickLineup(int selTeamTID, bool isMyTeam)
    {
        if (this.onClickLineup != null)
        {
            this.onClickLineup(selTeamTID, isMyTeam);
        }
    }

    private void OnClickChangePitcher()
    {
        if (this.onClickChangePitcher != null)
        {
            this.onClickChangePitcher();
        }
    }
    #endregion

    /// <summary>
    /// With isEnable true, exactly one root is visible, the one matching the side; with false, both
    /// are hidden. Example: fieldType Home shows go_RootTeamList_Home and hides
    /// go_RootTeamList_Away.
    /// </summary>
    private void SetActiveHome(bool isEnable)
    {

        if (isEnable == true)
        {
            // 한놈만 보여서 옮기는거

            UIUtil.SetActive(go_RootTeamList_Away, isHome == false);
            UIUtil.SetActive(go_RootTeamList_Home, isHome == true);
        }
        else
        {
            UIUtil.SetActive(go_RootTeamList_Away, false);
            UIUtil.SetActive(go_RootTeamList_Home, false);
        }
    }

    #region ui_class : team ui
    /// <summary>
    /// Keeps its own copy of the team ID and my-team flag from its last Apply, so the lineup button
    /// reports the team that was shown, not later picks made through the outer panel.
    /// </summary>
    [System.Serializable]
    public class TeamUI
    {
        public Unit.UnitTeamUI uiTeam;
        public UILabel label_FieldType;
        public UILabel label_Name;
        public UISprite sprite_Emblem;
        public UILabel label_Lineup;
        public UISprite sprite_FieldType;

        public UIButton button_Lineup;

        private int selTeamTID = 0;
        private bool isMyTeam = false;

        public System.Action onSelectedTeam;
        public System.Action<int, bool> onClickLineup;

        public void Init()
        {
            UIUtil.SetButtonAction(this.button_Lineup, OnClickLineup);

            // Reset until Apply supplies a team, so a click before that reports team 0.
            this.selTeamTID = 0;
            this.isMyTeam = false;
        }

        public void Apply(int selTeamTID, int emblemTID, string name, bool isMyTeam, FieldType type)
        {
            this.selTeamTID = selTeamTID;
            this.isMyTeam = isMyTeam;

            SetTeam(selTeamTID);
            SetLineupView(isMyTeam);
            SetName(name);
            SetEmblem(emblemTID);
            QuickMatch.Utility.SetFieldUIs(label_FieldType, sprite_FieldType, type);
        }

        private void SetTeam(int selTeamTID)
        {
            if (null != this.uiTeam)
            {
                this.uiTeam.Apply(selTeamTID);
            }
        }

        private void SetName(string name)
        {
            UIUtil.SetText(this.label_Name, name);
        }

        private void SetEmblem(int emblemTID)
        {
            UIUtil.SetImage(this.sprite_Emblem, Manage.Emblem.Utility.GetUserEmblem(emblemTID));
        }

        private void SetLineupView(bool isMyTeam)
        {
            // Chooses between two fixed text IDs depending on whether the team is the user's own.
            UIUtil.SetText(label_Lineup, isMyTeam == false ? 920153 : 920151);
        }

        private void OnClickLineup()
        {
            if (onClickLineup != null)
            {
                this.onClickLineup(this.selTeamTID, this.isMyTeam);
            }
        }
    }
    #endregion

    #region ui_class : pitcher ui
    /// <summary>
    /// Shows the starting pitcher's card, overall, throwing style and real record. The change
    /// button is wired in Init and enabled or disabled by SetEnableChangePitcher.
    /// </summary>
    [System.Serializable]
    public class PitcherUI
    {
        public Unit.UnitStringUI stringUIs;
        public Unit.UnitTeamUI uiTeam;
        public Unit.UnitPlayerUI uiPlayer;
        public Unit.UnitRecordUI uiRecord;
        public UILabel label_OVR;
        public UILabel label_Hand;
        public UILabel label_FieldType;
        public UISprite sprite_FieldType;
        public UIButton button_ChangePitcher;

        public System.Action onClickChangePitcher;

        public void Init()
        {
            UIUtil.SetButtonName(this.button_ChangePitcher, 920012);
            UIUtil.SetButtonAction(this.button_ChangePitcher, OnClickChangePitcher);

            Unit.UnitStringUI.Set(stringUIs, 0, 934007);
            Unit.UnitStringUI.Set(stringUIs, 1, 934008);
            Unit.UnitStringUI.Set(stringUIs, 2, 934009);
        }

        public void Apply(int teamTID, FieldType type, PlayerBase starterPb)
        {
            SetTeam(teamTID);
            SetPitcher(starterPb);
            QuickMatch.Utility.SetFieldUIs(label_FieldType, sprite_FieldType, type);
        }

        public void SetEnableChangePitcher(bool isEnable)
        {
            UIUtil.SetButtonEnabled(this.button_ChangePitcher, isEnable);
        }

        private void SetTeam(int teamTID)
        {
            if (null != uiTeam)
            {
                uiTeam.Apply(teamTID);
            }
        }

        private void SetPitcher(PlayerBase starterPb)
        {
            // A null starter leaves the previous pitcher's card, labels and record on screen,
            // while Apply still updates the team and side.
            if (starterPb == null)
            {
                return;
            }

            if (null != this.uiPlayer)
            {
                this.uiPlayer.Apply(starterPb);
            }

            SetPitcherInfo(starterPb);
            SetStat(starterPb);
        }

        private void SetPitcherInfo(PlayerBase pBase)
        {
            // GetString(934010, 0) supplies a format string, and its placeholder receives the
            // overall value as text.
            UIUtil.SetText(this.label_OVR, string.Format(StringTBL.GetString(934010, 0), pBase.overall.ToString()));

            // Each of the six listed PlayerPitcherHand values maps to its own text ID; any other
            // value leaves label_Hand unchanged.
            switch (pBase.pitcherHand)
            {
                case PlayerPitcherHand.R_Over:
                    UIUtil.SetText(this.label_Hand, 934011);
                    break;
                case PlayerPitcherHand.R_Side:
                    UIUtil.SetText(this.label_Hand, 934012);
                    break;
                case PlayerPitcherHand.R_Under:
                    UIUtil.SetText(this.label_Hand, 934013);
                    break;
                case PlayerPitcherHand.L_Over:
                    UIUtil.SetText(this.label_Hand, 934014);
                    break;
                case PlayerPitcherHand.L_Side:
                    UIUtil.SetText(this.label_Hand, 934015);
                    break;
                case PlayerPitcherHand.L_Under:
                    UIUtil.SetText(this.label_Hand, 934016);
                    break;
            }
        }

        private void SetStat(PlayerBase pBase)
        {
            if(null != uiRecord)
            {
                uiRecord.Apply(pBase.realRecord);
            }
        }

        private void OnClickChangePitcher()
        {
            if (onClickChangePitcher != null)
            {
                this.onClickChangePitcher();
            }
        }
    }
    #endregion
}
