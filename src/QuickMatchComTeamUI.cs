/*
 * Shows one side's team panel in the match against the computer. All team display and input is
 * handed to a QuickMatchCommonTeamUI that Init loads under go_RootCommon. The panel's events (team
 * select, lineup, pitcher change) are relayed to public Actions. Apply shows a placeholder
 * whenever the common panel reports that it could not apply the team.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Unit;

public class QuickMatchComTeamUI : UIBase
{
    [SerializeField] private GameObject go_RootCommon = null;
    [SerializeField] private GameObject go_Empty = null;

    [SerializeField] private UnitStringUI stringUIs = null;
    [SerializeField] private UILabel label_EmptyDesc = null;
    
    /// <summary>
    /// LoadCommonTeamUI sets this in Init. While it is null, SetCommonTeam returns false and Apply
    /// shows the empty placeholder.
    /// </summary>
    private QuickMatchCommonTeamUI uiCommonTeam = null;

    public Action<int> onSelTeam = null;
    public Action<int, bool> onClickLineup = null;
    public Action onClickChangePitcher = null;
    public override void Init()
    {
        base.Init();

        QuickMatch.Utility.LoadCommonTeamUI(ref uiCommonTeam, go_RootCommon, OnSelectedTeam, OnClickLineup, OnClickChangePitcher);

        SetStaticUIs();
    }

    public override void Clear()
    {
        if(null != uiCommonTeam)
        {
            uiCommonTeam.Clear();
        }
        base.Clear();
    }

    private void SetStaticUIs()
    {
        UnitStringUI.Set(stringUIs, 0, 990601);
    }

    /// <summary>
    /// The empty placeholder appears whenever SetCommonTeam returns false, including when the
    /// common panel was never loaded. Team selection is re-enabled on every call, whatever the
    /// outcome.
    /// </summary>
    public void Apply(int selTeamTID, int emblemTID, string name, bool isMyTeam, FieldType type, PlayerBase starterPb)
    {
        if (SetCommonTeam(selTeamTID, emblemTID, name, isMyTeam, type, starterPb))
        {
            SetEmpty(false, isMyTeam);
        }
        else
        {
            SetEmpty(true, isMyTeam);
        }
        SetEnableTeamSelect(true);
    }

    private bool SetCommonTeam(int selTeamTID, int emblemTID, string name, bool isMyTeam, FieldType type, PlayerBase starterPb)
    {
        // The && short-circuits, so a missing common panel yields false without calling Apply on
        // it.
        return null != uiCommonTeam && uiCommonTeam.Apply(selTeamTID, emblemTID, name, isMyTeam, type, starterPb);
    }
    private void SetEmpty(bool isEmpty, bool isMyTeam)
    {
        UIUtil.SetActive(go_Empty, isEmpty);
        // The description text depends only on isMyTeam. It is set even when the placeholder is
        // being hidden.
        UIUtil.SetText(label_EmptyDesc, isMyTeam ? 920020 : 992015);
    }
    private void SetEnableTeamSelect(bool isEnable)
    {
        if(null != uiCommonTeam)
        {
            uiCommonTeam.SetEnableTeamSelect(isEnable);
        }
    }

    #region On Events

    private void OnSelectedTeam(int teamTID)
    {
        if (null != onSelTeam) { onSelTeam(teamTID); }
    }

    private void OnClickLineup(int teamTID, bool isMyTeam)
    {
        if (null != onClickLineup) { onClickLineup(teamTID, isMyTeam); }
    }

    private void OnClickChangePitcher()
    {
        if (null != onClickChangePitcher) { onClickChangePitcher(); }
    }

    #endregion
}
