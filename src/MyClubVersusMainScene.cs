/*
 * Sub-scene for the versus main screen. It binds to the action or highlight versus record
 * according to its type, shows the matching UI on Enter and releases that UI on Exit. Clicks in
 * the UI come back through onMoveContents, which plays a sound and switches to the chosen
 * sub-scene.
 */
using Manage;
using MyClub;
using UnityEngine;

public class MyClubVersusMainScene : MyClubSubScene, IScene
{
    #region Scene

    public MyClubVersusMainScene(
        MyClubScene root, 
        Type type, 
        bool bRootScene, 
        bool bBackScene
    ) : base(root, type, bRootScene, bBackScene) 
    {
        // Any type other than VersusAction gets the highlight record.
        this.versusInfo = type == MyClubSubScene.Type.VersusAction ?
            myClubMgr.versus.action : myClubMgr.versus.highlight;
    }
    #endregion

    #region Field

    public MyClubVersusMainSceneUI subSceneUI { get; private set; }

    public MyClubManager myClubMgr => Singleton<MyClubManager>.Inst;
    public VersusInfo versusInfo { get; private set; }

    #endregion

    #region Interface : IScene

    public override void Enter()
    {
        base.Enter();

        // The UI is wired and filled only when activation returns a component, but the top bar is
        // set either way.
        subSceneUI = sceneUI.ActiveSubSceneUI<MyClubVersusMainSceneUI>(MyClubSceneUI.UIType.VersusMain, true);
        if (null != subSceneUI)
        {
            subSceneUI.onMoveContents = OnMoveContents;
            Apply();
        }
        MainTopUI.Active(930280, null, null);
    }

    public override void Exit()
    {
        // The record reference is dropped before the UI is cleared and deactivated.
        versusInfo = null;

        // The sub-scene UI is cleared before it is deactivated.
        if (null != subSceneUI) subSceneUI.Clear();
        sceneUI.InactiveSubSceneUI<MyClubVersusMainSceneUI>(MyClubSceneUI.UIType.VersusMain);
        
        base.Exit();
    }

    public override bool Back()
    {
        // With fewer than two entries on the scene stack, back returns to the main menu sub-scene
        // and reports the event as handled. Otherwise it returns false and leaves handling to the
        // caller.
        if (sceneMgr.stackCount < 2)
        {
            scene.ChangeSubScene(Type.MainMenu, false);
            return true;
        }
        return false;
    }

    #endregion

    #region Interface : ISubScene

    /// <summary>
    /// Loads the main menu scene outright instead of switching sub-scenes.
    /// </summary>
    public bool OnBack()
    {
        AppScene.Load(SceneType.MainMenuScene, false);
        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }

    #endregion

    #region Interfcae

    public void Apply()
    {
        if (null != this.subSceneUI)
        {
            this.subSceneUI.Apply(this.versusInfo);
        }
    }

    public void Refresh()
    {
        
    }

    public override void Adjust()
    {
        
    }

    #endregion

    #region Control

    private void OnMoveContents(Type type)
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect);

        scene.ChangeSubScene(type);
    }

    #endregion
}
