/*
 * Page shown when there are matches to predict. Apply rebuilds one row per match number from 1 to
 * matchCount and shows the reward for the current predict count. It enables submit only when the
 * unsent picks differ from the stored ones and the state is Predictable. Prediction clicks on a
 * row go up through onPredict, and its boolean result sets the submit button. Submit and detail
 * clicks are passed on through onSubmit and onDetailInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using Lorrotix.UI;

//라이브 경기 예측 씬 UI - 일정이 있을 때
public class TodayModeMatchPredictActivePageUI : UIBase
{
    [SerializeField] private GameObject prefab_matchListItem = null;
    [SerializeField] private GameObject itemRoot = null;
    [SerializeField] private UILabel label_PredictCount = null;
    [SerializeField] private UIButton button_Submit = null;
    [SerializeField] private Unit.UnitItemUI itemUI = null;
    [SerializeField] private UILabel label_RewardEmpty = null;

    /// <summary>
    /// The return value decides whether the submit button is enabled after a prediction change.
    /// </summary>
    public delegate bool submitDelegate(int matchNumber, int fieldType);
    public submitDelegate onPredict;
    public System.Action onSubmit;
    public System.Action<int> onDetailInfo;

    private GameObjectPool pool = null;

    public override void Init()
    {
        base.Init();
        
        // Init must run before Apply, because ApplyMatchInfoList uses the pool without a null
        // check.
        if (null == pool)
            pool = GameObjectPool.MakeComponent(this.gameObject, prefab_matchListItem, 5, 5);
    }

    public void Apply(TodayModeMatchPredictSceneUI.SetInfo setInfo)
    {
        ApplyMatchInfoList(setInfo);
        ApplyPredictCount(setInfo.predictCount);

        UIUtil.SetButtonEnabled(button_Submit, setInfo.isModified && setInfo.stateData.currState == Today.LiveMatchStatus.Predictable);
    }

    private void ApplyMatchInfoList(TodayModeMatchPredictSceneUI.SetInfo setInfo)
    {
        pool.Remove(itemRoot);

        // Match numbers start at 1 and are assumed to be consecutive: a matchCount of 3 builds
        // rows for matches 1, 2 and 3.
        for (int i = 1; i <= setInfo.matchCount; i++)
        {
            TodayMatchPredictItemUI itemUI = pool.AddChild<TodayMatchPredictItemUI>(itemRoot);
            itemUI.onPredict = OnPredict;
            itemUI.onDetailInfo = OnClickDetailInfo;
            itemUI.Apply(setInfo.GetMatchInfo(i), setInfo.GetPredictInfo(i), setInfo.stateData.currState);
        }
    }

    private void ApplyPredictCount(int count)
    {
        UIUtil.SetText(label_PredictCount, Manage.Utility.GetStringFormat(972046, count));

        // The reward tier is looked up by the predict count. When no tier exists for that count,
        // the item is hidden and the empty label is shown instead.
        TodayModeLivePredictRewardData data = TodayModeLivePredictRewardTBL.GetData(count);
        if(data != null)
        {
            UIUtil.SetActive(itemUI, true);
            UIUtil.SetActive(label_RewardEmpty, false);

            if (null != itemUI)
                itemUI.Apply(data.rewardItemTID, data.rewardCount, Unit.UnitItemUI.NameType.NAMEXCOUNTITARICFORCED);
        }
        else
        {
            UIUtil.SetActive(itemUI,false);
            UIUtil.SetActive(label_RewardEmpty, true);
        }
    }

    // 경기예측 버튼 클릭 이벤트
    private void OnPredict(int matchID, int fieldType)
    {
        // When no handler is set, the button keeps its current state.
        if (onPredict != null)
            UIUtil.SetButtonEnabled(button_Submit, onPredict(matchID, fieldType));
    }

    // 경기예측 전송 버튼 클릭 이벤트
    public void OnClickSubmit()
    {
        if (null != onSubmit)
            onSubmit();
    }

    // 상세 정보 버튼 클릭 이벤트
    public void OnClickDetailInfo(int matchNumber)
    {
        if(null != onDetailInfo)
            onDetailInfo(matchNumber);
    }
}
