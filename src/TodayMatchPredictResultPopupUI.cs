/*
 * Popup that summarises a finished prediction round. Open reuses the existing instance or creates
 * one. Init then prepares the frame, the item pool and SetInfo, and Apply stores the result and
 * fills the result rows, the reward section and the hit count. SetInfo holds the result while the
 * popup is open. The close button destroys that result before closing, while Shuts only closes.
 */
using System.Collections.Generic;
using UnityEngine;
using Lorrotix.UI;

// Live.PrediectResult 결과창
public class TodayMatchPredictResultPopupUI : UIBase
{
    [SerializeField] private PopupFrameUI frameUI = null;
    [SerializeField] private Unit.UnitStringUI stringUI = null;
    [SerializeField] private GameObject prefab_itemUI = null;
    [SerializeField] private GameObject itemRoot = null;
    [SerializeField] private ColorSetter colorSetter = null;
    [SerializeField] private UILabel label_PredictHitResult = null;
    [SerializeField] private UILabel label_PredictCount = null;
    [SerializeField] private Unit.UnitItemUI itemUnit_Reward = null;
    [SerializeField] private UILabel label_failedText = null;

    private GameObjectPool pool = null;

    /// <summary>
    /// Holds the result shown by the popup and derives the headline string from it.
    /// </summary>
    public class SetInfo
    {
        public Today.TodayMatchPredictResult predictResult { get; set; }

        public string PredictResultString
        {
            get
            {
                // A missing result and an unsuccessful result both map to the failure string.
                if (this.predictResult == null || !this.predictResult.isSuccess)
                    return Manage.Utility.GetString(972043);

                return Manage.Utility.GetString(972042);
            }
        }

        public void Destroy()
        {
            // Must follow Apply, because predictResult is used here without a null check.
            this.predictResult.Destroy();
            this.predictResult = null;
        }
    }
    public SetInfo setInfo { get; private set; }

    public static void Open(Today.TodayMatchPredictResult predictResult)
    {
        // A null result leaves the popup untouched.
        if (predictResult == null)
            return;

        TodayMatchPredictResultPopupUI ui = MainUI.GetUI<TodayMatchPredictResultPopupUI>(UI.TodayMatchPredictResultPopupUI);
        if (null == ui)
            ui = MainUI.ActiveUI<TodayMatchPredictResultPopupUI>(UI.TodayMatchPredictResultPopupUI, new UIResc(14024), 950, false, false);

        if (null != ui)
        {
            ui.SetActive(true);
            // Init must come before Apply, because Apply relies on the setInfo and pool that Init
            // creates.
            ui.Init();
            ui.Apply(predictResult);
        }
    }

    public static void Close()
    {
        MainUI.InactiveUI<TodayMatchPredictResultPopupUI>(UI.TodayMatchPredictResultPopupUI);
    }

    public override bool Shuts()
    {
        Close();
        return true;
    }

    public override void Init()
    {
        base.Init();

        if (null != frameUI)
            frameUI.Init();

        // The pool is created once and reused on every later opening; Remove then clears the rows
        // left from the previous opening.
        if (null == pool)
            pool = GameObjectPool.MakeComponent(this.gameObject, prefab_itemUI, 5, 5);

        pool.Remove(itemRoot);

        if(setInfo == null)
            setInfo = new SetInfo();

        if (null != stringUI)
            stringUI.Init();
    }

    public void Apply(Today.TodayMatchPredictResult predictResult)
    {
        setInfo.predictResult = predictResult;

        ApplyResultList();
        SetRewardInfo();
        SetPredictResultInfo();
    }

    public void ApplyResultList()
    {
        if (null != pool)
        {
            // Clearing first means calling Apply again rebuilds the rows instead of adding to
            // them. One row is added per entry in results, in list order.
            pool.Remove(itemRoot);
            foreach (Today.TodayMatchPredictResultData resultData in setInfo.predictResult.results)
            {
                TodayMatchPredictResultItemUI itemUI = pool.AddChild<TodayMatchPredictResultItemUI>(itemRoot);
                itemUI.Apply(resultData);
            }
        }
    }

    public void SetRewardInfo()
    {
        // On success the reward item is shown and the failure text hidden; on failure the reverse.
        if(setInfo.predictResult.isSuccess)
        {
            UIUtil.SetActive(itemUnit_Reward, true);
            UIUtil.SetActive(label_failedText, false);

            if (null != itemUnit_Reward)
                itemUnit_Reward.Apply(setInfo.predictResult.itemTID, setInfo.predictResult.itemCount);
        }
        else
        {
            UIUtil.SetActive(itemUnit_Reward, false);
            UIUtil.SetActive(label_failedText, true);
        }
    }

    public void SetPredictResultInfo()
    {
        UIUtil.SetText(label_PredictHitResult, setInfo.PredictResultString);
        // For example, 3 hits out of 5 predictions shows "3/5".
        UIUtil.SetText(label_PredictCount, string.Format("{0}/{1}", setInfo.predictResult.hitCount, setInfo.predictResult.predictCount));
        // colorSetter is used without a null check, unlike in the other methods.
        colorSetter.SetColor(setInfo.predictResult.isSuccess ? ColorSetter.State.Custom1 : ColorSetter.State.Custom0);
    }

    public void OnClickClose()
    {
        // The result is destroyed before closing, so setInfo.predictResult is null afterwards
        // until the next Apply.
        setInfo.Destroy();
        Close();
    }
}
