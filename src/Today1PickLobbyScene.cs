/*
 * Lobby sub-scene for the daily pick mode. On Enter it asks the server for the choice list and the
 * last-day player list, but only for data not already loaded. It then activates the lobby UI and
 * connects the UI's player-choice and rank callbacks to server requests. The UI is filled only
 * once the pick data reports loaded; otherwise it is just marked incomplete. Rank requests first
 * store, in onOpenRankUI, which rank popup tab to open, and then send the weekly ranking request.
 */
using UnityEngine;

// 데일리 원픽 Lobby 씬
public class Today1PickLobbyScene : TodayModeSubScene, IScene
{
    /// <summary>
    /// Set by SendRankPlayer to the popup opener that matches the requested tab; this class assigns
    /// it but never invokes it.
    /// </summary>
    public System.Action onOpenRankUI;

    public Today1PickLobbyScene(TodayModeScene root, Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
    { }

    public Today1PickLobbySceneUI subSceneUI { get; private set; }

    public override void Enter()
    {
        base.Enter();

        if(false == DataCenter.Inst.todayMgr.pick.isLoadChoiceList)
            scene.sceneProtocol.OnSend_R_DAILY_ONE_PICK_MAIN();

        if(false == DataCenter.Inst.todayMgr.pick.isLoadLastDayPlayer)
            scene.sceneProtocol.OnSend_R_DAILY_ONE_PICK_PLAYER_LIST();

        subSceneUI = sceneUI.ActiveSubSceneUI<Today1PickLobbySceneUI>(TodayModeSceneUI.UIType.Pick_Lobby, true);
        if (null != subSceneUI)
        {
            subSceneUI.onChoicePlayer = SendSelectPlayer;
            subSceneUI.onViewRankUI = SendRankPlayer;

            // Apply runs only when the pick data reports loaded. SetComplete always receives the
            // same flag, so the UI can show its not-ready state when Apply was skipped.
            bool isComplete = DataCenter.Inst.todayMgr.pick.IsLoaded();
            if (isComplete)
                subSceneUI.Apply();

            subSceneUI.SetComplete(isComplete);
        }

        MainTopUI.Active(971020, null, null);
    }

    public override void Exit()
    {
        // Relies on Enter having found the sub-scene UI, because subSceneUI is used here without a
        // null check.
        subSceneUI.Clear();
        subSceneUI = null;
        sceneUI.InactiveSubSceneUI<Today1PickLobbySceneUI>(TodayModeSceneUI.UIType.Pick_Lobby);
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

    public override void Adjust()
    {
        // Adjust likewise needs the subSceneUI that Enter stored.
        subSceneUI.RefreshState();
    }

    public void SendSelectPlayer(int playerTID)
    {
        scene.sceneProtocol.OnSend_R_DAILY_ONE_PICK_PLAYER_CHOICE(playerTID);
    }

    public void SendRankPlayer(int tab)
    {
        // Tab 0 selects the ranking list; any other value, for example 1, selects the reward view.
        if(tab == 0)
            onOpenRankUI = OnOpenRankUI;
        else
            onOpenRankUI = OnOpenRankRewardUI;

        scene.sceneProtocol.OnSend_R_DAILY_ONE_PICK_WEEKLY_RANKING();
    }

    public void OnOpenRankUI()
    {
        Today1PickRankUI.Open(0);
    }

    public void OnOpenRankRewardUI()
    {
        Today1PickRankUI.Open(1);
    }
}
