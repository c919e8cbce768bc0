/*
 * Shows the end-of-series result box and picks a pennant-race panel or a post-season panel from
 * the season schedule's current series type. Init wires both panels' next buttons to OnResultNext.
 * Apply keeps the caller's ResultBoxInfo so that OnResultNext can pass the click on to its
 * onResultNext callback. Shuts hides the window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Manage;
using LeagueSeason;
using MyClub;
using SeriesType = LeagueSeason.SeriesType;
/// <summary>
/// 시즌 매치 결과 창
/// </summary>
public class MyClubSeasonResultBoxUI : UIBase
{
    #region PROPERTY
    [SerializeField]
    MyClubSeasonResultBoxPennantUI                      pennantUI  = null;
    [SerializeField]
    MyClubSeasonResultBoxPostUI                         postSeasonUI = null;
    #endregion
    private MyClub.ResultBoxInfo setInfo = null;
    #region FUNCTION

    public static MyClub.ResultBoxInfo GetSetInfo()
    {
        return null;
    }

    public static MyClubSeasonResultBoxUI Open(MyClub.ResultBoxInfo setInfo)
    {
        return null;
    }
    
    public static void Close()
    {
        
    }
    /// <summary>
    /// 초기화 한다
    /// </summary>
    public override void Init()
    {
        base.Init();
        if(null != pennantUI)
        {
            pennantUI.Init();
            // Both panels route their next button here, so a next click on either panel reaches
            // the same caller callback.
            pennantUI.onNext = OnResultNext;
        }
        if (null != postSeasonUI)
        {
            postSeasonUI.Init();
            postSeasonUI.onNext = OnResultNext;
        }
    }
    public override void Clear()
    {
        if (null != pennantUI)
        {
            pennantUI.Clear();
        }
        base.Clear();
    }
    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }
    public void Apply(ResultBoxInfo setInfo)
    {
        this.setInfo = setInfo;
        // Only the two result series types switch panels. Any other type leaves both panels as
        // they were, though setInfo is still replaced.
        switch (Singleton<MyClubManager>.Inst.season.scheduleMgr.seriesType)
        {
            case SeriesType.PennantResult: // 페넌트 레이스
                if (null != pennantUI)
                {
                    pennantUI.Apply();
                    pennantUI.SetActive(true);
                }
                if (null != postSeasonUI)
                {
                    postSeasonUI.SetActive(false);
                }
                break;
            case SeriesType.SeriesResult:   // 포스트 시즌
                if (null != pennantUI)
                {
                    pennantUI.SetActive(false);
                }
                if (null != postSeasonUI)
                {
                    postSeasonUI.Apply();
                    postSeasonUI.SetActive(true);
                }
                break;
        }
    }
    private void ClosePopup()
    {
        SetActive(false);
    }
    private void OnResultNext()
    {
        // Nothing happens until Apply has stored an info that carries a callback.
        if(null != setInfo && null != setInfo.onResultNext)
        {
            setInfo.onResultNext();
        }
    }
    #endregion
}

namespace MyClub
{
    /// <summary>
    /// Holds the callback that runs when the player moves on from the result box.
    /// </summary>
    public class ResultBoxInfo
    {
        public System.Action onResultNext = null;
    }
}
