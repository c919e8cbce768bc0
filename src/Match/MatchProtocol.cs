namespace Match
{
	/// <summary>
	/// Reports of an online match to the match server, which moves every client's match on. The
	/// state the server answers each report with is applied here as well, so the match goes on the
	/// same way when its answers do not come; in a match played on this device nothing is sent.
	/// </summary>
	public class MatchProtocol
	{
		public MatchProtocol(GameManager gm)
		{
			gameMgr = gm;
		}

		GameManager gameMgr;
		bool isPitcherReady;
		bool isBatterReady;

		bool isOnline { get { return gameMgr.isNetworkGame; } }

		public void OnSend_N_PLAYER_STATUS(MatchPlayerStatus status)
		{
			Team myTeam = gameMgr.awayTeam.isMyTeam ? gameMgr.awayTeam : gameMgr.homeTeam;
			myTeam.matchPlayerState = status;
		}

		/// <summary>
		/// Reports a step of the match done; the next step follows.
		/// </summary>
		public void OnSend_N_MATCH_STATUS(MatchStatus status)
		{
			if (false == isOnline)
				return;

			Net.GProtocol.OnSend_N_MATCH_STATUS(status);
			gameMgr.gameInfo.matchStatus = status;

			switch (status)
			{
				case MatchStatus.IntroComplete:
					gameMgr.SetGameState(GameStateType.AirView);
					break;
				case MatchStatus.BatterAdmissionComplete:
					gameMgr.SetGameState(GameStateType.Ready2Hit);
					break;
				case MatchStatus.InPlayEnd:
					// From the field the play ends through ControlEnd.
					if (gameMgr.GetGameState() != GameStateType.Control)
						gameMgr.SetGameState(GameStateType.TurnEnd);
					break;
				case MatchStatus.ScoreComplete:
					gameMgr.SetGameState(GameStateType.TurnEnd);
					break;
				case MatchStatus.TurnEndComplete:
					gameMgr.SetGameState(gameMgr.nextTurnState);
					break;
				case MatchStatus.ChangeInningComplete:
					gameMgr.SetGameState(GameStateType.BatterAdmission);
					break;
				case MatchStatus.ChangePlayerComplete:
					gameMgr.SetGameState(GameStateType.Ready2Hit);
					break;
			}
		}

		public void OnSend_N_MATCH_SWITCH_DEFFORM()
		{
			if (isOnline)
				Net.GProtocol.OnSend_N_MATCH_SWITCH_DEFFORM(gameMgr.defenseTeam.fieldType);
		}

		public void OnSend_N_MATCH_PREPARE2THROW_PITCHER_COMPLETE()
		{
			isPitcherReady = true;
			OnPrepare2Throw();
		}

		public void OnSend_N_MATCH_PREPARE2THROW_BATTER_COMPLETE()
		{
			isBatterReady = true;
			OnPrepare2Throw();
		}

		/// <summary>
		/// The pitch starts once both sides are ready.
		/// </summary>
		void OnPrepare2Throw()
		{
			if (false == isPitcherReady || false == isBatterReady)
				return;

			isPitcherReady = false;
			isBatterReady = false;
			gameMgr.SetGameState(GameStateType.ThrowStart);
		}

		public void OnSend_N_MATCH_HIT()
		{
			if (false == isOnline)
				return;

			GameInfo info = gameMgr.gameInfo;
			Player batter = gameMgr.attackTeam.curBatter;
			Net.GProtocol.OnSend_N_MATCH_HIT((null != batter) ? batter.cardTID : 0, info.hitResult, info.hitBases, info.hitDirection);
		}

		public void OnSend_N_MATCH_THROWEND()
		{
			if (false == isOnline)
				return;

			GameInfo info = gameMgr.gameInfo;
			Net.GProtocol.OnSend_N_MATCH_THROWEND(info.pitchTID, info.ballCount, info.strikeCount, info.outCount);
		}

		/// <summary>
		/// What the keeper holds since the last report goes to the match room, then is cleared.
		/// </summary>
		public void OnSend_N_MATCH_SITUATION()
		{
			if (false == isOnline)
				return;

			Net.GProtocol.OnSend_N_MATCH_SITUATION(gameMgr.gameKeeper);
			gameMgr.gameKeeper.Reset();
		}

		public void OnSend_N_MATCH_PLAYPATTERN(UserPlayPattern upp)
		{
			if (isOnline)
				Net.GProtocol.OnSend_N_MATCH_PLAYPATTERN(upp);
		}

		public void OnSend_N_MATCH_PAUSE(bool bPause, bool isAway, bool bChange)
		{
			if (false == isOnline)
				return;

			Instance.gameInterface.OnPause(bPause);
			if (false == bPause && gameMgr.GetGameState() == GameStateType.Pause)
				gameMgr.SetGameState(GameStateType.Ready2Hit);
		}

		public void OnSend_N_MATCH_ATTACKER_CHANGE_TOBASE(E_PLAYER_POSITION position, runDirection direction, BaseType pathStartBase)
		{
			if (isOnline)
				Net.GProtocol.OnSend_N_MATCH_ATTACKER_CHANGE_TOBASE(position, direction, pathStartBase);
		}
	}
}
