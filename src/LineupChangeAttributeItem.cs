/*
 * Shows one slot that is either a player's attribute or a personality entry, switching between an
 * empty group and a filled group. Apply sets the empty-state text for the chosen kind, then looks
 * up TID in the matching table. Only a successful lookup reveals the filled group with its name
 * and description. Attribute entries also pick a color from their condition fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineupChangeAttributeItem : UIBase {
    [SerializeField]
    private GameObject goEmptyGroup = null;
    [SerializeField]
    private GameObject goEqiupGroup = null;
    [SerializeField]
    private Text text_Empty = null;
    [SerializeField]
    private Text text_Name = null;
    [SerializeField]
    private Text text_Desc = null;
    [SerializeField]
    private Image image_Icon = null;

    [SerializeField]
    private ColorSetter colorSetter;

    /// <summary>
    /// UI 초기화.
    /// </summary>
    public void Apply(int TID, bool bAttribute = true) {
        // Starts from the empty state, so a non-positive TID or a missing table row leaves it
        // showing. Text from an earlier call stays in the hidden filled group.
        ApplyState(true);
        ApplyEmpty(bAttribute);
        if (TID <= 0) {
            return;
        }
        bool bResult = false;
        if (true == bAttribute) {
            // 비어있지 않다.
            bResult = ApplyAttribute(TID);
        } else {
            // 비어있지 않다.
            bResult = ApplyCharacteric(TID);
        }
        // A successful lookup shows the filled group; a failed one keeps the empty group.
        ApplyState(!bResult);
    }

    /// <summary>
    /// 상태 처리.
    /// </summary>
    private void ApplyState(bool bEmpty) {
        UIUtil.SetActive(goEmptyGroup, bEmpty);
        UIUtil.SetActive(goEqiupGroup, !bEmpty);
    }

    /// <summary>
    /// 어트리뷰트 비어있는 상태 텍스트.
    /// </summary>
    private void ApplyEmpty(bool bAttribute) {
        // Personality slots (bAttribute false) get 990132; attribute slots get 990133.
        UIUtil.SetText(text_Empty, !bAttribute ? 990132 : 990133);
    }
    
    /// <summary>
    /// 성격.
    /// </summary>
    private bool ApplyCharacteric(int TID) {
        // Personality entries set no color, so colorSetter keeps whatever state an earlier
        // attribute call gave it.
        PlayerDefineTendencyData playerDefineTendencyData = PlayerDefineTendencyTBL.GetData(TID);

        // TID에 대한 PlayerDefineTendencyData 데이터가 없는 가능성이 생김.
        if (null == playerDefineTendencyData) {
            return false;
        }

        UIUtil.SetText(text_Name, playerDefineTendencyData.name);
        UIUtil.SetText(text_Desc, playerDefineTendencyData.descTID);
        return true;
    }

    /// <summary>
    /// 어트리뷰트.
    /// </summary>
    private bool ApplyAttribute(int TID) {
        MyClubPlayerSkillListData playerSkillListData = MyClubPlayerSkillListTBL.GetData(TID);

        // TID에 대한 MyClubPlayerSkillListData 데이터가 없는 가능성이 생김.
        if (null == playerSkillListData) {
            return false;
        }

        UIUtil.SetText(text_Name, playerSkillListData.nameTID);
        UIUtil.SetText(text_Desc, playerSkillListData.descTID);

        if (null != colorSetter) {
            colorSetter.SetColor(GetColorState(playerSkillListData.condition, playerSkillListData.conditionValue));
        }

        return true;
    }

    /// <summary>
    /// Condition 2 with value 0 gives Custom0. Condition 3 maps the listed values to Custom1 or
    /// Custom0. Everything else falls to Custom2, including condition 2 with a nonzero value and
    /// condition 3 with an unlisted value.
    /// </summary>
    private ColorSetter.State GetColorState(int condition, int conditionValue) {
        if (2 == condition) {
            if (0 == conditionValue) {
                return ColorSetter.State.Custom0;
            }
        }

        if (3 == condition) {
            switch (conditionValue) {
            // The labels are integer values taken from two enums. Each one must be distinct, or
            // the switch would not compile.
            case (int)Card.DayOrNight.Day:
            case (int)Card.ActivityByTeam.Away:
            case (int)Card.ActivityByTeam.Home:
            case (int)Card.ActivityByTeam.Left:
            case (int)Card.ActivityByTeam.Right:
            case (int)Card.ActivityByTeam.Low:
            case (int)Card.ActivityByTeam.High:
            case (int)Card.ActivityByTeam.RunnerOn:
            case (int)Card.ActivityByTeam.Empty_Base:
            case (int)Card.ActivityByTeam.Start:
            return ColorSetter.State.Custom1;
            case (int)Card.ActivityByTeam.Night:
            case (int)Card.ActivityByTeam.BackToBack:
            case (int)Card.ActivityByTeam.BackToBack_Losing:
            case (int)Card.ActivityByTeam.Relief_Team:
            return ColorSetter.State.Custom0;
            }
        }

        return ColorSetter.State.Custom2;
    }
}
