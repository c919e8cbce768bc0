/*
 * Runs the recruit trade screen. It binds the sub-scene view's events to its handlers, edits the
 * trade data shared through the club manager, and sends the combine, retry and recruit requests.
 * Handlers that change the trade data end with Refresh, which redraws the view and, while
 * isTrading is set, opens the result box. Enter binds the events before the first Apply and then
 * requests combine info. Exit clears the view, which also clears the trade data, before
 * deactivating it.
 */
using System;
using System.Collections.Generic;
using Lorrotix.UI;
using MyClub;
using UnityEngine;

public class MyClubRecruitTradeScene : MyClubSubScene, IScene
{
    private MyClubRecruitTradeSceneUI M_SubSceneUI;
    public MyClubRecruitTradeSceneUI subSceneUI
    {
        get
        {
            return M_SubSceneUI;
        }
        private set
        {
            M_SubSceneUI = value;
        }
    }

    /// <summary>
    /// Read through the manager on every access, so this scene and its view work on the same
    /// object.
    /// </summary>
    public RecruitTradeData tradeData
    {
        get
        {
            return myClubMgr.tradeData;
        }
    }

    public Roster roster
    {
        get
        {
            return myClubMgr.roster;
        }
    }

    public MyClubRecruitTradeScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene)
        : base(root, type, bRootScene, bBackScene)
    {
    }


    public override void Enter()
    {
        base.Enter();

        MainTopUI.Active(930041, null, null);
        MainBottomUI.InActive();

        // Events are bound before Apply, so the first draw already routes clicks here.
        subSceneUI = this.sceneUI.ActiveSubSceneUI<MyClubRecruitTradeSceneUI>(MyClubSceneUI.UIType.RecruitTrade, true);
        if ((null != subSceneUI))
        {
            subSceneUI.onSlotSelect = OnSlotSelect;
            subSceneUI.onOptionChange = OnOptionChange;
            subSceneUI.onExecTrade = OnTrade;
            subSceneUI.onResetSlot = OnReset;
            subSceneUI.onAutoSelect = OnAutoRegist;
            subSceneUI.onClickTab = OnClickTab;
            Apply();
        }

        // Sent on every entry, after the view has been drawn from the current trade data.
        sceneProtocol.OnSend_R_MYCLUB_COMBINATE_INFO();
    }

    public override void Exit()
    {
        if (null != subSceneUI) subSceneUI.Clear();

        this.sceneUI.InactiveSubSceneUI<MyClubRecruitTradeSceneUI>(MyClubSceneUI.UIType.RecruitTrade);

        base.Exit();
    }

    /// <summary>
    /// Returns false and does nothing; leaving goes through OnBack, which loads the main menu
    /// scene.
    /// </summary>
    public override bool Back()
    {
        return false;
    }

    public bool OnBack()
    {
        AppScene.Load(SceneType.MainMenuScene, false);
        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }

    /// <summary>
    /// Draws the view from scratch; if isTrading is set, the result box opens too, so entering
    /// during a trade shows the result again.
    /// </summary>
    public void Apply()
    {
        if ((null != subSceneUI))
        {
            subSceneUI.Apply();
        }
        if (tradeData.isTrading)
        {
            OnTradeResult();
        }
    }

    public void Refresh()
    {
        if ((null != subSceneUI))
        {
            subSceneUI.Refresh();
        }
        if (tradeData.isTrading)
        {
            OnTradeResult();
        }
    }

    public override void Adjust()
    {
        if ((null != subSceneUI))
        {
            subSceneUI.Adjust();
        }
    }

    /// <summary>
    /// Confirmation text depends on whether an option is chosen, and only Ok sends the combine
    /// request with the sources and the option cast to byte. The option cost goes in the slot for
    /// its money type and -1 in the others; for example, a Cash option priced 100 passes -1, 100,
    /// -1.
    /// </summary>
    private void OnTrade()
    {
        var hasOption = (0 < tradeData.currentOption);
        if ((hasOption))
        {
            MessageBoxUI.Open(MsgType.OkCancel, (msgID) =>
            {
                if (msgID == MsgID.Ok)
                {
                    sceneProtocol.OnSend_R_MYCLUB_COMBINATE(tradeData.sources, (byte)tradeData.currentOption);
                }
            }, Manage.Utility.GetString(930743),
            (tradeData.optionMoneyType == MoneyType.Gold) ? tradeData.optionMoney : -1,
            (tradeData.optionMoneyType == MoneyType.Cash) ? tradeData.optionMoney : -1,
            (tradeData.optionMoneyType == MoneyType.Mileage) ? tradeData.optionMoney : -1, Manage.Utility.GetString(930055));
        }
        else
        {
            MessageBoxUI.Open(MsgType.OkCancel, (msgID) =>
            {
                if (msgID == MsgID.Ok)
                {
                    sceneProtocol.OnSend_R_MYCLUB_COMBINATE(tradeData.sources, (byte)tradeData.currentOption);
                }
            }, Manage.Utility.GetString(930056), Manage.Utility.GetString(930055));
        }
    }

    /// <summary>
    /// Opens the card picker limited to 3 picks with the current sources preselected; an empty
    /// inventory shows a message instead.
    /// </summary>
    private void OnSlotSelect()
    {
        if (roster.invenCount <= 0)
        {
            MessageBoxUI.Open(MsgType.Ok, 930081);
            return;
        }
        var setInfo = SmallCardListBoxUI.GetSetInfo();
        if ((null != setInfo))
        {
            setInfo.Reset();
            setInfo.titleNo = 930051;
            setInfo.okNo = 930061;
            setInfo.errorTitleNo = 930062;
            setInfo.errorMsgNo = 930052;
            setInfo.countMsgNo = 930088;
            setInfo.selectCount = 3;
            setInfo.lstPlayerBase = myClubMgr.roster.GetInvenPlayers();
            for(int i = 0; i < tradeData.sources.Count; i++)
            {
                setInfo.selectList.Add(tradeData.sources[i]);
            }
            setInfo.onOk = OnRegist;
        }
        SmallCardListBoxUI.Open(setInfo);
    }

    /// <summary>
    /// Takes the picker's result and ignores more than 3 cards. Sources are replaced in list order.
    /// Fewer than 3 cards also resets the option to 0, which refreshes once on its own, before the
    /// final Refresh.
    /// </summary>
    private void OnRegist(List<PlayerBase> lst)
    {
        if (3 < lst.Count)
        {
            return;
        }
        tradeData.sources.Clear();
        for (var i = 0; i < lst.Count; i++)
        {
            tradeData.AddCard(lst[i]);
        }
        if (lst.Count < 3)
        {
            OnOptionChange(0);
        }
        Refresh();
    }

    /// <summary>
    /// A TID with no table row, such as 0, gives price 0 and money type Max, so no price slot in
    /// OnTrade matches that type.
    /// </summary>
    private void OnOptionChange(int selectOption)
    {
        tradeData.SetTradeType(selectOption);
        var option = MyClubCombinationOptionTBL.GetData(selectOption);
        tradeData.optionMoney = (null == option) ? 0 : option.moneyValue;
        tradeData.optionMoneyType = (null == option) ? MoneyType.Max : option.moneyType;
        Refresh();
    }

    private void OnReset()
    {
        tradeData.Clear();
        Refresh();
    }

    /// <summary>
    /// Fills up to 3 sources from the inventory in ascending overall order, so the lowest-rated
    /// cards are picked first. IsIncludePlayer skips a card whose cardUID is already among the
    /// sources.
    /// </summary>
    private void OnAutoRegist()
    {
        if (roster.invenCount <= 0)
        {
            MessageBoxUI.Open(MsgType.Ok, 930081);
            return;
        }
        tradeData.sources.Clear();
        var allPlayers = roster.GetInvenPlayers();
        if ((null != allPlayers))
        {
            allPlayers.Sort(SortingByOverall);
            var i = 0;
            var sel = 0;
            for (; ((i < allPlayers.Count) && (tradeData.sources.Count < 3)); i += 1)
            {
                var data = allPlayers[i];
                var bExist = tradeData.IsIncludePlayer(data.cardUID);
                if ((!bExist))
                {
                    tradeData.AddCard(data);
                    sel += 1;
                }
            }
        }
        Refresh();
    }

    /// <summary>
    /// Ascending comparer: a lower overall sorts first and equal overalls return 0. List.Sort is
    /// not stable, so cards with equal overall have no fixed order.
    /// </summary>
    private int SortingByOverall(PlayerBase lpb, PlayerBase rpb)
    {
        if (lpb.overall < rpb.overall)
        {
            return -1;
        }
        else if (lpb.overall > rpb.overall)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Names the card as an apostrophe, a two-digit year and the name, so year 2019 gives '19
    /// followed by the name. Only Ok sends the retry request.
    /// </summary>
    private void OnRetryTrade(PlayerBase playerBase)
    {
        MessageBoxUI.Open(MsgType.OkCancel, (msgID) =>
        {
            if (msgID == MsgID.Ok)
            {
                sceneProtocol.OnSend_R_MYCLUB_COMBINATE_RETRY();
            }
        }, Manage.Utility.GetStringFormat(930060, string.Format("'{0} {1}", playerBase.year % 100, playerBase.name)), Manage.Utility.GetString(930059));
    }

    private void OnRecruit()
    {
        sceneProtocol.OnSend_R_MYCLUB_COMBINATE_RECRUIT();
    }

    /// <summary>
    /// Fills the shared result-box setup with this trade, the retry price and money type from the
    /// common define table, and the three callbacks, then opens the box.
    /// </summary>
    public void OnTradeResult()
    {
        var setInfo = TradeResultBoxUI.GetSetInfo();
        if ((null != setInfo))
        {
            setInfo.tradeData = tradeData;
            setInfo.retryPrice = MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.ReTradeValue);
            setInfo.retryMoneyType = (MoneyType)MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.ReTradeCost);
            setInfo.onRetry = OnRetryTrade;
            setInfo.onRecruit = OnRecruit;
            setInfo.onClose = OnTradeBoxClose;
        }
        TradeResultBoxUI.Open(setInfo);
    }

    /// <summary>
    /// Runs when the result box closes; it clears the trade and redraws so the screen starts empty.
    /// </summary>
    public void OnTradeBoxClose()
    {
        tradeData.Clear();
        Refresh();
    }

    /// <summary>
    /// Tab clicks switch to another club sub-scene.
    /// </summary>
    private void OnClickTab(MyClubSubScene.Type type)
    {
        this.scene.ChangeSubScene(type, false);
    }
}
