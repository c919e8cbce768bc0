/*
 * Sets up the main UI and runs the patch-list analysis. When the analysis completes, the state
 * moves to SEQ_LOGIN if the asset manager is in patch mode, and to SEQ_PATCH_COMPLETE otherwise.
 */
using UnityEngine;
using Lorrotix.Platform;

/// <summary>
/// LoginScene Sequence State - 분석 패치
/// </summary>

public class LoginSeq_AnalisysPatch : LoginSceneSequenceState
{
	public LoginSeq_AnalisysPatch(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();
		// 메인메뉴 셋팅
		MainUI.SettingUI();

		AssetManager.DownloadCompleteSign patchComplete = PatchComplete;
		Singleton<AssetManager>.Inst.ExecutePatch(PatchState.AnalisysPatchList, patchComplete);
	}

	private void PatchComplete()
	{
        sequenceMgr.ChangeState((Singleton<AssetManager>.Inst.mode == BundleMode.patch) ? LoginSequence.SEQ_LOGIN : LoginSequence.SEQ_PATCH_COMPLETE);
	}
}
