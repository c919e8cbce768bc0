/*
 * Downloads the Base patch phase with byte progress, then picks the next state. An existing
 * optional patch leads to SEQ_OPTIONAL_PATCH. Otherwise, a scene that is not in tutorial mode
 * leads to SEQ_PATCH_COMPLETE.
 */
using UnityEngine;
using Lorrotix.Platform;

/// <summary>
/// LoginScene Sequence State - 패치
/// </summary>

public class LoginSeq_Patch : LoginSceneSequenceState
{
	public LoginSeq_Patch(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();
		// 메인메뉴 셋팅
		MainUI.SettingUI();

		Singleton<AssetManager>.Inst.onDownLoading = OnDownLoading;
		Singleton<AssetManager>.Inst.onCachedAssetLoading = OnCachedAssetLoading;

		AssetManager.DownloadCompleteSign patchComplete = PatchComplete;
		Singleton<AssetManager>.Inst.ExecutePatch(PatchState.DownloadPatch, patchComplete, PatchPhase.Base);

		this.sceneUI.SetStateText(Manage.Utility.GetString(999062));
	}

	void OnDownLoading(ulong currentCount, ulong maxCount)
	{
		if (null != scene)
		{
			float progressRate = (float)currentCount / (float)maxCount;
			// Uses the same formula as the Essential state: 1 of 4 bytes gives 0.25 and "25%",
			// with the two sizes shown as a pair.
			scene.sceneUI.SetPatchStateUI(PatchPhase.Base, (float)currentCount / (float)maxCount, string.Format("{0}%", (int)(progressRate*100.0f)), string.Format("{0} / {1}", CachingUtility.GetDataSize(currentCount), CachingUtility.GetDataSize(maxCount)));
		}
	}

	void OnCachedAssetLoading(float progressRate)
	{
		if (null != scene)
		{
			scene.sceneUI.SetPatchStateUI(progressRate, "Cached Asset Loading");
		}
	}

	void PatchComplete()
	{
		// While the tutorial runs and no optional patch exists, no state change happens here;
		// LoginSeq_TutorialComplete later re-enters SEQ_PATCH or SEQ_PATCH_COMPLETE.
		if (Singleton<AssetManager>.Inst.existOptionalPatch)
			sequenceMgr.ChangeState(LoginSequence.SEQ_OPTIONAL_PATCH);
		else if (CheckIntoTutorial())
			sequenceMgr.ChangeState(LoginSequence.SEQ_PATCH_COMPLETE);
	}

	/// <summary>
	/// Returns true only when the scene is not in tutorial mode.
	/// </summary>
	bool CheckIntoTutorial()
	{
		if (scene.isTutorial == false)
			return true;
		else
			return false;
	}	
}
