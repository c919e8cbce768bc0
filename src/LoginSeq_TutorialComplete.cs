/// <summary>
/// 튜토리얼완료입니다.
/// </summary>
public class LoginSeq_TutorialComplete : LoginSceneSequenceState
{
    public LoginSeq_TutorialComplete(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }

    /// <summary>
    /// Ends tutorial mode, shows the login UI again and reinitializes the protocol for the scene.
    /// It then resumes at SEQ_PATCH if a download is still running, and at SEQ_PATCH_COMPLETE
    /// otherwise.
    /// </summary>
    public override void Enter()
    {
        base.Enter();

        scene.isTutorial = false;
        scene.sceneUI.SetActive(true);
        scene.sceneProtocol.Initialize(scene);
        scene.sequenceMgr.ChangeState(Singleton<AssetManager>.Inst.isDownloading == true ?
            LoginSequence.SEQ_PATCH :
            LoginSequence.SEQ_PATCH_COMPLETE);
    }
}
