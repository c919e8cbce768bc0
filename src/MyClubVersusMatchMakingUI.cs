/*
 * Shows the matchmaking wait popup for a versus match. Open activates the shared instance, fills
 * it through Apply and only then stores the cancel callback; the static Close hides the popup when
 * it exists. Apply sets the fixed labels, hands each grade item a search-section ID from the
 * grade-point row for the current rank, and highlights the item matching the player's grade.
 * Cancelling, by button or by shut request, plays the cancel sound, runs the callback and hides
 * the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using MyClub;

public class MyClubVersusMatchMakingUI : UIBase {
    [SerializeField] Text txt_MyGrade;
    [SerializeField] Unit.UnitStringUI uiString;
    [SerializeField] MyClubVersusMatchMakingItemUI[] items;

    public System.Action onClickCancel;

    public static MyClubVersusMatchMakingUI Open(System.Action onClickCancel, VersusInfo vsInfo) {
        var ui = MainUI.ActiveUI<MyClubVersusMatchMakingUI>(UI.MyClubVersusMatchMakingUI,
               new UIResc("MyClub", "Contents/MyClubVersus", "MyClubVersusMatchMakingUI"), 920, true);

        if (null != ui) {
            ui.Apply(vsInfo);
            ui.onClickCancel = onClickCancel;
        }

        return ui;
    }

    public static void Close() {
        var ui = MainUI.GetUI<MyClubVersusMatchMakingUI>(UI.MyClubVersusMatchMakingUI);
        if (null != ui)
            ui.Closed();
    }

    /// <summary>
    /// Handles a shut request exactly like the cancel button and returns false.
    /// </summary>
    public override bool Shuts() {
        OnClickCancel();
        return false;
    }

    public void Apply(VersusInfo vsInfo) {
        SetString();
        InitItems(vsInfo);
        Refresh(vsInfo, vsInfo.gradeTID);
        UIUtil.SetText(txt_MyGrade, Manage.Utility.GetStringFormat(930364, MyClub.Utility.GetVersusGradeName(vsInfo)));
        SetActive(true);
    }

    void SetString() {
        Unit.UnitStringUI.Set(uiString, 0, UNIT_STR.VS_MATHMAKING, new object[]{});
        Unit.UnitStringUI.Set(uiString, 1, UNIT_STR.CANCEL, new object[]{});
        Unit.UnitStringUI.Set(uiString, 2, 930365, new object[]{});
    }

    public void Closed() {
        SetActive(false);
    }

    public void OnClickCancel() {
        AppSound.PlayUISound(UIEffectSound.Cancel);

        if (null != onClickCancel)
            onClickCancel();

        Closed();
    }

    void InitItems(VersusInfo vsInfo)
    {
        if (vsInfo == null)
            return;

        MyClubVersusGradePointData gradePointData = MyClubVersusGradePointTBL.GetData((int)vsInfo.type, vsInfo.curRank.grade);

        // Items get the IDs in ascending order, items[0] the smallest; the row needs at least
        // items.Length section IDs, since sortedTarget is read by item index.
        int[] sortedTarget = SortByGrade(gradePointData.searchSectionTID);
        for (int i = 0; i < items.Length; i++)
        {
            if (null != items[i])
            {
                items[i].Apply(vsInfo, sortedTarget[i]);
            }
        }
    }

    public void Refresh(VersusInfo vsInfo, int gradeTID)
    {        
        for (int i = 0; i < items.Length; i++)
        {
            // The branch runs only on a matching ID, so the second argument is always true; items
            // with other IDs are left as they are.
            if (null != items[i] && gradeTID == items[i].gradeTID)
            {
                items[i].Refresh(true, gradeTID == items[i].gradeTID);
            }
        }
    }
    
    /// <summary>
    /// Puts each value at the count of values smaller than it, giving an ascending copy: [30, 10,
    /// 20] yields [10, 20, 30]. Equal values share one slot, so [10, 10, 20] yields [10, 0, 20].
    /// </summary>
    int[] SortByGrade(int[] target)
    {
        int[] sortTarget = new int[target.Length];

        for (int i = 0; i < target.Length; i++)
        {
            int sortNo = 0;
            for (int j = 0; j < target.Length; j++)
            {
                if (target[i] == target[j])
                    continue;

                if (target[i] > target[j])
                    sortNo++;
            }

            sortTarget[sortNo] = target[i];
        }

        return sortTarget;
    }
}
