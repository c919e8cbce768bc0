/*
 * Drives the in-game scoreboard: team names and scores, the inning with its top or bottom marker,
 * ball, strike, out and pitch counts, occupied bases, and the last pitch's type and speed. Nested
 * serializable holders group the Inspector-assigned widgets per section. Each holder has an Apply
 * that writes values and a Clear that drops its references. SetActive(GameStateType) picks
 * visibility and tween playback per state. OnEnter then redraws everything through Apply, Refresh
 * redraws all but the team rows, and OnUpdate refreshes only the base lights during Control. The
 * board stays hidden for the whole single-player tutorial.
 */
using Match;
using System;
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class GameBoardUI : UIBase, IGameStateUI
{
	[Serializable]
	public class PitchInfo
	{
		public Text txt_speed;

		public Text txt_kind;

		/// <summary>
		/// The pitch kind is shown as the English type name looked up from pitchID. The speed is
		/// shown as the given integer.
		/// </summary>
		public void Apply(int pitchID, int speed)
		{
			UIUtil.SetText(txt_kind, Manage.Utility.GetPitchTypeEngString(pitchID));
			UIUtil.SetText(txt_speed, speed.ToString());
		}

		public void Clear()
		{
			txt_speed = null;
			txt_kind = null;
		}
	}

	[Serializable]
	public class TeamInfo
	{
		public UnitTeamUI unit_teamUI;

		public GameObject playerMark;

		public Text txtScore;

		public Text txt_Name;

		public Image img_OffenceMark;

		public bool isHomeTeam;

		/// <summary>
		/// A null team leaves the row untouched. The name source depends on the module: network
		/// modules show the user's team name, and single modules resolve the name from the team
		/// TID. Any other module type keeps whatever unit_teamUI.Apply set. The player mark is
		/// shown only for the local team.
		/// </summary>
		public void Apply(Team team, int score)
		{
			if (team == null)
			{
				return;
			}
			if (null != unit_teamUI)
			{
				unit_teamUI.Apply(team.teamInfo.teamTID);
				switch (Match.Instance.gameMgr.curModuleType)
				{
				case PlayModuleType.NetPlay:
				case PlayModuleType.NetView:
				case PlayModuleType.NetHighlight:
					unit_teamUI.SetTeamNameByUserName(team.teamInfo.teamName);
					break;
				case PlayModuleType.SinglePlay:
				case PlayModuleType.SingleView:
				case PlayModuleType.SingleHighlight:
					unit_teamUI.SetTeamNameByTeamTID(team.teamInfo.teamTID);
					break;
				}
			}
			UIUtil.SetText(txtScore, score.ToString());
			ActivePlayerMark(team.isMyTeam);
		}

		public void Clear()
		{
			unit_teamUI = null;
			txtScore = null;
		}

		public void ActivePlayerMark(bool bActive)
		{
			playerMark.SetActive(bActive);
		}

		/// <summary>
		/// The home team bats in the bottom half and the away team in the top. For example, in the
		/// bottom of an inning with bActive true, the home mark shows and the away mark hides.
		/// Passing false hides both.
		/// </summary>
		public void ActiveOffenceMark(bool bActive)
		{
			bool active = false;
			if (bActive)
			{
				bool isBottom = Match.Instance.gameMgr.gameInfo.inningType == InningType.Bottom;
				active = (isHomeTeam ? isBottom : (!isBottom));
			}
			img_OffenceMark.gameObject.SetActive(active);
		}
	}

	[Serializable]
	public class InningInfo
	{
		public Image img_TopInning;

		public Image img_BotInning;

		public Text txt_Inning;

		/// <summary>
		/// The top and bottom images are toggled only when both are assigned, and exactly one of
		/// them is shown.
		/// </summary>
		public void Apply(int inning, bool bTopInning)
		{
			UIUtil.SetText(txt_Inning, inning);
			if (null != img_TopInning && null != img_BotInning)
			{
				UIUtil.SetActive(img_TopInning, bTopInning);
				UIUtil.SetActive(img_BotInning, !bTopInning);
			}
		}

		public void Clear()
		{
			img_TopInning = null;
			img_BotInning = null;
			txt_Inning = null;
		}
	}

	[Serializable]
	public class BallCountInfo
	{
		public Text txt_ball;

		public Text txt_strike;

		public Text txt_out;

		public Text txt_pitchCount;

		public void Apply(int ballCount, int strikeCount, int outCount, int pitchCount)
		{
			UIUtil.SetText(txt_ball, ballCount);
			UIUtil.SetText(txt_strike, strikeCount);
			UIUtil.SetText(txt_out, outCount);
			UIUtil.SetText(txt_pitchCount, pitchCount);
		}

		public void Clear()
		{
			txt_ball = null;
			txt_strike = null;
			txt_out = null;
			txt_pitchCount = null;
		}
	}

	[Serializable]
	public class BaseInfo
	{
		public ColorSetter[] toggleColor;

		/// <summary>
		/// Slots 0, 1 and 2 stand for first, second and third base, so a non-null array needs at
		/// least three entries. An occupied base gets State.active and an empty one State.on.
		/// </summary>
		public void Apply(bool bFB, bool bSB, bool bTB)
		{
			if (toggleColor != null)
			{
				if (null != toggleColor[0])
				{
					toggleColor[0].SetColor((!bFB) ? ColorSetter.State.on : ColorSetter.State.active);
				}
				if (null != toggleColor[1])
				{
					toggleColor[1].SetColor((!bSB) ? ColorSetter.State.on : ColorSetter.State.active);
				}
				if (null != toggleColor[2])
				{
					toggleColor[2].SetColor((!bTB) ? ColorSetter.State.on : ColorSetter.State.active);
				}
			}
		}

		public void Clear()
		{
			toggleColor = null;
		}
	}

	/// <summary>
	/// Clear sets these holders to null, and Apply and Refresh then skip any section whose holder
	/// is null.
	/// </summary>
	[SerializeField]
	private TeamInfo info_HomeTeam;

	[SerializeField]
	private TeamInfo info_AwayTeam;

	[SerializeField]
	private InningInfo info_inning;

	[SerializeField]
	private BallCountInfo info_ballCount;

	[SerializeField]
	private BaseInfo info_runner;

	[SerializeField]
	private PitchInfo info_pitchInfo;

	/// <summary>
	/// Its delay comes from the PitchInfoTime entry read in Init.
	/// </summary>
	[SerializeField]
	private UnitTweener tweener;

	[SerializeField]
	private GameObject pitchResult;

	[SerializeField]
	private GameObject Eff_LineShiny;

	private GameScoreboard gameScore => Match.Instance.gameScore;

	private Team awayTeam => Match.Instance.awayTeam;

	private Team homeTeam => Match.Instance.homeTeam;

	private Player pitcher => Match.Instance.defenseTeam.pitcher;

	public override void Init()
	{
		base.Init();
		tweener.delayTime = (float)IngameCommonTBL.GetData(IngameCommonData.PitchInfoTime);
		ActivePitchResult(bActive: false);
	}

	/// <summary>
	/// Holder references are dropped before base.Clear runs.
	/// </summary>
	public override void Clear()
	{
		if (info_HomeTeam != null)
		{
			info_HomeTeam = null;
		}
		if (info_AwayTeam != null)
		{
			info_AwayTeam = null;
		}
		if (info_inning != null)
		{
			info_inning = null;
		}
		if (info_ballCount != null)
		{
			info_ballCount = null;
		}
		if (info_runner != null)
		{
			info_runner = null;
		}
		if (info_pitchInfo != null)
		{
			info_pitchInfo = null;
		}
		base.Clear();
	}

	/// <summary>
	/// Team rows are drawn only here. Everything else is shared with Refresh.
	/// </summary>
	public void Apply()
	{
		if (info_AwayTeam != null)
		{
			info_AwayTeam.Apply(awayTeam, gameScore.awayScore);
		}
		if (info_HomeTeam != null)
		{
			info_HomeTeam.Apply(homeTeam, gameScore.homeScore);
		}
		Refresh();
	}

	public void Refresh()
	{
		if (info_inning != null)
		{
			info_inning.Apply(gameScore.inning, gameScore.inningType == InningType.Top);
		}
		if (info_ballCount != null)
		{
			info_ballCount.Apply(Match.Instance.MatchInfo.ballCount, Match.Instance.MatchInfo.strikeCount, Match.Instance.MatchInfo.outCount, pitcher.pitchCount);
		}
		if (info_pitchInfo != null)
		{
			float ballSpeed = Match.Instance.MatchInfo.ballSpeed;
			// A ball speed of zero leaves the previous pitch type and speed on screen.
			if (ballSpeed != 0f)
			{
				info_pitchInfo.Apply(Match.Instance.MatchInfo.pitchTID, GameUtil.CalcPitchSpeedForUI(Match.Instance.MatchInfo.ballSpeed));
			}
		}
		RefreshRunnerInfo();
	}

	/// <summary>
	/// The arguments are ignored, and this overload just performs a full Refresh.
	/// </summary>
	public void Refresh(object[] args)
	{
		Refresh();
	}

	public void RefreshRunnerInfo()
	{
		// With three or more outs, or after a fly out, the base lights keep their last state.
		if (2 < Match.Instance.MatchInfo.outCount)
		{
			return;
		}
		if (Match.Instance.MatchInfo.hitResult == HitResult.FlyOut)
		{
			return;
		}
		if (info_runner != null)
		{
			var bFB = false;
			var bSB = false;
			var bTB = false;
			// Reads player positions 10 to 13, cast from int. A player who is null, has no
			// aiRunner, or is out is skipped, and a runner at home lights nothing. For example,
			// live runners on Base_1 and Base_3 give Apply(true, false, true).
			for (var i = 0; i < 4; i++)
			{
				Player player = Match.Instance.GetPlayer((E_PLAYER_POSITION)(10 + i));
				if (player != null && !(null == player.aiRunner) && !player.aiRunner.isOut)
				{
					switch (player.aiRunner.currentBase)
					{
					case BaseType.Base_1:
						bFB = true;
						break;
					case BaseType.Base_2:
						bSB = true;
						break;
					case BaseType.Base_3:
						bTB = true;
						break;
					}
				}
			}
			info_runner.Apply(bFB, bSB, bTB);
		}
	}

	/// <summary>
	/// The tween is always reset to its begin state, then played only when bFoward is true. With
	/// false the tween stays reset and the shine effect is hidden.
	/// </summary>
	public void ActiveTween(bool bFoward)
	{
		Eff_LineShiny.SetActive(bFoward);
		tweener.SetBeginState();
		if (bFoward)
		{
			tweener.Play();
		}
	}

	public void ActivePitchResult(bool bActive)
	{
		pitchResult.SetActive(bActive);
	}

	public void ActiveOffenceMark(bool bActive)
	{
		info_HomeTeam.ActiveOffenceMark(bActive);
		info_AwayTeam.ActiveOffenceMark(bActive);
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
		if (state == GameStateType.Control)
		{
			RefreshRunnerInfo();
		}
	}

	public void OnExit(GameStateType state)
	{
	}

	/// <summary>
	/// The tutorial module hides the board whatever the state. BatterAdmission hides it and resets
	/// the tween. Ready2Hit shows it, plays the tween and returns before the final SetActive. The
	/// throw through TurnEnd states show it unless the result is HitByPitch or Balls. ThrowEnd also
	/// refreshes and reveals the pitch result. Unlisted states hide it.
	/// </summary>
	public new void SetActive(GameStateType state)
	{
		bool isActive = false;
		if (Match.Instance.gameMgr.curModuleType == PlayModuleType.SingleTutorial)
		{
			SetActive(isActive);
			return;
		}
		switch (state)
		{
		case GameStateType.BatterAdmission:
			isActive = false;
			ActiveTween(bFoward: false);
			ActivePitchResult(bActive: false);
			break;
		case GameStateType.Ready2Hit:
			SetActive(true);
			ActiveTween(bFoward: true);
			ActivePitchResult(bActive: false);
			return;
		case GameStateType.ThrowRelease:
		case GameStateType.ThrowWait:
		case GameStateType.ThrowStart:
		case GameStateType.Throw:
		case GameStateType.Hit:
		case GameStateType.Hold:
		case GameStateType.Control:
		case GameStateType.ControlEnd:
		case GameStateType.TurnEnd:
			isActive = true;
			if (Match.Instance.gameMgr.gameInfo.hitResult == HitResult.HitByPitch || Match.Instance.gameMgr.gameInfo.hitResult == HitResult.Balls)
			{
				isActive = false;
			}
			// These states switch off the shine effect but do not reset the tween.
			UIUtil.SetActive(Eff_LineShiny, active: false);
			break;
		case GameStateType.ThrowEnd:
			isActive = true;
			if (Match.Instance.gameMgr.gameInfo.hitResult == HitResult.HitByPitch || Match.Instance.gameMgr.gameInfo.hitResult == HitResult.Balls)
			{
				isActive = false;
			}
			Refresh();
			ActivePitchResult(bActive: true);
			break;
		}
		SetActive(isActive);
	}
}
