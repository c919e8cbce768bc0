/*
 * Lets the player step the first and last year of an auction search within MyClub.PlayerSearch's
 * limits. It copies the starting range from the search info and hands the final pair to onClickOk.
 * Open activates the popup, runs Init, loads the range and then stores the callback. Every way of
 * closing only hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup for the year range of an auction search. OK hands the range to the caller and closes.
/// </summary>
public class MyClubRecruitAuctionYearBoxUI : UIBase
{
    [SerializeField] PopupFrameUI uiFrame = null;
    [SerializeField] Text text_MinYear = null;
    [SerializeField] Text text_MaxYear = null;

    public System.Action<int, int> onClickOk;
    /// <summary>
    /// These are working copies; the search info passed to Apply is never changed here.
    /// </summary>
    int minYear;
    int maxYear;

    public static MyClubRecruitAuctionYearBoxUI Open(MyClub.AuctionSearchInfo info, System.Action<int, int> onClickOk)
    {
        MyClubRecruitAuctionYearBoxUI ui = MainUI.ActiveUI<MyClubRecruitAuctionYearBoxUI>(UI.MyClubRecruitAuctionYearBoxUI,
            new UIResc("MyClub", "MyClubRecruit/Auction", "MyClubRecruitAuctionYearBoxUI"), 920);
        if (null != ui)
        {
            ui.Init();
            ui.Apply(info);
            ui.onClickOk = onClickOk;
        }
        return ui;
    }

    public override void Init()
    {
        base.Init();

        if (null != uiFrame)
        {
            uiFrame.Init();
            uiFrame.SetTitle(930369);
        }
    }

    /// <summary>
    /// Closing through the shared close path hides the popup, the same as the close button.
    /// </summary>
    public override bool Shuts()
    {
        Closed();
        return false;
    }

    public void Apply(MyClub.AuctionSearchInfo info)
    {
        // The incoming range is copied without clamping, so it shows as given until a button steps
        // it.
        minYear = info.minYear;
        maxYear = info.maxYear;
        Refresh();
    }

    void Refresh()
    {
        UIUtil.SetText(text_MinYear, minYear.ToString());
        UIUtil.SetText(text_MaxYear, maxYear.ToString());
    }

    // The range never turns over: the first year stays at or below the last.
    public void OnClickMinDown() { minYear = Mathf.Max(MyClub.PlayerSearch.MinYear, minYear - 1); Refresh(); }
    /// <summary>
    /// Example: with min and max both 2010, pressing Up leaves min at 2010.
    /// </summary>
    public void OnClickMinUp() { minYear = Mathf.Min(maxYear, minYear + 1); Refresh(); }
    public void OnClickMaxDown() { maxYear = Mathf.Max(minYear, maxYear - 1); Refresh(); }
    /// <summary>
    /// The last year can't pass PlayerSearch.MaxYear, just as the first year can't go below
    /// PlayerSearch.MinYear.
    /// </summary>
    public void OnClickMaxUp() { maxYear = Mathf.Min(MyClub.PlayerSearch.MaxYear, maxYear + 1); Refresh(); }

    public void OnClickClose()
    {
        Closed();
    }

    /// <summary>
    /// The callback gets the range as stepped; the close button hides the popup without calling it.
    /// </summary>
    public void OnClickOk()
    {
        if (null != onClickOk)
            onClickOk(minYear, maxYear);
        Closed();
    }

    void Closed()
    {
        SetActive(false);
    }
}
