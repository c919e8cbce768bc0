/*
 * Renders one team skill slot: its background, icon, name and level text, the colours for its
 * locked, active or maxed state, whether its open button is enabled, and a panel listing the
 * players its stats apply to. Apply stores the slot info and then runs the Set helpers, which all
 * read that stored info and the point balance. Clicking the slot asks for confirmation and, on Ok,
 * raises onClickActive for a locked skill, or raises onClickLevelUp for an active one that can
 * level up.
 */
using System;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class TeamManageSkillSlotUI : UIBase {

    /// <summary>
    /// One row of the description panel: a target's name and, for a target with a non-negative TID,
    /// the stat line built from format string 930149.
    /// </summary>
    [System.Serializable]
    public class SkillStatDescUI {

        public Text text_Player;
        public Text text_Stat;

        /// <summary>
        /// With two targets, idx 2 hides the row. A negative targetTID shows only the name and
        /// hides the stat text.
        /// </summary>
        public void Apply(int idx, MyClubTeamSkillData data) {
            if (data.targets.Length <= idx) {
                SetActive(false);
                return;
            }
            if (data.targets[idx].targetTID < 0) {
                UIUtil.SetText(text_Player, Manage.Utility.GetString(data.targets[idx].nameID));
                UIUtil.SetActive(text_Stat, false);
                return;
            }
            SetActive(true);
            UIUtil.SetActive(text_Stat, true);
            UIUtil.SetText(text_Player, Manage.Utility.GetString(data.targets[idx].nameID));
            UIUtil.SetText(text_Stat, Manage.Utility.GetStringFormat(930149, Manage.Utility.GetString(data.statStringID), Manage.Utility.GetString(data.statEff)));
        }

        public void SetActive(bool isActive) {
            UIUtil.SetActive(text_Player, isActive);
            UIUtil.SetActive(text_Stat, isActive);
        }
    }

    [System.Serializable]
    public class SkillDescUI {

        public Text text_Name;

        public SkillStatDescUI[] uiStatDesc;

        public GameObject go_This;


        /// <summary>
        /// A null skill hides the whole panel. Otherwise the heading is the level text joined to
        /// the stat name, and each row is shown and filled only when it has a target at its index
        /// whose TID is not negative.
        /// </summary>
        public void Apply(MyClubTeamSkillData data) {
            if (data == null) {
                SetActive(false);
                return;
            }

            UIUtil.SetText(text_Name, string.Format("{0} {1}", Manage.Utility.GetStringFormat(930130, data.level), Manage.Utility.GetString(data.statStringID)));
            for (int idx = 0; idx < uiStatDesc.Length; idx++) {
                if (data.targets.Length <= idx) {
                    uiStatDesc[idx].SetActive(false);
                    continue;
                }
                if (data.targets[idx].targetTID < 0) {
                    uiStatDesc[idx].SetActive(false);
                    continue;
                }
                uiStatDesc[idx].SetActive(true);
                uiStatDesc[idx].Apply(idx, data);
            }
        }

        public void SetActive(bool isActive) {
            UIUtil.SetActive(go_This, isActive);
        }
    }

    [SerializeField]
    private ColorSetter colorSetter;

    [SerializeField]
    private Image image_Bg;

    [SerializeField]
    private Image image_Icon;

    [SerializeField]
    private Text text_Name;

    [SerializeField]
    private Text text_Level;

    [SerializeField]
    private GameObject go_LevelUp;

    [SerializeField]
    private Button button_Active;

    [SerializeField]
    private SkillDescUI uiDesc; 

    private MyClub.TeamSkillInfo data;

    /// <summary>
    /// Read from the user's MyClubTeamSP balance on every access, so each check sees the current
    /// amount.
    /// </summary>
    private long point { get { return Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTeamSP); } }

    public Action<MyClub.TeamSkillInfo> onClickActive;
    public Action<MyClub.TeamSkillInfo> onClickLevelUp;

    /// <summary>
    /// A null or invalid slot hides this UI and returns before storing it, so this.data keeps the
    /// last valid slot. The data must be stored first because every Set helper below reads
    /// this.data.
    /// </summary>
    public void Apply(MyClub.TeamSkillInfo data) {
        if (data == null) {
            SetActive(false);
            return;
        }
        if (!data.isVaild) {
            SetActive(false);
            return;
        }

        this.data = data;

        OnReleaseIcon();

        SetActive(true);
        SetColor();
        SetResc();
        SetText();
        SetActiveLevelUp();
        SetEnableActive();
        SetDesc();
    }

    /// <summary>
    /// Normal or Disabled is applied first, based on whether the skill is active. Custom0 then
    /// overrides either one when the balance is enough to open the skill.
    /// </summary>
    private void SetColor() {
        if (null != colorSetter) {
            colorSetter.SetColorGraphics(data.isActive ? ColorSetter.State.Normal : ColorSetter.State.Disabled);
            if (data.IsAbleOpen(point)) {
                colorSetter.SetColorGraphics(ColorSetter.State.Custom0);
            }
        }
    }

    private void SetResc() {
        // Inactive skills use the first background sprite and active skills use the second.
        UIUtil.SetImage(image_Bg, MyClub.Utility.GetMyClubAtlas(), !data.isActive ? "MC_A_BG_001" : "MC_A_BG_002", true);
        UIUtil.SetImage(image_Icon, MyClub.Utility.GetMyClubAtlas(), !data.isVaild ? "-" : data.skillInfo.rescIcon, true);
    }

    /// <summary>
    /// Three states. Locked shows no level and only the attribute name. Max shows text 930708 with
    /// Custom1 colours. Any other active level shows the level through format 930130 with Custom0
    /// colours. Both active states add the stat effect to the name.
    /// </summary>
    private void SetText() {
        if (!data.isActive) {
            UIUtil.SetText(text_Level, string.Empty);
            UIUtil.SetText(text_Name, !data.isVaild ? "-" : Manage.Utility.GetString(data.skillInfo.attributeStringID));
            if (null != text_Level) {
                ColorSetterUtil.SetColorSetter_Graphics(text_Level, ColorSetter.State.Custom0);
            }
            if (null != image_Icon) {
                ColorSetterUtil.SetColorSetter_Graphics(image_Icon, ColorSetter.State.Custom0);
            }
        }
        else if (data.isMax) {
            UIUtil.SetText(text_Level, 930708);
            UIUtil.SetText(text_Name, !data.isVaild ? "-" : string.Format("{0} + {1}", Manage.Utility.GetString(data.skillInfo.attributeStringID), data.skillInfo.statEff));
            if (null != text_Level) {
                ColorSetterUtil.SetColorSetter_Graphics(text_Level, ColorSetter.State.Custom1);
            }
            if (null != image_Icon) {
                ColorSetterUtil.SetColorSetter_Graphics(image_Icon, ColorSetter.State.Custom1);
            }
        }
        else {
            UIUtil.SetText(text_Level, !data.isVaild ? "-" : Manage.Utility.GetStringFormat(930130, data.skillInfo.level));
            UIUtil.SetText(text_Name, !data.isVaild ? "-" : string.Format("{0} + {1}", Manage.Utility.GetString(data.skillInfo.attributeStringID), data.skillInfo.statEff));
            if (null != text_Level) {
                ColorSetterUtil.SetColorSetter_Graphics(text_Level, ColorSetter.State.Custom0);
            }
            if (null != image_Icon) {
                ColorSetterUtil.SetColorSetter_Graphics(image_Icon, ColorSetter.State.Custom0);
            }
        }
    }

    private void SetActiveLevelUp() {
        // The level-up marker is hidden on every Apply, whatever the slot's state.
        UIUtil.SetActive(go_LevelUp, false);
    }

    private void SetEnableActive() {
        // The button state follows the same open check that SetColor uses.
        UIUtil.SetButtonEnabled(button_Active, data.IsAbleOpen(point));
    }

    private void SetDesc() {
        if (uiDesc != null) {
            uiDesc.Apply(data.skillInfo);
        }
    }

    public void OnPressIcon() {
    }

    public void OnReleaseIcon() {
    }

    /// <summary>
    /// An active skill that fails the level-up check does nothing. Both callbacks read the data
    /// field when Ok is pressed, so if Apply runs while a box is open, the callback gets the newer
    /// slot.
    /// </summary>
    public void OnClickSlot() {
        if (!data.isActive) {
            // The prompt shows the needed points, the stat name and the current balance.
            string msg = Manage.Utility.GetStringFormat(930136, data.skillInfo.needPoint.ToString(), Manage.Utility.GetString(data.skillInfo.statStringID), Manage.Utility.GetMoneyText(point));
            MessageBoxUI.Open(MsgType.OkCancel, (MsgID msgID) => {
                if (msgID == MsgID.Ok) {
                    if (null != onClickActive) {
                        onClickActive(data);
                    }
                }
            }, msg, Manage.Utility.GetString(930135));
        }
        else if(data.IsAbleLevelUp(point)){
            // Looks up the table row for the same attribute one level up. If there is none, text
            // 930152 is shown instead of the level-up box.
            MyClubTeamSkillData nextData = MyClubTeamSkillTBL.GetData(data.skillInfo.attribute, data.skillInfo.level + 1);
            if (nextData == null) {
                MessageBoxUI.Open(MsgType.Ok, 930152);
            }
            else {
                TeamManageOptionSkillLevelUpBoxUI.Open(point, data.skillInfo, nextData, (MsgID msgID) => {
                    if (msgID == MsgID.Ok) {
                        if (null != onClickLevelUp) {
                            onClickLevelUp(data);
                        }
                    }
                });
            }
        }
    }
}
