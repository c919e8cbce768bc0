/*
 * Hosts the season record sub scene. Enter activates the record UI and calls its Apply. Exit drops
 * the reference and deactivates that UI before the base exit runs. Back defers to the base class.
 * The IScene members OnBack and OnMove take no action and always return false.
 */
using MyClub;
using LeagueSeason;
using League;
using UnityEngine;
using UnityEngine.UI;

public class MyClubSeasonRecordScene : MyClubSubScene, IScene
{
    public MyClubSeasonRecordSceneUI subSceneUI { get; private set; }

    public MyClubSeasonRecordScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
    {
    }
    //---------------------------------------------------------------------------
    public override void Enter()
    {
        base.Enter();

        subSceneUI = sceneUI.ActiveSubSceneUI<MyClubSeasonRecordSceneUI>(MyClubSceneUI.UIType.SeasonRecord);
        // Apply runs only when the record UI was actually obtained, so a missing UI leaves the
        // scene without records.
        if (null != subSceneUI)
        {
            subSceneUI.Apply();
        }
    }

    public override void Exit()
    {
        if (null != subSceneUI)
        {
            subSceneUI = null;
        }

        if (null != sceneUI)
        {
            sceneUI.InactiveSubSceneUI<MyClubSeasonRecordSceneUI>(MyClubSceneUI.UIType.SeasonRecord);
        }

        base.Exit();
    }
    public override bool Back()
    {
        return base.Back();
    }
    //---------------------------------------------------------------------------
    public bool OnBack()
    {
        return false;
    }

    public bool OnMove(int subScene, int subTab = 0)
    {
        return false;
    }
}
