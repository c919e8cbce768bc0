/*
 * Runs the auction lobby subscene. On Enter it fills the lobby UI, routes its content and tab
 * clicks to scene.ChangeSubScene, and then requests the auction registration list. The request is
 * sent on every Enter, even if the UI failed to activate. Refresh has no work to do.
 */
using UnityEngine;
using MyClub;

public class MyClubRecruitAuctionLobbyScene : MyClubSubScene, IScene
{
    public MyClubRecruitAuctionLobbyScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene) { }

    #region property
    public MyClubRecruitAuctionLobbySceneUI subSceneUI { get; private set; }
    #endregion

    #region implement IScene
    public override void Enter()
    {
        base.Enter();

        MainTopUI.Active(930485, null, null);
        subSceneUI = sceneUI.ActiveSubSceneUI<MyClubRecruitAuctionLobbySceneUI>(MyClubSceneUI.UIType.RecruitAuctionLobby, true);
        if (null != subSceneUI)
        {
            // Apply only sets up the buttons, so it is fine to wire onClickContents after it;
            // clicks can only arrive later.
            subSceneUI.Apply();
            subSceneUI.onClickContents = OnClickContents;
        }
        // The request goes out after Apply, so labels built in Apply use the registration counts
        // held before this answer.
        sceneProtocol.OnSend_R_AUCTION_REGIST_LIST();
    }

    public override void Exit()
    {
        subSceneUI = null;
        sceneUI.InactiveSubSceneUI<MyClubRecruitAuctionLobbySceneUI>(MyClubSceneUI.UIType.RecruitAuctionLobby);
        base.Exit();
    }
    public override bool Back()
    {
        return false;
    }

    public bool OnBack()
    {
        AppScene.Load(SceneType.MainMenuScene);
        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }

    public void Refresh()
    {
    }
    #endregion

    void OnClickContents(MyClubSubScene.Type type)
    {
        scene.ChangeSubScene(type);
    }
}
