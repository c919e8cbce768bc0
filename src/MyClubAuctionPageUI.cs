using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// Base of the auction list screens: pages a goods list into rows, keeps the refresh cool-down
/// and the tab bar, and passes the rows' events on.
/// </summary>
public class MyClubAuctionPageUI : UIBase
{
    public class SetInfo
    {
        public int currPage = 1;
        public int maxPage = 1;
        public List<AuctionGoods> lstCurrPage = new List<AuctionGoods>();
    }

    [SerializeField] protected MyClubAuctionGoodsUI[]   uiGoods;
    [SerializeField] protected GameObject               go_TabRoot;
    [SerializeField] protected Text                     text_Page;
    [SerializeField] protected Button                   button_Refresh;
    [SerializeField] protected Text                     text_RefreshTime;

    /// <summary>
    /// Seconds the refresh button waits after a refresh.
    /// </summary>
    protected const int RefreshTerm = 10;

    public Action<AuctionGoods>             onGoodsAction;
    public Action<AuctionGoods>             onGoodsExpire;
    public Action                           onRefresh;
    public Action                           onClickRecord;
    public Action<PlayerBase>               onClickInterest;
    public Action<PlayerBase>               onCardLongPress;
    public Action<MyClubSubScene.Type>      onClickTab;

    /// <summary>
    /// The list was asked again by the refresh button, so its reply redraws rather than reopens.
    /// </summary>
    public bool isRefreshAction { get; private set; }

    protected SetInfo setInfo = new SetInfo();
    protected MyClubSubTabUI uiTab;
    private ExpireTimer actionTimer = new ExpireTimer();

    public override void Init()
    {
        base.Init();

        if (null == uiTab && null != go_TabRoot)
            uiTab = MyClubSubTabUI.Load(go_TabRoot, new UIResc("MyClub", "Contents/MyClubRecruit/Auction", "MyClubAuctionSubTabUI"));
        if (null != uiTab)
            uiTab.onClickTab = OnClickTab;

        for (int i = 0; i < uiGoods.Length; ++i)
        {
            uiGoods[i].onGoodsAction = OnGoodsAction;
            uiGoods[i].onGoodsExpire = OnGoodsExpire;
            uiGoods[i].onClickInterest = OnClickInterest;
            uiGoods[i].onCardLongPress = OnCardLongPress;
        }
    }

    public override void Clear()
    {
        base.Clear();
        setInfo = new SetInfo();
        isRefreshAction = false;
    }

    public virtual void Apply() { isRefreshAction = false; }
    public virtual void Refresh() { }
    public virtual void SetTab() { }

    private void Update()
    {
        SetRefresh();
    }

    /// <summary>
    /// Takes the current page's goods of the list; the page count follows the row count.
    /// </summary>
    protected void SetPage(List<AuctionGoods> lst, int totalCount)
    {
        int pageSize = Mathf.Max(1, uiGoods.Length);
        setInfo.maxPage = Mathf.Max(1, Mathf.CeilToInt((float)totalCount / pageSize));
        setInfo.currPage = Mathf.Clamp(setInfo.currPage, 1, setInfo.maxPage);

        setInfo.lstCurrPage.Clear();
        int start = (setInfo.currPage - 1) * pageSize;
        for (int i = start; i < lst.Count && i < start + pageSize; ++i)
            setInfo.lstCurrPage.Add(lst[i]);

        UIUtil.SetText(text_Page, string.Format("{0}/{1}", setInfo.currPage, setInfo.maxPage));
    }

    protected void SetGoodsList(List<AuctionGoods> lst, MyClubAuctionGoodsUI.Type type)
    {
        for (int i = 0; i < uiGoods.Length; ++i)
            uiGoods[i].Apply(i < lst.Count ? lst[i] : null, type);
    }

    /// <summary>
    /// Steps one page back (isPrev) or forward over the list and shows it.
    /// </summary>
    protected void Refreh_Page(bool isPrev, List<AuctionGoods> lst, MyClubAuctionGoodsUI.Type type)
    {
        setInfo.currPage += isPrev ? -1 : 1;
        SetPage(lst, lst.Count);
        SetGoodsList(setInfo.lstCurrPage, type);
    }

    /// <summary>
    /// The refresh button waits RefreshTerm seconds after each refresh.
    /// </summary>
    protected void SetRefresh()
    {
        bool isAble = actionTimer.isExpire;
        UIUtil.SetButtonEnabled(button_Refresh, isAble);
        UIUtil.SetText(text_RefreshTime, isAble ? string.Empty : actionTimer.seconds.ToString());
    }

    public void OnActionTimer()
    {
        isRefreshAction = true;
        actionTimer.Active(RefreshTerm);
        SetRefresh();
    }

    public void Adjist_Interest()
    {
        for (int i = 0; i < uiGoods.Length; ++i)
            uiGoods[i].Adjust_Interest();
    }

    public void OnClickRefresh()
    {
        if (actionTimer.isExpire && null != onRefresh)
            onRefresh();
    }

    public void OnClickRecord()
    {
        if (null != onClickRecord)
            onClickRecord();
    }

    private void OnGoodsAction(AuctionGoods goods) { if (null != onGoodsAction) onGoodsAction(goods); }
    private void OnGoodsExpire(AuctionGoods goods) { if (null != onGoodsExpire) onGoodsExpire(goods); }
    private void OnClickInterest(PlayerBase pBase) { if (null != onClickInterest) onClickInterest(pBase); }
    private void OnCardLongPress(PlayerBase pBase) { if (null != onCardLongPress) onCardLongPress(pBase); }
    private void OnClickTab(MyClubSubScene.Type type) { if (null != onClickTab) onClickTab(type); }
}
