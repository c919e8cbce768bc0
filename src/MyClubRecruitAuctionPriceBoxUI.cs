/*
 * A bid-price popup for the auction search. Open activates it, runs Init, loads the search info's
 * price and up/down direction, and stores the OK callback. The price can be typed, raised by unit
 * toggles that add fixed amounts, or cleared. isUp follows whichever up/down toggle is turned on.
 * OK passes price and isUp to the callback and hides the popup, while close only hides it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using Unit;


public class MyClubRecruitAuctionPriceBoxUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI stringUIs;

    [SerializeField] private PopupFrameUI uiFrame;

    [SerializeField] private Toggle toggle_Up;
    [SerializeField] private Toggle toggle_Down;
    [SerializeField] private Toggle[] toggle_Units;
    [SerializeField] private InputField inputField;

    private long price;
    private bool isUp;

    public Action<long, bool> onClickOk;

    /// <summary>
    /// Returns null when the UI cannot be activated, and then no callback is stored. Apply runs
    /// before onClickOk is assigned.
    /// </summary>
    public static MyClubRecruitAuctionPriceBoxUI Open(MyClub.AuctionSearchInfo info, Action<long, bool> onClickOk)
    {
        var ui = MainUI.ActiveUI<MyClubRecruitAuctionPriceBoxUI>(UI.MyClubRecruitAuctionPriceBoxUI, new UIResc("MyClub", "MyClubRecruit/Auction", "MyClubRecruitAuctionPriceBoxUI"), 920, true, false);
        if (ui != null)
        {
            ui.Init();
            ui.Apply(info);
            ui.onClickOk = onClickOk;
        }
        return ui;
    }

    public static void Close()
    {
        var ui = MainUI.GetUI<MyClubRecruitAuctionPriceBoxUI>(UI.MyClubRecruitAuctionPriceBoxUI);
        if (ui != null)
            ui.Closed();
    }

    public override void Init()
    {
        base.Init();

        Reset_Unit();
        SetStaticUIs();
        SetFrame();
        SetInput();
    }

    public override void Clear() { base.Clear(); }

    public override bool Shuts() { return false; }

    private void SetStaticUIs()
    {
        UnitStringUI.Set(stringUIs, 0, 930378);     // 입찰 금액
        UnitStringUI.Set(stringUIs, 1, 930379);     // 최소 입찰가 보다 낮은 금액일 경우 낙찰 실패
        UnitStringUI.Set(stringUIs, 2, 930380);     // 10단위
        UnitStringUI.Set(stringUIs, 3, 930381);     // 100단위
        UnitStringUI.Set(stringUIs, 4, 930382);     // 1,000단위
        UnitStringUI.Set(stringUIs, 5, 930383);     // 10,000단위
        UnitStringUI.Set(stringUIs, 6, 930384);     // 100,000단위
        UnitStringUI.Set(stringUIs, 7, 930385);     // 1,000,000단위
        UnitStringUI.Set(stringUIs, 8, 930386);     // 10,000,000단위
        UnitStringUI.Set(stringUIs, 9, 930387);     // 100,000,000단위
        UnitStringUI.Set(stringUIs, 10, 930388);    // 초기화
        UnitStringUI.Set(stringUIs, 11, 930369);    // 상승
        UnitStringUI.Set(stringUIs, 12, 930370);    // 하락
        UnitStringUI.Set(stringUIs, 13, 930620);    // 입찰 금액 단위
    }

    private void SetFrame()
    {
        if (uiFrame != null)
        {
            uiFrame.Init();
            uiFrame.SetTitle(930377);       // 입찰가 설정
        }
    }

    private void SetInput()
    {
        if (inputField != null)
        {
            // Removing all listeners before adding keeps a repeated Init from stacking duplicate
            // handlers on the field.
            inputField.onValueChanged.RemoveAllListeners();
            inputField.onValueChanged.AddListener(OnChangeInput);

            inputField.onEndEdit.RemoveAllListeners();
            inputField.onEndEdit.AddListener(OnSubmitInput);
        }
    }

    /// <summary>
    /// Turns every unit toggle off and skips null entries.
    /// </summary>
    private void Reset_Unit()
    {
        for (int i = 0; i < toggle_Units.Length; i++)
        {
            if (toggle_Units[i] != null)
                toggle_Units[i].isOn = false;
        }
    }

    public void Apply(MyClub.AuctionSearchInfo info)
    {
        price = info.price;
        isUp = info.isPriceUp;

        SetToggleUp();
        // A negative price, such as the -1 set by OnClickClear, is shown as "0" instead of being
        // formatted.
        UIUtil.SetText(inputField, price >= 0 ? Manage.Utility.GetMoneyText(price) : "0");
    }

    private void SetToggleUp()
    {
        if (toggle_Up != null)
            toggle_Up.isOn = isUp;

        if (toggle_Down != null)
            toggle_Down.isOn = !isUp;
    }

    /// <summary>
    /// Removes commas and then accepts digits only. On any other character it opens an Ok message,
    /// drops the last character, writes the text back, and leaves price unchanged. Valid text is
    /// parsed into price and redisplayed with separators; for example "12,3456" becomes 123456.
    /// Empty text sets price to 0.
    /// </summary>
    private void OnChangeInput(string input)
    {
        if (string.IsNullOrEmpty(input) == false)
        {
            input = input.Replace(",", string.Empty);

            if (CheckNumberString(input) == false)
            {
                // 입력가능한 문자열이 포함되어 있습니다.
                MessageBoxUI.Open(MsgType.Ok, 930513);
                input = input.Remove(input.Length - 1);
                UIUtil.SetText(inputField, input);
                return;
            }

            price = long.Parse(input);
            UIUtil.SetText(inputField, Manage.Utility.GetNumberString(price));
        }
        else
        {
            price = 0;
            UIUtil.SetText(inputField, input);
        }
    }

    /// <summary>
    /// Uses the same parsing and rejection steps as OnChangeInput, but runs when editing ends.
    /// </summary>
    private void OnSubmitInput(string input)
    {
        if (string.IsNullOrEmpty(input) == false)       
        {
            input = input.Replace(",", string.Empty);

            if (CheckNumberString(input) == false)
            {
                // 입력가능한 문자열이 포함되어 있습니다.
                MessageBoxUI.Open(MsgType.Ok, 930513);
                input = input.Remove(input.Length - 1);
                UIUtil.SetText(inputField, input);
                return;
            }

            price = long.Parse(input);
            UIUtil.SetText(inputField, Manage.Utility.GetNumberString(price));
        }
        else
        {
            price = 0;
            UIUtil.SetText(inputField, input);
        }
    }

    /// <summary>
    /// Accepts only the ASCII digits 0 to 9. An empty string passes because the loop never runs.
    /// </summary>
    private bool CheckNumberString(string text)
    {
        char[] chars = text.ToCharArray();
        for (int i = 0; i < chars.Length; i++)
        {
            if ('0' > chars[i] || '9' < chars[i])
                return false;
        }

        return true;
    }

    private void Closed()
    {
        SetActive(false);
    }

    /// <summary>
    /// Only the toggle being turned on changes isUp, so the other toggle's off event cannot flip it
    /// back.
    /// </summary>
    public void OnClickUp(bool isOn)
    {
        if (isOn == true)
            isUp = true;
    }

    public void OnClickDown(bool isOn)
    {
        if (isOn == true)
            isUp = false;
    }

    /// <summary>
    /// -1 marks a cleared price. The field shows "0", the next unit press starts from 0, and OK
    /// would pass -1 if pressed now.
    /// </summary>
    public void OnClickClear()
    {
        price = -1;
        Reset_Unit();
        UIUtil.SetText(inputField, price >= 0 ? Manage.Utility.GetMoneyText(price) : "0");
    }

    /// <summary>
    /// Each unit handler acts only when its toggle turns on, so turning a toggle off adds nothing.
    /// </summary>
    public void OnClickThousand(bool isOn)
    {
        if (isOn == true)
            OnClickUnit(1000);
    }

    public void OnClickTenThousand(bool isOn)
    {
        if (isOn == true)
            OnClickUnit(10000);
    }

    public void OnClickHundredThousand(bool isOn)
    {
        if (isOn == true)
            OnClickUnit(100000);
    }

    public void OnClickMillion(bool isOn)
    {
        if (isOn == true)
            OnClickUnit(1000000);
    }

    public void OnClickTenMillion(bool isOn)
    {
        if (isOn == true)
            OnClickUnit(10000000);
    }

    public void OnClickHundredMillion(bool isOn)
    {
        if (isOn == true)
            OnClickUnit(100000000);
    }

    /// <summary>
    /// Adds the unit to price and treats a negative price as 0. For example, after a clear (-1),
    /// the thousand toggle gives 1000 and the ten-thousand toggle then gives 11000. The unit
    /// toggles are re-enabled and the field shows the new total.
    /// </summary>
    private void OnClickUnit(int unit)
    {
        long nextPrice = (price < 0 ? 0 : price) + unit;
        if (nextPrice > long.MaxValue)
        {
            for (int i = 0; i < toggle_Units.Length; i++)
                UIUtil.SetToggleEnabled(toggle_Units[i], false);

            return;
        }
        else
        {
            for (int i = 0; i < toggle_Units.Length; i++)
                UIUtil.SetToggleEnabled(toggle_Units[i], true);
        }

        price = nextPrice;
        UIUtil.SetText(inputField, Manage.Utility.GetNumberString(price));
    }

    public void OnClickClose()
    {
        Closed();
    }

    /// <summary>
    /// The callback receives price and isUp before the popup hides.
    /// </summary>
    public void OnClickOk()
    {
        if (onClickOk != null)
            onClickOk(price, isUp);

        Closed();
    }
}
