/*
 * Runs a networked versus match on this client. Initialize reports the player's status to the
 * server and gives this client's team manual control. On each state entry the time scale is set
 * from versus speed table values. The per-state handlers compare the shared timer against each
 * state's play time, then either report a match status through matchProtocol or switch state
 * locally. Pitcher, batter, hit and throw-end messages are sent only by a client that controls
 * that side or runs it as AI. OnUpdate also times how long the screen goes untouched and switches
 * the game manager to the NetView module once a configured limit passes.
 */
using UnityEngine;

namespace Match
{
    public partial class NetPlayModule : BasePlayModule
    {
        #region Member Variable
        /// <summary>
        /// 터치 시간측정 변수
        /// </summary>
        private float touchTime;
        #endregion

        #region Initializer
        public NetPlayModule() : base() { }

        /// <summary>
        /// Reads Instance.matchProtocol on every access rather than keeping its own reference.
        /// </summary>
        MatchProtocol matchProtocol
        {
            get
            {
                return Instance.matchProtocol;
            }
        }

        public override bool Initialize(GameManager gm)
        {
            base.Initialize(gm);

            // A matchStatus of Max sends Loading and shows the start-wait camera. Any other status
            // sends Play and gives one team Player control.
            if (gameInfo.matchStatus == MatchStatus.Max)
            {
                matchProtocol.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.Loading);
                gameCamera.ActiveCamera(CameraType.GameStart_Wait_01, false);
            }
            else
            {
                matchProtocol.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.Play);

                // The defending team is set to Player whenever the attacking team is not this
                // client's; defenseTeam.isMyTeam is not checked.
                if (attackTeam.isMyTeam)
                {
                    attackTeam.controlType = ControlType.Player;
                }
                else
                {
                    defenseTeam.controlType = ControlType.Player;
                }
            }

