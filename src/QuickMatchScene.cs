using UnityEngine;

/// <summary>
/// Base of the quick match scene root as its protocol sees it: the scene's screens and its
/// sub-scenes, and the status of a match against another user.
/// </summary>
public abstract class QuickMatchScene : MonoBehaviour
{
	public enum Status
	{
		None = 0,
		Matching,
		Ready,
		Play,
	}

	public QuickMatchSceneUI sceneUI { get { return GetSceneUI(); } }
	public QuickMatchSceneManagerX sceneMgr { get { return GetSceneMgr(); } }

	protected abstract QuickMatchSceneUI GetSceneUI();
	protected abstract QuickMatchSceneManagerX GetSceneMgr();
}
