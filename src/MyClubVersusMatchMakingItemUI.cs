/*
 * Draws one grade entry in a versus matchmaking list. The grade's name and icon come from
 * MyClubVersusGradePointTBL. Its label, icon and active group change color and visibility
 * depending on whether the entry is active and whether it is the player's own grade.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

/// <summary>
/// 매칭 등급
/// </summary>
public class MyClubVersusMatchMakingItemUI : UIBase
{
    [SerializeField]
    private GameObject      go_ActiveGroup;
    [SerializeField]
    private UILabel         txt_Grade;
    [SerializeField]
    private UISprite        img_Grade;

    public int              gradeTID { get; private set; }

    public void Apply(MyClub.VersusInfo vsInfo, int grade)
    {
        // gradeTID is stored even if the table lookup below finds nothing. In that case the label
        // and icon keep their previous content.
        gradeTID = grade;

        var data = MyClubVersusGradePointTBL.GetData(gradeTID);

        if(null != data)
        {
            UIUtil.SetText(txt_Grade, data.name);
            MyClub.Utility.SetVersusGradeIcon((int)vsInfo.type, data.kind, img_Grade);
        }

        // Each Apply starts the entry inactive, and marks it as the player's grade when
        // vsInfo.gradeTID matches.
        Refresh(false, vsInfo.gradeTID == gradeTID);
    }

    public void Refresh(bool active, bool isMyGrade = false)
    {
        // The own-grade color overrides the active color for the label only. The icon and the
        // active group still follow active.
        if(isMyGrade)
            txt_Grade.SetColorOption(ColorUnit.State.Custom1);
        else
            txt_Grade.SetColorOption(active ? ColorUnit.State.Normal : ColorUnit.State.Custom);

        img_Grade.SetColorOption((active ? ColorUnit.State.Normal : ColorUnit.State.Custom));
        UIUtil.SetActive(go_ActiveGroup, active);
    }
}
