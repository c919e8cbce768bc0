/*
 * Popup that lists every live prediction reward tier. SetInfo reads the reward table and the
 * current predict count again on every access. Open reuses or creates the popup, and Init creates
 * SetInfo and the pool only once. Apply rebuilds the rows with alternating colours and highlights
 * each tier whose required hit count equals the current predict count.
 */
using System.Collections.Generic;
using UnityEngine;
using Lorrotix.UI;

// 라이브 경기 예측 보상 팝업
public class TodayMatchRewardListPopupUI : UIBase
{
    [SerializeField] private PopupFrameUI popupFrame = null;

    public class SetInfo
    {
        /// <summary>
        /// These are computed properties, so ApplyRewardList calls GetDatas twice: once for the
        /// null check and once for the loop.
        /// </summary>
        public List<TodayModeLivePredictRewardData> rewardList => TodayModeLivePredictRewardTBL.GetDatas();
        public int predictCount => DataCenter.Inst.todayMgr.live.matchPredictMgr.predictCount;
    }
    public SetInfo setInfo;

    [SerializeField] private Unit.UnitStringUI stringUI = null;

    [SerializeField] private GameObject prefab_listItemUI = null;
    private GameObjectPool pool = null;

    [SerializeField] private GameObject rootItemUI = null;

    [SerializeField] private UILabel label_predictCount = null;
    
    public static void Open()
    {
        TodayMatchRewardListPopupUI ui = MainUI.GetUI<TodayMatchRewardListPopupUI>(UI.TodayMatchRewardListPopupUI);
        if (null == ui)
            ui = MainUI.ActiveUI<TodayMatchRewardListPopupUI>(UI.TodayMatchRewardListPopupUI, new UIResc(14021), 950, false, false);

        if(null != ui)
        {
            ui.SetActive(true);
            ui.Init();
            ui.Apply();
        }
    }

    public static void Close()
    {
        MainUI.InactiveUI<TodayMatchRewardListPopupUI>(UI.TodayMatchRewardListPopupUI);
    }

    public override void Init()
    {
        base.Init();

        if (null != popupFrame)
            popupFrame.Init();

        if (setInfo == null)
            setInfo = new SetInfo();

        if (null == pool)
            pool = GameObjectPool.MakeComponent(this.gameObject, prefab_listItemUI, 5, 5);

        if (null != stringUI)
            stringUI.Init();
    }

    public override bool Shuts()
    {
        Close();
        return true;
    }

    public void Apply()
    {
        ApplyRewardList(setInfo);
        UIUtil.SetText(label_predictCount, setInfo.predictCount);
    }

    private void ApplyRewardList(SetInfo setInfo)
    {
        // If there is no table data, the list is not rebuilt, but Apply still sets the count
        // label.
        if (null == pool || setInfo.rewardList == null)
            return;

        pool.Remove(rootItemUI);

        int colorIdx = 0;
        foreach (TodayModeLivePredictRewardData data in setInfo.rewardList)
        {
            TodayMatchRewardLisItemUI itemUI = pool.AddChild<TodayMatchRewardLisItemUI>(rootItemUI);
            // colorIdx starts at 0 and is incremented after the check, so rows 0, 2, 4 get Custom0
            // and rows 1, 3 get Custom1.
            itemUI.Apply(data, 0 >= colorIdx++ % 2 ? ColorSetter.State.Custom0 : ColorSetter.State.Custom1);
            // A row is highlighted when its predictHit_Result equals the current predict count; if
            // several rows share that value, all of them are highlighted.
            itemUI.SetActiveImage(data.predictHit_Result == setInfo.predictCount);
        }
    }

    public void OnClose()
    {
        Close();
    }
}
