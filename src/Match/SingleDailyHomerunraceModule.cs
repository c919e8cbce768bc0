/*
 * Runs a repeating home-run race on top of SinglePlayModule. Entering MatchInfo jumps straight to
 * Ready2Hit. After a hit the camera follows the ball, and 4 timer seconds later the result is
 * reset and TurnEnd is entered. Leaving HomeRun also goes to TurnEnd. TurnEnd entry zeroes
 * strikes, outs and balls and returns to Ready2Hit, so counts never carry over between swings.
 */
namespace Match
{
    public class SingleDailyHomerunraceModule : SinglePlayModule
    {
        public SingleDailyHomerunraceModule() : base() { }

        #region Initializer
        public override bool Initialize(GameManager gm)
        {
            base.Initialize(gm);

            return true;
        }

        public override void Destroy() { base.Destroy(); }

        #endregion

        #region API

        public override PlayModuleType GetModuleType() { return PlayModuleType.SingleDailyHomerunRace; }

        #endregion

        #region Life Cycle

        public override void OnEnter(GameStateType state)
        {
            base.OnEnter(state);
        }

        public override void OnUpdate(GameStateType state)
        {
            base.OnUpdate(state);
        }

        public override void OnExit(GameStateType state)
        {
            base.OnExit(state);
        }

        #endregion

        #region GameState Processors
        protected override void OnEnterMatchInfo()
        {
            Module.gameMgr.SetGameState(GameStateType.Ready2Hit, false);
        }

        protected override void OnEnterHit()
        {
            // Logs the hit result, then switches to the trace camera aimed at the ball object.
            UnityEngine.Debug.Log(string.Format("[HR] hitresult : ({0})", gameInfo.hitResult));
            Module.gameMgr.gameCamera.ActiveCamera(CameraType.TraceCamera_02);

            gameCamera.SetTarget(ballMgr.ballObject);
        }

        protected override void OnUpdateHit()
        {
            // Once the timer passes 4 seconds, the game and the hit result are reset before
            // TurnEnd, and TurnEnd entry resets them again.
            if (timer.Time > 4f)
            {
                Module.gameMgr.OnReset();
                gameInfo.ResetResult();

                Module.gameMgr.SetGameState(GameStateType.TurnEnd, false);
            }
        }

        protected override void OnExitHit()
        { }

        protected override void OnEnterHomeRun()
        {

        }

        protected override void OnUpdateHomeRun()
        {
        }

        /// <summary>
        /// HomeRun entry and update do nothing, so leaving HomeRun is where the reset and the move
        /// to TurnEnd happen.
        /// </summary>
        protected override void OnExitHomeRun()
        {
            Module.gameMgr.OnReset();
            gameInfo.ResetResult();

            Module.gameMgr.SetGameState(GameStateType.TurnEnd, false);
        }

        protected override void OnEnterTurnEnd()
        {
            Module.gameMgr.OnReset();
            gameInfo.ResetResult();
            // Strike, out and ball counts are zeroed every turn, so the race never reaches a third
            // out.
            gameInfo.SetStrikeCount(0);
            gameInfo.SetOutCount(0);
            gameInfo.SetBallCount(0);
            Module.gameMgr.SetGameState(GameStateType.Ready2Hit, false);
        }

        protected override void OnUpdateTurnEnd()
        { }

        protected override void OnExitTurnEnd()
        { }
        #endregion
    }
}
