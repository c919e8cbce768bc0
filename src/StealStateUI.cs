/*
 * Shows a steal indicator and a throw button to the local player while their team defends against
 * a steal. SetActive(GameStateType) gates visibility on isSteal, with an exception at two outs and
 * a full count. When shown, OnEnter calls Apply, which reads the match's current gameState rather
 * than the state passed in. A press of the button goes to gameInterface.OnStealThrow.
 */
using Match;
using UnityEngine;
using UnityEngine.UI;

public class StealStateUI : UIBase, IGameStateUI
{
	[SerializeField]
	private GameObject object_isSteal;

	[SerializeField]
	private Button button_Throw;

	[SerializeField]
	private Text txt_Throw;

	private bool isSteal => Match.Instance.MatchInfo.isSteal && Match.Instance.defenseTeam.isMyTeam;

	public override void Init()
	{
		base.Init();
		UIUtil.SetText(txt_Throw, 910166);
		// Both the indicator and the button start hidden.
		ApplyActive(isStealActive: false, throwActive: false);
	}

	/// <summary>
	/// ThrowStart shows the indicator only. Throw shows the indicator and shows the button unless
	/// auto defense is on. ThrowEnd hides the indicator and keeps the same button rule. Any other
	/// state, Control included, leaves both unchanged.
	/// </summary>
	public void Apply()
	{
		switch (Match.Instance.MatchInfo.gameState)
		{
		case GameStateType.ThrowStart:
			ApplyActive(isStealActive: true, throwActive: false);
			break;
		case GameStateType.Throw:
			ApplyActive(isStealActive: true, !Match.Instance.MatchInfo.isAutoDefense);
			break;
		case GameStateType.ThrowEnd:
			ApplyActive(isStealActive: false, !Match.Instance.MatchInfo.isAutoDefense);
			break;
		}
	}

	private void ApplyActive(bool isStealActive, bool throwActive)
	{
		if (null != object_isSteal)
		{
			UIUtil.SetActive(object_isSteal, isStealActive);
		}
		if (null != button_Throw)
		{
			UIUtil.SetActive(button_Throw, throwActive);
		}
	}

	public void OnThrow()
	{
		Match.Instance.gameInterface.OnStealThrow();
	}

	public void OnEnter(GameStateType state)
	{
		SetActive(state);
		if (isActive)
		{
			Apply();
		}
	}

	public void OnUpdate(GameStateType state)
	{
	}

	public void OnExit(GameStateType state)
	{
	}

	public new void SetActive(GameStateType state)
	{
		bool isActive = false;
		switch (state)
		{
		case GameStateType.ThrowStart:
		case GameStateType.Throw:
		case GameStateType.ThrowEnd:
		case GameStateType.Control:
			isActive = isSteal;
			// At two outs with three balls and two strikes, runner states Base1B, Base1B2B and
			// BaseFull force the panel hidden. Base1B3B shows it only if stealInfo.isSteal[3] is
			// also set. Any other runner state keeps the plain isSteal rule.
			if (Match.Instance.MatchInfo.outCount == 2 && Match.Instance.MatchInfo.ballCount == 3 && Match.Instance.MatchInfo.strikeCount == 2)
			{
				switch (Match.Instance.MatchInfo.baseRunnerState)
				{
				case BaseRunnerState.Base1B:
				case BaseRunnerState.Base1B2B:
				case BaseRunnerState.BaseFull:
					isActive = false;
					break;
				case BaseRunnerState.Base1B3B:
					isActive = (Match.Instance.gameInfo.stealInfo.isSteal[3] && isSteal);
					break;
				default:
					isActive = isSteal;
					break;
				}
			}
			break;
		}
		SetActive(isActive);
	}
}
