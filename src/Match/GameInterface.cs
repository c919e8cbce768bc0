using System;
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	/// <summary>
	/// What the user does in the match, from the screens: pitch, swing, throw, pause or leave.
	/// Actions can also be called by name.
	/// </summary>
	public class GameInterface
	{
		public GameInterface(GameManager gm)
		{
			gameMgr = gm;
			delegates = new Dictionary<string, Action>();
			delegates.Add("OnPitch", OnPitch);
			delegates.Add("OnPitchRelease", OnPitchRelease);
			delegates.Add("OnSwing", OnSwing);
		}

		GameManager gameMgr;
		Dictionary<string, Action> delegates;
		float pauseTimeScale = 1f;

		GameInfo gameInfo { get { return gameMgr.gameInfo; } }

		public void ExeDelegate(string name)
		{
			Action action;
			if (delegates.TryGetValue(name, out action))
				action();
		}

		/// <summary>
		/// The user's pitcher throws the chosen pitch (a pitch of his is picked when none was).
		/// </summary>
		public void OnPitch()
		{
			GameStateType state = gameMgr.GetGameState();
			if (state != GameStateType.Ready2Hit && state != GameStateType.ThrowRelease)
				return;

			if (0 == gameInfo.pitchTID || false == gameInfo.isPitchStart)
			{
				if (0 == gameInfo.pitchTID)
					gameInfo.pitchTID = gameMgr.defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
				gameMgr.OnSelectPitchType();
			}
			gameMgr.SetGameState(GameStateType.ThrowWait);
		}

		public void OnPitchRelease()
		{
			if (gameMgr.GetGameState() == GameStateType.ThrowRelease)
				gameMgr.SetGameState(GameStateType.ThrowWait);
		}

		public void OnSelectPitch(int pitchTID)
		{
			gameInfo.pitchTID = pitchTID;
		}

		/// <summary>
		/// The user's batter swings at the coming pitch.
		/// </summary>
		public void OnSwing()
		{
			switch (gameMgr.GetGameState())
			{
				case GameStateType.Ready2Hit:
				case GameStateType.ThrowWait:
				case GameStateType.ThrowStart:
				case GameStateType.Throw:
					gameInfo.isSwing = true;
					break;
			}
		}

		public void OnBunt(bool bBunt)
		{
			gameInfo.isBuntReady = bBunt;
			gameMgr.runnerAIMgr.OnBunt(bBunt);
		}

		/// <summary>
		/// The user's fielder throws to the base; Max throws to the cut-off man.
		/// </summary>
		public void OnThrow(BaseType targetBase)
		{
			gameMgr.defenseCoreMgr.SetThrowBase(targetBase);
		}

		public void OnStealThrow()
		{
			gameMgr.defenseCoreMgr.OnSteal();
		}

		/// <summary>
		/// Stops the match where it is (time stands still) or lets it go on.
		/// </summary>
		public void OnPause(bool bPause)
		{
			if (gameInfo.pause == bPause)
				return;

			gameInfo.pause = bPause;
			gameInfo.isMyPause = bPause;
			if (bPause)
			{
				pauseTimeScale = Time.timeScale;
				Time.timeScale = 0f;
			}
			else
			{
				Time.timeScale = pauseTimeScale;
			}
		}

		/// <summary>
		/// The user leaves the match.
		/// </summary>
		public void OnGameExit()
		{
			OnPause(false);
			gameMgr.SetGameState(GameStateType.GameExit);
		}
	}
}
