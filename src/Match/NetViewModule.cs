/*
 * A spectator version of NetPlayModule. Initialize reports View status and sets both teams to AI.
 * Most inherited phase-end handlers run only when gameInfo.mainClient is set, so a viewing client
 * reports phase completion only as the main client. Ready2Hit and Pause are replaced with simpler
 * main-client actions.
 */
namespace Match
{
    public class NetViewModule : NetPlayModule
    {
        #region Initializer

        public NetViewModule() : base() { }

        MatchProtocol matchProtocol
        {
            get
            {
                return Instance.matchProtocol;
            }
        }

        public override bool Initialize(GameManager gm)
        {
            // NetPlayModule.Initialize runs first and has already sent a status and set a team to
            // Player. The status and AI control set here come after it.
            base.Initialize(gm);

            if (gameInfo.matchStatus == MatchStatus.Max)
            {
                matchProtocol.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.Loading);
                gameCamera.ActiveCamera(CameraType.GameStart_Wait_01,false);
            }
            else
            {
                matchProtocol.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.View);

                // Both teams are set to AI, overriding the Player control set in
                // NetPlayModule.Initialize.
                Module.gameMgr.awayTeam.controlType = ControlType.AI;
                Module.gameMgr.homeTeam.controlType = ControlType.AI;
            }

            return true;
        }

        public override void Destroy() { }

        #endregion

        #region API

        public override PlayModuleType GetModuleType() { return PlayModuleType.NetView; }

        #endregion

        #region Life Cycle

        public override void OnEnter(GameStateType state)
        {
            base.OnEnter(state);

            UnityEngine.Time.timeScale = CalcTimeScale(state);
        }

        public override void OnUpdate(GameStateType state)
        {
            base.OnUpdate(state);
        }

        public override void OnExit(GameStateType state)
        {
            base.OnExit(state);
        }

        protected override void OnUpdateAttackLineupInfo()
        {
            if (gameInfo.mainClient)
            {
                base.OnUpdateAttackLineupInfo();
            }
        }

        protected override void OnUpdateReady2Hit()
        {
            // There is no countdown here. The main client picks a random pitch type and goes
            // straight to ThrowWait, and other clients do nothing, so pitchAndStealTime is not
            // updated.
            if (gameInfo.mainClient)
            {
                timer.Active = false;

                gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                Module.gameMgr.OnSelectPitchType();
                Module.gameMgr.SetGameState(GameStateType.ThrowWait, false);
            }
        }

        protected override void OnUpdateThrowEnd()
        {
            if (gameInfo.mainClient)
            {
                base.OnUpdateThrowEnd();
            }
        }

        protected override void OnUpdateTurnEnd()
        {
            if (gameInfo.mainClient)
            {
                base.OnUpdateTurnEnd();
            }
        }

        protected override void OnUpdateControl()
        {
            if (gameInfo.mainClient)
            {
                base.OnUpdateControl();
            }
        }

        protected override void OnUpdateHomeRun()
        {
            if (gameInfo.mainClient)
            {
                base.OnUpdateHomeRun();
            }
        }

        protected override void OnUpdateScore()
        {
            if (gameInfo.mainClient)
            {
                base.OnUpdateScore();
            }
        }

        protected override void OnUpdateChangeInningEnd()
        {
            if (gameInfo.mainClient)
            {
                base.OnUpdateChangeInningEnd();
            }
        }

        protected override void OnUpdateChangePlayer()
        {
            if (gameInfo.mainClient)
            {
                base.OnUpdateChangePlayer();
            }
        }

        protected override void OnUpdatePause()
        {
            // The substitute countdown is updated on every client.
            float time = IngameCommonTBL.GetData(IngameCommonData.VsUser_SubstituteTime);

            gameInfo.changePlayerTime = time - timer.Time;

            // The main client sends the pause-end request on every update, without waiting for the
            // substitute window to run out.
            if (gameInfo.mainClient)
            {
                matchProtocol.OnSend_N_MATCH_PAUSE(false, Module.gameMgr.awayTeam.isMyTeam, false);
            }
        }
        #endregion
    }
}
