/*
 * An automation step: Enter tries to send a recharter request and stops the player with a log
 * message if that fails. Execute waits until the main WaitingUI exists and is inactive, then moves
 * to MatchCheck.
 */
using MyClub;

namespace League.Auto
{
    public class _Recharter : Base
    {
        public _Recharter() : base(Step.Recharter) { }

        public override void Enter()
        {
            base.Enter();
            if (!OnSendRecharter())
            {
                LOG(StringData.STR_CHALLENGE_CHECKTIME);
                player.Stop();
                return;
            }
        }

        public override void Execute()
        {
            base.Execute();

            // When WaitingUI.main is null, the step waits and does not advance.
            if (null != WaitingUI.main && false == WaitingUI.main.isActive)
            {
                player.Next(Step.MatchCheck);
            }
        }

        public override void Exit()
        {
            base.Exit();
        }

        bool OnSendRecharter()
        {
            return false;
        }
    }
}
