/*
 * Runs the caching patch and shows cached-asset progress on the top bar. It then sizes the
 * remaining Essential and Base downloads. A size of zero goes straight to SEQ_ESSENTIAL_PATCH. Any
 * other size shows a prompt with the formatted size, from which the user can continue to that
 * state or go back to the logo scene.
 */
using UnityEngine;
using Lorrotix.Platform;

/// <summary>
/// LoginScene Sequence State - 캐싱
/// </summary>

public class LoginSeq_Caching : LoginSceneSequenceState
{
	public LoginSeq_Caching(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();
		// 메인메뉴 셋팅
		MainUI.SettingUI();

		// The callback is hooked before ExecutePatch so that progress reaches the UI from the
		// first report.
		Singleton<AssetManager>.Inst.onCachedAssetLoading = OnCachedAssetLoading;

		AssetManager.DownloadCompleteSign patchComplete = PatchComplete;
		Singleton<AssetManager>.Inst.ExecutePatch(PatchState.CachingPatch, patchComplete);

		this.sceneUI.SetStateText(Manage.Utility.GetString(999069));
	}

	void OnDownloadAgreementPopup(System.Action onOK, string dataSize)
	{
        ulong downloadSize = PatchAnalisysManager.GetPatchFileSize(PatchPhase.Essential, PatchPhase.Base);
        string patchMessage = CachingUtility.GetDataSize(downloadSize);
        MessageBoxUI.Open(MsgType.OkCancel,
            (MsgID selMsgID) =>
            {
                if (MsgID.Ok == selMsgID && null != onOK)
                {
                    onOK();
                }
                else
                {
                    AppScene.Load(SceneType.LogoScene, true);
                }
            },
            string.Format(Manage.Utility.GetString(999060),patchMessage),
            Manage.Utility.GetString(900958),
            Manage.Utility.GetString(900951),
            Manage.Utility.GetString(900952));
    }

	void OnDownLoading(PatchPhase patchPhase, int currentCount, int maxCount, string name, float progressRate)
	{
		if (null != scene)
		{
			scene.sceneUI.SetPatchStateUI(patchPhase, (float)currentCount / (float)maxCount, string.Format("{0}/{1}", currentCount, maxCount));
		}
	}

	/// <summary>
	/// Progress shows on the top bar under a fixed English label, with the phase label cleared.
	/// </summary>
	void OnCachedAssetLoading(float progressRate)
    {
       if (null != scene)
        {
            scene.sceneUI.SetPatchStateUI(progressRate, "Cached Asset Loading");
        }
    }

	/// <summary>
	/// The combined Essential and Base size is stored on the downloader before branching, so it is
	/// set in both cases.
	/// </summary>
	void PatchComplete()
	{
        ulong downloadSize = PatchAnalisysManager.GetPatchFileSize(PatchPhase.Essential, PatchPhase.Base);
        Singleton<AssetManager>.Inst.downloader.totalDownloadSize = downloadSize;
        if (0 == downloadSize)
        {
            sequenceMgr.ChangeState(LoginSequence.SEQ_ESSENTIAL_PATCH);
        }
        else
        {
            // Fills the bar to 1 and clears its label before the prompt; CachingUtility turns the
            // byte count into the readable size put into the message.
            scene.sceneUI.SetPatchStateUI(1f, string.Empty);
            string patchMessage = CachingUtility.GetDataSize(downloadSize);
            MessageBoxUI.Open(MsgType.OkCancel,
               (MsgID selMsgID) =>
               {
                   // Any result other than Ok reloads the logo scene.
                   if (MsgID.Ok == selMsgID)
                   {
                       sequenceMgr.ChangeState(LoginSequence.SEQ_ESSENTIAL_PATCH);
                   }
                   else
                   {
                       AppScene.Load(SceneType.LogoScene, true);
                   }
               },
               string.Format(Manage.Utility.GetString(999060), patchMessage),
               Manage.Utility.GetString(900958),
               Manage.Utility.GetString(900951),
               Manage.Utility.GetString(900952));
        }
    }
}
