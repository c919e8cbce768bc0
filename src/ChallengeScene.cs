using UnityEngine;

/// <summary>
/// Root of the challenge scene. The back key returns to the main menu.
/// </summary>
public class ChallengeScene : MonoBehaviour, IScene
{
	void Start()
	{
		AppScene.Push(this);

		if (!AppData.isValid)
		{
			AppData.Initialize();
			MainUI.SettingUI();
		}

		MainTopUI.Active("챌린지");
	}

	void OnDestroy()
	{
		MainUI.CleanUIs();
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
}
