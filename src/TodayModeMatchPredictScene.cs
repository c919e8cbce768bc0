/*
 * Live match prediction sub-scene. Enter activates and initialises the UI, connects its predict,
 * submit and detail callbacks, and sends the prediction main request. Apply is public and forwards
 * a refresh to the UI. Prediction changes go into the UI's SetInfo list of unsent picks. Submit
 * sends that list, and a detail request first looks up the match date.
 */
using UnityEngine;

//라이브 경기 예측 씬
public class TodayModeMatchPredictScene : TodayModeSubScene, IScene
{
    public TodayModeMatchPredictScene(TodayModeScene root, Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
    { }

    public TodayModeMatchPredictSceneUI subSceneUI { get; private set; }
    /// <summary>
    /// This is null when no UI is active. OnPredict, OnSubmit and OnMatchDetailInfo use it without
    /// a check, so they depend on being called only through UI callbacks.
    /// </summary>
    public TodayModeMatchPredictSceneUI.SetInfo setInfo => null != subSceneUI ? subSceneUI.setInfo : null;

    public override void Enter()
    {
        base.Enter();
        subSceneUI = sceneUI.ActiveSubSceneUI<TodayModeMatchPredictSceneUI>(TodayModeSceneUI.UIType.Prediction, true);
        if (null != subSceneUI)
        {
            subSceneUI.Init();
            subSceneUI.onPredict = OnPredict;
            subSceneUI.onSubmit = OnSubmit;
            subSceneUI.onMatchDetailInfo =OnMatchDetailInfo;

            // The main data request is sent only when the UI was activated.
            sceneProtocol.OnSend_R_LIVE_PREDICT_MAIN();
        }

        MainTopUI.Active(972059, null, null);
        MainTopUI.ShowBackButton();
    }

    public override void Exit()
    {
        subSceneUI.Clear();
        subSceneUI = null;
        sceneUI.InactiveSubSceneUI<TodayModeMatchPredictSceneUI>(TodayModeSceneUI.UIType.Prediction);

        // The play and detail popups are closed along with the scene.
        TodayMatchPlayPopupUI.Close();
        TodayMatchPredictDetailUI.Close();

        base.Exit();
    }

    public override bool Back()
    {
        return base.Back();
    }

    public bool OnBack()
    {
        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }

    public void Apply()
    {
        subSceneUI.Apply();
    }

    private bool OnPredict(int matchID, int fieldType)
    {
        setInfo.SetPredict(matchID, fieldType);
        // The result enables submit: it is true while any unsent pick differs from the stored
        // predictions.
        return setInfo.isModified;
    }

    private void OnSubmit()
    {
        // The request is sent whenever the list exists, even when it is empty.
        if(null != setInfo.tempPredictList.list && 0 <= setInfo.tempPredictList.list.Count)
            sceneProtocol.OnSend_R_LIVE_PREDICT_TEAM_CHOICE(ref setInfo.tempPredictList.list);
    }

    private void OnMatchDetailInfo(int matchNumber)
    {
        // A detail request is sent only for a known match, because it needs that match's date.
        Today.MatchInfo matchInfo = setInfo.GetMatchInfo(matchNumber);
        if(null != matchInfo)
            sceneProtocol.OnSend_R_LIVE_PREDICT_TEAM_DETAIL_INFO(matchInfo.matchDate, matchNumber);
    }

    public void OnPlay(int matchNumber)
    {
        TodayMatchPlayPopupUI.Open(matchNumber);
    }

    public void OnSimulation(int matchNumber)
    {
    }
}
