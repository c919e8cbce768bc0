/*
 * Runs a match in watch mode, with both teams controlled by AI. Initialize hands both teams to AI,
 * moves a manager whose state is still None to MatchInfo, unlocks the camera and, in single play
 * style, sends the View play type. Time scale is read per game state from the autoplay speed
 * entries. In Ready2Hit the defending pitcher picks a random pitch and the state moves on to
 * ThrowWait at once.
 */
using UnityEngine;

namespace Match 
{
    public class SingleViewModule : SinglePlayModule
    {
        public SingleViewModule()
        {

        }

        public override bool Initialize(GameManager gm)
        {
            base.Initialize(gm);

            Module.gameMgr.awayTeam.controlType = ControlType.AI;
            Module.gameMgr.homeTeam.controlType = ControlType.AI;
            // A state other than None is kept as it is.
            if (Module.gameMgr.GetGameState() == GameStateType.None)
            {
                Module.gameMgr.SetGameState(GameStateType.MatchInfo, false);
            }
            gameCamera.SetLock(false);

            if (gameInfo.playStyle == PlayStyle.Single)
            {
                GameKeeper.OnSend_INGAME_PLAYTYPE(PlayType.View);
            }
            return true;
        }

        public override void Destroy()
        {
        }

        public override PlayModuleType GetModuleType()
        {
            return PlayModuleType.SingleView;
        }

        protected override float CalcTimeScale(GameStateType state)
        {
            // Throw uses the throw speed, Ready2Hit and ThrowWait the general speed, and every
            // other state the defense speed.
            switch (state)
            {
                case GameStateType.Throw:
                    return GameSpeedTBL.GetData(GameSpeedType.AutoPlay_Throw_Speed);
                case GameStateType.Ready2Hit:
                case GameStateType.ThrowWait:
                    return GameSpeedTBL.GetData(GameSpeedType.AutoPlay_Speed);
                default:
                    return GameSpeedTBL.GetData(GameSpeedType.AutoPlay_Defense_Speed);
            }
        }

        protected override void OnEnterReady2Hit()
        {
            base.OnEnterReady2Hit();
            if (gameCamera.curViewCamera != CameraType.Max)
                gameCamera.ActiveViewCamera();
        }

        protected override void OnUpdateReady2Hit()
        {
            // The pitch is chosen at random, so no player input is awaited here.
            gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();

            Module.gameMgr.OnSelectPitchType();
            Module.gameMgr.SetGameState(GameStateType.ThrowWait, false);
        }
    }
}
