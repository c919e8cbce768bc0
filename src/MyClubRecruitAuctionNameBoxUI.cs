/*
 * Provides a popup for entering a name for an auction search. Open activates it through MainUI,
 * then runs Init and Apply on every opening and finally stores the Ok callback. The name field
 * holds the pending value: it starts from the search info and is replaced on each submit. Ok
 * passes that value on, then Closed clears it and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyClubRecruitAuctionNameBoxUI : UIBase
{
    [SerializeField] Unit.UnitStringUI stringUIs = null;
    [SerializeField] PopupFrameUI uiFrame = null;
    [SerializeField] InputField inputField = null;
    [SerializeField] Text text_Name = null;

    public System.Action<string> onClickOk;
    string name;

    public static MyClubRecruitAuctionNameBoxUI Open(MyClub.AuctionSearchInfo info, System.Action<string> onClickOk)
    {
        MyClubRecruitAuctionNameBoxUI ui = MainUI.ActiveUI<MyClubRecruitAuctionNameBoxUI>(UI.MyClubRecruitAuctionNameBoxUI,
            new UIResc("MyClub", "MyClubRecruit/Auction", "MyClubRecruitAuctionNameBoxUI"), 920);
        if (null != ui)
        {
            // Init runs on every Open, so labels and the frame title are set again each time.
            ui.Init();
            ui.Apply(info);
            ui.onClickOk = onClickOk;
        }
        return ui;
    }

    public static void Close()
    {
        MyClubRecruitAuctionNameBoxUI ui = MainUI.GetUI<MyClubRecruitAuctionNameBoxUI>(UI.MyClubRecruitAuctionNameBoxUI);
        if (null != ui)
        {
            // Does nothing when the popup is not loaded.
            ui.Closed();
        }
    }

    #region implement UIBase
    public override void Init()
    {
        base.Init();
        SetStaticUIs();
        SetFrame();
    }
    public override void Clear()
    {
        base.Clear();
    }
    public override bool Shuts()
    {
        // Shuts hides the popup itself and returns false.
        Closed();
        return false;
    }
    #endregion


    void SetStaticUIs()
    {
        Unit.UnitStringUI.Set(stringUIs, 0, 930373); //닉네임 저장
        Unit.UnitStringUI.Set(stringUIs, 1, 930374); //닉네임
        Unit.UnitStringUI.Set(stringUIs, 2, 930375); //이름으로 함께 찾을 수 있습니다.
        Unit.UnitStringUI.Set(stringUIs, 3, 930369); //닫기
        Unit.UnitStringUI.Set(stringUIs, 4, 930370); //확인
        Unit.UnitStringUI.Set(stringUIs, 5, 930376); //10할의 한글 또는 영문
    }

    void SetFrame()
    {
        if (null != uiFrame)
        {
            uiFrame.Init();
            uiFrame.SetTitle(930373); //닉네임 저장
        }
    }

    public void Apply(MyClub.AuctionSearchInfo info)
    {
        // The current name is shown, while the input field is cleared; the cast selects the string
        // overload.
        name = info.name;
        UIUtil.SetText(text_Name, name);
        UIUtil.SetText(inputField, (string)null);
    }

    public void OnSubmitName(string input)
    {
        // Only the shown text changes here; nothing is sent until Ok.
        name = input;
        UIUtil.SetText(text_Name, name);
    }

    public void OnClickClose()
    {
        Closed();
    }

    public void OnClickOk()
    {
        if (null != onClickOk)
        {
            // If no name was submitted, this is still the name from the search info.
            onClickOk(name);
        }
        Closed();
    }

    void Closed()
    {
        // The name is cleared so that the next Open starts from its info again.
        name = string.Empty;
        SetActive(false);
    }
}
