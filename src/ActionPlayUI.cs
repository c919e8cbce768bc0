/*
 * Match control panel that, on each game state change, shows the pitch group only to a controlled
 * fielding side and the bat group only to a controlled batting side; every click goes straight to
 * the current match's gameInterface.
 */
using Match;
using UnityEngine;

/// <summary>
/// The user's controls in a match: pitch when his side fields, swing or bunt when it bats, and
/// the menu.
/// </summary>
public class ActionPlayUI : UIBase, IGameStateUI
{
	public ActionMenuUI _MenuUI;

	[SerializeField] private GameObject go_Pitch;
	[SerializeField] private GameObject go_Bat;

	GameInterface gameInterface { get { return Match.Instance.gameInterface; } }

	public void OnClickPitch()
	{
		gameInterface.OnPitch();
	}

	public void OnClickSwing()
	{
		gameInterface.OnSwing();
	}

	public void OnClickBunt()
	{
		// Passes the opposite of the current bunt state, so a second click cancels a readied bunt.
		gameInterface.OnBunt(!Match.Instance.gameInfo.isBuntReady);
	}

	public void OnEnter(GameStateType state)
	{
		bool isPitch = false;
		bool isBat = false;
		// States not listed hide both groups; in the throw states only the bat group can show.
		switch (state)
		{
			case GameStateType.Ready2Hit:
			case GameStateType.ThrowRelease:
				isPitch = Match.Instance.defenseTeam.isControl;
				isBat = Match.Instance.attackTeam.isControl;
				break;
			case GameStateType.ThrowWait:
			case GameStateType.ThrowStart:
			case GameStateType.Throw:
				isBat = Match.Instance.attackTeam.isControl;
				break;
		}
		UIUtil.SetActive(go_Pitch, isPitch);
		UIUtil.SetActive(go_Bat, isBat);
	}

	public void OnUpdate(GameStateType state)
	{
	}

	public void OnExit(GameStateType state)
	{
	}
}
