using Match;
using UnityEngine;

/// <summary>
/// The small map of the field shown to the defense: which bases are taken while the ball is in
/// play.
/// </summary>
public class MiniMapUI : UIBase, IGameStateUI
{
	[SerializeField] private GameObject[] go_Runners;

	public void OnEnter(GameStateType state)
	{
		SetActive(state == GameStateType.Control);
		if (isActive)
			Refresh();
	}

	public void OnUpdate(GameStateType state)
	{
		if (state == GameStateType.Control)
			Refresh();
	}

	public void OnExit(GameStateType state)
	{
	}

	void Refresh()
	{
		if (null == go_Runners)
			return;

		for (int i = 0; i < go_Runners.Length; ++i)
		{
			Player runner = Match.Instance.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B + i);
			UIUtil.SetActive(go_Runners[i], null != runner);
		}
	}
}
