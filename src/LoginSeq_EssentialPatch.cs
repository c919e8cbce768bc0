/*
 * Downloads the Essential patch phase and reports byte progress and cached-asset loading to the
 * patch panel. When the download finishes, it shows the tutorial button and moves to SEQ_PATCH.
 */
using UnityEngine;
using Lorrotix.Platform;

/// <summary>
/// LoginScene Sequence State - 필수 패치
/// </summary>

public class LoginSeq_EssentialPatch : LoginSceneSequenceState
{
	public LoginSeq_EssentialPatch(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();
		// 메인메뉴 셋팅
		MainUI.SettingUI();

		Singleton<AssetManager>.Inst.onDownLoading = OnDownLoading;
		Singleton<AssetManager>.Inst.onCachedAssetLoading = OnCachedAssetLoading;

		AssetManager.DownloadCompleteSign patchComplete = PatchComplete;
		Singleton<AssetManager>.Inst.ExecutePatch(PatchState.DownloadPatch, patchComplete, PatchPhase.Essential);

		this.sceneUI.SetStateText(Manage.Utility.GetString(999061));
	}

	/// <summary>
	/// Byte counts become a ratio, a whole percent and a size pair; for example, 512 of 2048 gives
	/// 0.25 and "25%", with both sizes formatted by CachingUtility.
	/// </summary>
	void OnDownLoading(ulong currentCount, ulong maxCount)
	{
		if (null != scene)
		{
			float progressRate = (float)currentCount / (float)maxCount;
			scene.sceneUI.SetPatchStateUI(PatchPhase.Essential, (float)currentCount / (float)maxCount, string.Format("{0}%", (int)(progressRate * 100.0f)), string.Format("{0} / {1}", CachingUtility.GetDataSize(currentCount), CachingUtility.GetDataSize(maxCount)));
		}
	}

	/// <summary>
	/// Cached-asset progress uses the top bar with an empty label.
	/// </summary>
	void OnCachedAssetLoading(float progressRate)
	{
		if (null != scene)
		{
			scene.sceneUI.SetPatchStateUI(progressRate, string.Empty);
		}
	}

	void PatchComplete()
	{
		sceneUI.SetTutorialBtn(true);
		sequenceMgr.ChangeState(LoginSequence.SEQ_PATCH);
	}
}
