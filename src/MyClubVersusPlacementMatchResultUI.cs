/*
 * Shows the result popup after placement matches. Open fills it from the versus type and point
 * total; closing by button, shut request or the static Close plays the OK sound and hides it.
 * Apply sets the frame title and three fixed labels, then looks up the grade-point row for that
 * type by point value and shows its icon, grade name and the points.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyClubVersusPlacementMatchResultUI : UIBase {
    [SerializeField] PopupFrameUI uiFrame;
    [SerializeField] Unit.UnitStringUI uiString;
    [SerializeField] Image img_Grade;
    [SerializeField] Text txt_Grade;
    [SerializeField] Text txt_Point;
    
    public static MyClubVersusPlacementMatchResultUI Open( MyClub.VersusType type, int point, int rank) {

        var ui = MainUI.ActiveUI<MyClubVersusPlacementMatchResultUI>(UI.MyClubVersusPlacementMatchResultUI,
           new UIResc("MyClub", "Contents/MyClubVersus", "MyClubVersusPlacementMatchResultUI"), 920, true);

        if (null != ui) {
            ui.Apply(type, point, rank);
        }

        return ui;
    }

    public static void Close() {
        var ui = MainUI.GetUI<MyClubVersusPlacementMatchResultUI>(UI.MyClubVersusPlacementMatchResultUI);
        if (null != ui)
            ui.Closed();
    }

    public void Apply( MyClub.VersusType type, int point, int rank) {
        if (null != uiFrame) {
            uiFrame.Init();
            uiFrame.SetTitle(UNIT_STR.VS_MATCH_RESULT);
        }
        SetString();
        // When no row is found, the grade icon, name and point text are left as they were.
        MyClubVersusGradePointData data = MyClubVersusGradePointTBL.GetDataByPoint((int)type, point);
        if(data != null)
        {
            UIUtil.SetImage(img_Grade, MyClub.Utility.GetMyClubAtlas(), data.icon);
            UIUtil.SetText(txt_Grade, Manage.Utility.GetString(data.stringID));
            // The raw integer is inserted without money formatting, so 1200 shows as 1200.
            UIUtil.SetText(txt_Point, string.Format(Manage.Utility.GetString(UNIT_STR.MY_POINT_TEXT), point));
        }
    }
    
    void SetString()
    {
        Unit.UnitStringUI.Set(uiString, 0, 930370, new object[] { });
        Unit.UnitStringUI.Set(uiString, 1, 930366, new object[] { });
        Unit.UnitStringUI.Set(uiString, 2, 930367, new object[] { });
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Closes like the OK button and returns true.
    /// </summary>
    public override bool Shuts() {
        Closed();
        return true;
    }

    public void Closed() {
        AppSound.PlayUISound(UIEffectSound.Ok);
        SetActive(false);
    }
    #region Events

    public void OnClickApply() {
        Closed();
    }
    #endregion Events
}
