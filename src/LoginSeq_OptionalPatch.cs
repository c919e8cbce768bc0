/*
 * Downloads the Optional patch phase, showing its progress as file counts on the patch panel, and
 * moves to SEQ_CACHING when the download completes. Cached-asset loading shows on the top bar
 * under a fixed label.
 */
using UnityEngine;
using Lorrotix.Platform;

/// <summary>
/// LoginScene Sequence State - 선택 패치
/// </summary>

public class LoginSeq_OptionalPatch : LoginSceneSequenceState
{
	public LoginSeq_OptionalPatch(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();
		// 메인메뉴 셋팅
		MainUI.SettingUI();

		Singleton<AssetManager>.Inst.onDownLoading = OnDownLoading;
		Singleton<AssetManager>.Inst.onCachedAssetLoading = OnCachedAssetLoading;

		AssetManager.DownloadCompleteSign patchComplete = PatchComplete;
		Singleton<AssetManager>.Inst.ExecutePatch(PatchState.DownloadPatch, patchComplete, PatchPhase.Optional);

		this.sceneUI.SetStateText(Manage.Utility.GetString(999063));
	}

	void OnDownloadAgreementPopup(System.Action onOK, string dataSize)
	{
		MessageBoxUI.Open(MsgType.OkCancel, 
			(MsgID selMsgID) => 
			{
				if (MsgID.Ok == selMsgID && null != onOK)
					onOK();
                else
                {
                    sequenceMgr.ChangeState(LoginSequence.SEQ_CACHING);
                }
			}, 
			string.Format(Manage.Utility.GetString(999060),dataSize), 
			Manage.Utility.GetString(900958),
			Manage.Utility.GetString(900951), 
			Manage.Utility.GetString(900952));
	}

	/// <summary>
	/// Unlike the Essential and Base states, this shows a plain count: 3 of 10 gives ratio 0.3 and
	/// "3/10". The three-argument overload keeps the byte text hidden.
	/// </summary>
	void OnDownLoading(ulong currentCount, ulong maxCount)
	{
		if (null != scene)
		{
			scene.sceneUI.SetPatchStateUI(PatchPhase.Optional, (float)currentCount / (float)maxCount, string.Format("{0}/{1}", currentCount, maxCount));
		}
	}

	void OnCachedAssetLoading(float progressRate)
    {
       if (null != scene)
        {
            scene.sceneUI.SetPatchStateUI(progressRate, "Cached Asset Loading");
        }
    }

	/// <summary>
	/// Completion always leads back to the caching state.
	/// </summary>
	void PatchComplete()
	{
        sequenceMgr.ChangeState(LoginSequence.SEQ_CACHING);
    }
}
