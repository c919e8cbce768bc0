/*
 * Shows a head coach and a table of seven records, each with an action value and a highlight
 * value, for a versus view. Apply switches between the equipped and empty coach groups, creates
 * the coach card once and then reuses it, and writes each record pair with that row's number
 * format.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserLineupViewMyClubVersusUI : UIBase
{
    [System.Serializable]
    public class CoachUI
    {
        public GameObject   goEquipGroup;
        public GameObject   goEmptyGroup;
        public GameObject   goCardRoot;
    }

    [System.Serializable]
    public class RecordUI
    {
        public Text     text_Action;
        public Text     text_Highlight;
        /// <summary>
        /// Format string passed to float.ToString for both numbers in the row; for example, "0.0"
        /// turns 3.456 into 3.5.
        /// </summary>
        public string   numberForm;
    }

    [SerializeField] private Unit.UnitStringUI          unitString;
    [SerializeField] private CoachUI                    coachUI;
    [SerializeField] private RecordUI[]                 recordsUI;
    /// <summary>
    /// Created for the first non-empty coach and kept for later calls.
    /// </summary>
    private CoachCard                                   uiCard;

    // Override methods.
    public override void Init()
    {
        base.Init();

        Unit.UnitStringUI.Set(unitString, 0, 930070);   // 설정
        Unit.UnitStringUI.Set(unitString, 1, 930123);   // 설정 해제
        Unit.UnitStringUI.Set(unitString, 2, 930071);   // 감독 기록
        Unit.UnitStringUI.Set(unitString, 3, 930072);   // 지휘력
        Unit.UnitStringUI.Set(unitString, 4, 930073);   // 전술력
        Unit.UnitStringUI.Set(unitString, 5, 930074);   // 흐름 생성
        Unit.UnitStringUI.Set(unitString, 6, 930075);   // 화력 강화
        Unit.UnitStringUI.Set(unitString, 7, 930076);   // 방벽 구축
        Unit.UnitStringUI.Set(unitString, 8, 930077);   // 컨트롤 강화
        Unit.UnitStringUI.Set(unitString, 9, 930078);   // 세트 피스
        Unit.UnitStringUI.Set(unitString, 10, 930079);  // 심박수 강화
        Unit.UnitStringUI.Set(unitString, 11, 930080);  // 열정 강화
    }

    // Methods.
    public static UserLineupViewMyClubVersusUI Active(UIManager uiMgr, int index)
    {
        if (null != uiMgr) {
            return uiMgr.Active<UserLineupViewMyClubVersusUI>(index, new UIResc("Lineup", "UserLineup", "UserLineupViewMyClubVersusUI"), null);
        }
        return default(UserLineupViewMyClubVersusUI);
    }

    /// <summary>
    /// Both arrays are passed by ref but are only read.
    /// </summary>
    public void Apply(int headCoachTID, ref float[] actionRecs, ref float[] highlightRecs)
    {
        ApplyHeadCoach(headCoachTID);
        ApplyRecord(ref actionRecs, ref highlightRecs);
    }

    private void ApplyHeadCoach(int headCoachTID)
    {
        // Any TID of 0 or below counts as no coach.
        bool isEmpty = (headCoachTID <= 0);
        UIUtil.SetActive(coachUI.goEquipGroup, !isEmpty);
        UIUtil.SetActive(coachUI.goEmptyGroup,  isEmpty);

        if (!isEmpty) {
            // The card is created only once; later calls switch it with SetCoach, so the first TID
            // only decides which card is created.
            if (null == uiCard) {
                uiCard = MyClub.Utility.CreateCoachCard(headCoachTID, coachUI.goCardRoot);
            }
            if (null != uiCard) {
                uiCard.SetCoach(headCoachTID);
            }
        }
    }

    private void ApplyRecord(ref float[] actionRecs, ref float[] highlightRecs)
    {
        // Exactly seven rows are read, so recordsUI and both arrays need at least seven entries; a
        // null row is skipped.
        for (int i = 0; i < 7; i++) {
            if(null == recordsUI[i]) {
                continue;
            }
            UIUtil.SetText(recordsUI[i].text_Action,       actionRecs[i].ToString(recordsUI[i].numberForm));
            UIUtil.SetText(recordsUI[i].text_Highlight,    highlightRecs[i].ToString(recordsUI[i].numberForm));
        }
    }
}
