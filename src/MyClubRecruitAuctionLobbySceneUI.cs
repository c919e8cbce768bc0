/*
 * Builds the auction lobby view: static labels, mode buttons applied with the current team group,
 * a tab row, and search, favorite and star entry buttons. Entry buttons and tabs are all funnelled
 * into the single onClickContents action, which the lobby scene turns into a subscene change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class MyClubRecruitAuctionLobbySceneUI : UIBase
{
    [SerializeField] Unit.UnitStringUI stringUIs = null;
    [SerializeField] QuickMatchModeButtonUI[] uiButtons = null;
    [SerializeField] Button[] button_Tabs = null;
    [SerializeField] Button button_MoveBid = null;
    [SerializeField] Button button_MoveRegist = null;

    public System.Action<MyClubSubScene.Type> onClickContents;

    /// <summary>
    /// This is read from MyClubManager.Inst on every access, so each SetButtons call uses the
    /// current team group.
    /// </summary>
    int teamGroupTID {
        get { return MyClubManager.Inst.teamGroupTID; }
    }

    #region implement UIBase
    public override void Init()
    {
        base.Init();

        SetStaticUIs();
    }
    #endregion

    void SetStaticUIs()
    {
        Unit.UnitStringUI.Set(stringUIs, 0, 930322); //공지사항
        Unit.UnitStringUI.Set(stringUIs, 1, 930323); //자유계약
        Unit.UnitStringUI.Set(stringUIs, 2, 930324); //추천
        Unit.UnitStringUI.Set(stringUIs, 3, 930325); //이적시장 최초등록
        Unit.UnitStringUI.Set(stringUIs, 4, 930326); //기존에 등록 되었던 즐겨찾기
        Unit.UnitStringUI.Set(stringUIs, 5, 930327); //지역 최초
    }
    
    public void Apply()
    {
        SetButtons();
        SetTabs();
    }

    void SetButtons()
    {
        // uiButtons must be a non-null array; null entries are skipped.
        for (int i = 0; i < uiButtons.Length; i++)
        {
            if (null == uiButtons[i])
            {
                continue;
            }
            uiButtons[i].Apply(teamGroupTID);
        }
    }
    
    void SetTabs()
    {
        if (null == button_Tabs)
        {
            return;
        }

        // The lobby tab is highlighted as the current one.
        MyClub.Utility.SetTeamManageTabs(button_Tabs, MyClubSubScene.Type.RecruitAuctionLobby);
        UIUtil.SetButtonAction(button_Tabs[0], OnClickFA);
        UIUtil.SetButtonAction(button_Tabs[1], OnClickAuction);
        UIUtil.SetButtonAction(button_Tabs[2], OnClickTrade);

        UIUtil.SetButtonAction(button_MoveBid, OnClickAuctionBid);
        UIUtil.SetButtonAction(button_MoveRegist, OnClickAuctionRegist);
        UIUtil.SetButtonName(button_MoveBid, 930320); //입찰 확인
        // The sell label shows the registration counts held when Apply runs.
        UIUtil.SetButtonName(button_MoveRegist, Manage.Utility.GetStringFormat(930321, MyClubManager.Inst.auction.regist.curCount, MyClubManager.Inst.auction.regist.maxCount)); //판매하기
    }

    public void OnClickSearch()
    {
        OnClickContents(MyClubSubScene.Type.RecruitAuctionSearch);
    }

    public void OnClickFavorite()
    {
        OnClickContents(MyClubSubScene.Type.RecruitAuctionFavorite);
    }

    public void OnClickStar()
    {
        OnClickContents(MyClubSubScene.Type.RecruitAuctionStar);
    }

    void OnClickContents(MyClubSubScene.Type type)
    {
        // If nothing is wired, the click is ignored.
        if (null != onClickContents)
        {
            onClickContents(type);
        }
    }

    #region outline
    public void OnClickFA()
    {
        OnClickTab(MyClubSubScene.Type.RecruitFAPlayer);
    }
    public void OnClickAuction()
    {
        OnClickTab(MyClubSubScene.Type.RecruitAuctionLobby);
    }
    public void OnClickTrade()
    {
        OnClickTab(MyClubSubScene.Type.RecruitTrade);
    }


    public void OnClickAuctionBid()
    {
        OnClickTab(MyClubSubScene.Type.RecruitAuctionBid);
    }
    public void OnClickAuctionRegist()
    {
        OnClickTab(MyClubSubScene.Type.RecruitAuctionRegist);
    }

    void OnClickTab(MyClubSubScene.Type type)
    {
        // Unlike the favorites view, tab clicks go through the same onClickContents route as the
        // content buttons, after the highlight has been updated.
        MyClub.Utility.SetTeamManageTabs(button_Tabs, type);
        OnClickContents(type);
    }
    #endregion
}