            return true;
        }

        public override void Destroy() { }

        #endregion

        #region API

        public override PlayModuleType GetModuleType() { return PlayModuleType.NetPlay; }

        /// <summary>
        /// Ready2Hit and ThrowWait use Versus_Speed, Throw uses Versus_Throw_Speed, and every other
        /// state falls to Versus_Defense_Speed, all read from GameSpeedTBL.
        /// </summary>
        protected override float CalcTimeScale(GameStateType state)
        {
            switch (state)
            {
                case GameStateType.Ready2Hit:
                case GameStateType.ThrowWait:
                    return GameSpeedTBL.GetData(GameSpeedType.Versus_Speed);

                case GameStateType.Throw:
                    return GameSpeedTBL.GetData(GameSpeedType.Versus_Throw_Speed);

                default:
                    return GameSpeedTBL.GetData(GameSpeedType.Versus_Defense_Speed);
            }
        }

        #endregion

        #region Life Cycle

        public override void OnEnter(GameStateType state)
        {
            base.OnEnter(state);

            // This runs after base.OnEnter, so its value is the one left in Time.timeScale when
            // entry finishes.
            Time.timeScale = CalcTimeScale(state);
        }

        public override void OnUpdate(GameStateType state)
        {
            base.OnUpdate(state);

            // The switch reads the game manager's current state, not the state argument passed in.
            switch (Module.gameMgr.GetGameState())
            {
                // 상태마다 터치 조건이 다름
                case GameStateType.None:
                // In intro and info states the idle timer is neither reset nor advanced, so
                // touchTime keeps whatever value it had.
                case GameStateType.StartWait:
                case GameStateType.Wait:

                case GameStateType.MatchInfo:
                case GameStateType.StadiumInfo:
                case GameStateType.CasterInfo:
                case GameStateType.WeatherInfo:
                case GameStateType.PreviousInfo:
                case GameStateType.DefenseLineupInfo:
                case GameStateType.PitcherAdmission:
                case GameStateType.AttackLineupInfo:
                case GameStateType.MissionGamePlayInfo:
                case GameStateType.HighlightAwayLineup:
                case GameStateType.HighlightAwayPitcher:
                case GameStateType.HighlightHomeLineup:
                case GameStateType.HighlightHomePitcher:
                    break;

                case GameStateType.AirView:
                default:
                    // A touch on any frame zeroes touchTime. Untouched frames add unscaled delta
                    // time, so slow motion or a zero time scale does not stretch the limit. For
                    // example, with a table value of 10 at 60 fps, about 600 untouched frames
                    // trigger the switch.
                    if (UnityEngine.Input.touchCount > 0)
                    {
                        touchTime = 0;
                    }
                    if (touchTime > IngameCommonTBL.GetData(IngameCommonData.VsUser_WatchGame_ConversionTime))
                    {
                        // touchTime is zeroed before the module change, so the count starts fresh
                        // if this module runs again.
                        touchTime = 0f;
                        Module.gameMgr.ChangeModule(PlayModuleType.NetView, true);
                    }
                    else
                        touchTime += Time.unscaledDeltaTime;

                    break;
            }
        }

        public override void OnExit(GameStateType state)
        {
            base.OnExit(state);
        }
        #endregion
    }

    #region GameState Processors

    public partial class NetPlayModule : BasePlayModule
    {
        protected override void OnUpdateAttackLineupInfo()
        {
            // Disabling the timer makes this fire once. Without a mission, IntroComplete goes to
            // the server; with one, the client moves to MissionGamePlayInfo itself.
            if (timer.Active && GetPlayTime(GameStateType.AttackLineupInfo) < timer.Time)
            {
                timer.Active = false;

                if (!Instance.dataMgr.gameMission.isUseMission)
                {
                    matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.IntroComplete);
                }
                else
                {
                    Module.gameMgr.SetGameState(GameStateType.MissionGamePlayInfo, false);
                }
            }
        }

        /// <summary>
        /// When missions are not in use, IntroComplete is sent as soon as this state is entered.
        /// </summary>
        protected override void OnEnterMissionGamePlayInfo()
        {
            if (!Instance.dataMgr.gameMission.isUseMission)
            {
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.IntroComplete);
            }
        }

        /// <summary>
        /// Once this state's play time is exceeded, the timer stops and IntroComplete is reported.
        /// </summary>
        protected override void OnUpdateMissionGamePlayInfo()
        {
            // 미션소개가 끝난 후
            if (GetPlayTime(GameStateType.MissionGamePlayInfo) < timer.Time)
            {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.IntroComplete);
            }
        }

        protected override void OnEnterBatterAdmission()
        {
            base.OnEnterBatterAdmission();

            // The hold count is cleared for each new batter.
            gameInfo.ResetHoldCount();
        }

        protected override void OnUpdateBatterAdmission()
        {
            // 등장 카메라가 끝난 후
            if (timer.Active && GetPlayTime(GameStateType.BatterAdmission) < timer.Time)
            {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.BatterAdmissionComplete);
            }
        }

        protected override void OnEnterReady2Hit()
        {
            base.OnEnterReady2Hit();

            // The pitch-and-steal countdown starts at the full action limit, and the defense form
            // switch is sent once on entry.
            float time = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);
            gameInfo.pitchAndStealTime = time;
            matchProtocol.OnSend_N_MATCH_SWITCH_DEFFORM();
        }

        protected override void OnUpdateReady2Hit()
        {
            // While paused, the countdown is frozen and the timeout cannot fire.
            if (Module.gameMgr.gameInfo.pause) { return; }

            float time = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);

            // Remaining time is the limit minus elapsed time. For example, a limit of 15 after 12
            // seconds shows 3; it goes negative once the limit passes.
            gameInfo.pitchAndStealTime = time - timer.Time;

            // On timeout with no pitch started, the client controlling the defense picks a random
            // pitch type and fires OnPitch. Any other client moves itself to ThrowWait. Clearing
            // timer.Active keeps this from repeating.
            if (!gameInfo.isPitchStart && timer.Active && time < timer.Time)
            {
                timer.Active = false;

                if (defenseTeam.isControl)
                {
                    gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                    Module.gameMgr.OnSelectPitchType();
                    gameInterface.ExeDelegate("OnPitch");
                }
                else
                    Module.gameMgr.SetGameState(GameStateType.ThrowWait, false);
            }
        }

        protected override void OnEnterThrowRelease()
        {
            base.OnEnterThrowRelease();

            float time = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);
            gameInfo.pitchAndStealTime = time;
        }

        protected override void OnUpdateThrowRelease()
        {
            // The base update runs before the pause check, so it still runs while paused.
            base.OnUpdateThrowRelease();

            if (Module.gameMgr.gameInfo.pause) { return; }

            float time = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);
            gameInfo.pitchAndStealTime = time - timer.Time;

            // Like Ready2Hit, this acts once the limit has passed with the pitch not started
            // and the timer active.
            if (!gameInfo.isPitchStart && timer.Active && time < timer.Time)
            {
                timer.Active = false;

                if (defenseTeam.isControl)
                {
                    gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                    Module.gameMgr.OnSelectPitchType();
                    // Same timeout handling as Ready2Hit, but it fires the OnPitchRelease delegate
                    // instead of OnPitch.
                    gameInterface.ExeDelegate("OnPitchRelease");
                }
                else
                    Module.gameMgr.SetGameState(GameStateType.ThrowWait, false);
            }
        }

        protected override void OnEnterThrowWait()
        {
            base.OnEnterThrowWait();
        }

        /// <summary>
        /// Runs on every update in ThrowWait. The defending side's client sends pitcher-complete,
        /// and an AI defense first picks a random pitch type. The attacking side's client sends
        /// batter-complete, so a client running both sides sends both.
        /// </summary>
        protected override void OnUpdateThrowWait()
        {
            timer.Active = false;

            if (defenseTeam.isControl || defenseTeam.isAI)
            {
                if (defenseTeam.isAI)
                {
                    gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                    Module.gameMgr.OnSelectPitchType();
                }

                matchProtocol.OnSend_N_MATCH_PREPARE2THROW_PITCHER_COMPLETE();
            }
            if (attackTeam.isControl || attackTeam.isAI)
            {
                matchProtocol.OnSend_N_MATCH_PREPARE2THROW_BATTER_COMPLETE();
            }
        }

        protected override void OnEnterHit()
        {
            base.OnEnterHit();

            // Only the client that controls the batting side or runs it as AI reports the hit, so the server gets it once.
            if (attackTeam.isControl || attackTeam.isAI)
            {
                Instance.matchProtocol.OnSend_N_MATCH_HIT();
            }
        }

        protected override void OnEnterThrowEnd()
        {
            base.OnEnterThrowEnd();

            // Only the attacking side's client marks its throw as ended and sends THROWEND.
            if (attackTeam.isControl || attackTeam.isAI)
            {
                gameInfo.isAttackThrowEnd = true;

                // 던지기 종료
                matchProtocol.OnSend_N_MATCH_THROWEND();
            }

            // The steal is handed to the defense core on every client, whichever side it runs.
            if (gameInfo.isSteal)
            {
                Module.gameMgr.defenseCoreMgr.OnSteal();
            }
        }

        protected override void OnUpdateThrowEnd()
        {
            // 스틸일 경우 아웃될 때까지 기다림
            if (gameInfo.isSteal && gameInfo.outCount < 3) { return; }

            // 투구종료시간이 지난 후 턴종료
            if (timer.Time < GetPlayTime(GameStateType.ThrowEnd)) { return; }

            // After the wait, InPlayEnd is reported to the server rather than changing state here.
            timer.Active = false;
            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
        }

        protected override void OnEnterTurnEnd()
        {
            base.OnEnterTurnEnd();

            // The match situation is sent before sendSituation is destroyed; ChangePlayer entry
            // repeats the same pair.
            matchProtocol.OnSend_N_MATCH_SITUATION();
            Module.gameMgr.sendSituation.Destroy();
        }

        protected override void OnUpdateTurnEnd()
        {
            // 타임라인 종료 시
            if (GetPlayTime(GameStateType.TurnEnd) < timer.Time)
            {
                timer.Active = false;

                // The user's play pattern is sent ahead of the TurnEndComplete status.
                matchProtocol.OnSend_N_MATCH_PLAYPATTERN(Module.gameMgr.userPlayPattern);
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.TurnEndComplete);
            }
        }

        protected override void OnExitTurnEnd()
        {
            base.OnExitTurnEnd();

            // A side still run as AI while its player's status is Play goes back to Player
            // control, and mainClient is cleared. Each side is checked independently.
            if (defenseTeam.isAI && defenseTeam.matchPlayerState == MatchPlayerStatus.Play)
            {
                Module.gameMgr.gameInfo.mainClient = false;
                defenseTeam.controlType = ControlType.Player;
            }
            if (attackTeam.isAI && attackTeam.matchPlayerState == MatchPlayerStatus.Play)
            {
                Module.gameMgr.gameInfo.mainClient = false;
                attackTeam.controlType = ControlType.Player;
            }
        }

        protected override void OnUpdateControl()
        {
            // While turn end is not allowed the timer is pinned at 0, so the Control play time
            // only counts from when turn end becomes allowed.
            if (!IsEnabledTurnEnd())
            {
                // 턴종료가 불가한 상태
                timer.Time = 0f;
                return;
            }

            if (GetPlayTime(GameStateType.Control) < timer.Time)
            {
                // this client의 투구가 종료됨
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
                Module.gameMgr.SetGameState(GameStateType.ControlEnd, false);
            }
        }

        protected override void OnUpdateHomeRun()
        {
            // 홈런연출 타임 경과 시
            if (GetPlayTime(GameStateType.HomeRun) < timer.Time)
            {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
            }
        }

        protected override void OnUpdateScore()
        {
            // 스코어 연출 타임 경과 시
            if (GetPlayTime(GameStateType.Score) < timer.Time)
            {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.ScoreComplete);
            }
        }

        protected override void OnEnterChangeInningEnd()
        {
        }

        /// <summary>
        /// No wait applies: the first update in this state reports ChangeInningComplete.
        /// </summary>
        protected override void OnUpdateChangeInningEnd()
        {
            timer.Active = false;
            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.ChangeInningComplete);
        }

        protected override void OnEnterChangePlayer()
        {
            base.OnEnterChangePlayer();
            matchProtocol.OnSend_N_MATCH_SITUATION();
            Module.gameMgr.sendSituation.Destroy();
        }

        protected override void OnUpdateChangePlayer()
        {
            // 교체선수 등장대사 출력 끝난 후
            if (GetPlayTime(GameStateType.ChangePlayer) < timer.Time)
            {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.ChangePlayerComplete);
            }
        }

        protected override void OnEnterGameExit()
        {
            base.OnEnterGameExit();
        }

        protected override void OnEnterPause()
        {
            base.OnEnterPause();
        }

        protected override void OnUpdatePause()
        {
            base.OnUpdatePause();

            float time = IngameCommonTBL.GetData(IngameCommonData.VsUser_SubstituteTime);

            // Shows the time left in the substitute window, counting down from the table value.
            gameInfo.changePlayerTime = time - timer.Time;

            if (time < timer.Time)
            {
                timer.Active = false;

                // When the window runs out, only the client that started the pause sends the
                // request that ends it.
                if (gameInfo.isMyPause)
                {
                    matchProtocol.OnSend_N_MATCH_PAUSE(false, Module.gameMgr.awayTeam.isMyTeam, false);
                }
            }
        }
    }
    #endregion
}
