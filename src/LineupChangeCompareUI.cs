/*
 * Compares the stats of the two players in a lineup swap, using a pitcher or batter comparison
 * group chosen from the source player. Apply fills both views of the chosen group and resets to
 * the summary. OnActiveDetail later switches between summary and detail and updates the title to
 * match.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LineupChangeCompareUI : UIBase {
    [Serializable]
    public class StatCompare {
        public GameObject gameObject;
        public Unit.UnitStatCompareUI unitSummaryStat;
        public Unit.UnitStatCompareUI unitDetailStat;

        public void Apply(PlayerBase srcPlayer, PlayerBase dstPlayer) {
            if (null != unitSummaryStat) {
                // Summary view uses the short stat length; the detail view uses the long one.
                unitSummaryStat.Apply(srcPlayer, dstPlayer, UnitEnum.Length.Short);
            }
            if (null != unitDetailStat) {
                unitDetailStat.Apply(srcPlayer, dstPlayer, UnitEnum.Length.Long);
            }
            // Every fill starts on the summary view.
            OnActiveDetail(false);
        }

        public void OnActiveDetail(bool isDetail) {
            UIUtil.SetActive(unitSummaryStat, !isDetail);
            UIUtil.SetActive(unitDetailStat, isDetail);
        }

        public void SetActive(bool bActive) {
            UIUtil.SetActive(gameObject, bActive);
        }
    }

    [SerializeField]
    private Text text_Title = null;

    [SerializeField]
    private StatCompare uiBatterStatCmp = null;

    [SerializeField]
    private StatCompare uiPitcherStatCmp = null;

    private bool isPitcher = false;

    public override void Init() {
        base.Init();
    }

    public void Apply(LineupChangeUI.SetInfo setInfo) {
        // 선수들이 없을경우 return;
        if (null == setInfo 
            || null == setInfo.changeSrcPlayer 
            || null == setInfo.changeDstPlayer) {
            // Missing data returns before isPitcher changes, so the previous comparison stays on
            // screen.
            return;
        }

        if (null == uiBatterStatCmp || null == uiPitcherStatCmp) {
            return;
        }

        // Only the source player's role picks the group; the destination player's role is not
        // checked.
        isPitcher = setInfo.changeSrcPlayer.isPitcher;
        uiBatterStatCmp.SetActive(!isPitcher);
        uiPitcherStatCmp.SetActive(isPitcher);

        if (isPitcher) {
            uiPitcherStatCmp.Apply(setInfo.changeSrcPlayer, setInfo.changeDstPlayer);
        }
        else {
            uiBatterStatCmp.Apply(setInfo.changeSrcPlayer, setInfo.changeDstPlayer);
        }

        OnActiveDetail(false);
    }

    /// <summary>
    /// Uses isPitcher from the last Apply that got this far. Before any such Apply it is false, so
    /// the batter group is toggled. Title 931127 goes with the summary and 931128 with detail.
    /// </summary>
    public void OnActiveDetail(bool isDetail) {
        if (isPitcher) {
            uiPitcherStatCmp.OnActiveDetail(isDetail);
        }
        else {
            uiBatterStatCmp.OnActiveDetail(isDetail);
        }

        UIUtil.SetText(text_Title, !isDetail ? 931127 : 931128);
    }
}
