/*
 * Sets Unity's global time scale from CalcTimeScale each time a game state is entered, after the
 * base entry logic has run. The rest of its behaviour comes from SingleHighlightModule:
 * initialize, update and exit only forward to the base, and Destroy does nothing.
 */
namespace Match
{
    public class NetHighlightModule : SingleHighlightModule
    {
        #region Initializer

        public NetHighlightModule() : base() { }

        public override bool Initialize(GameManager gm)
        {
            base.Initialize(gm);

            return true;
        }

        public override void Destroy() { }

        #endregion

        #region API

        public override PlayModuleType GetModuleType() { return PlayModuleType.NetHighlight; }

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
        #endregion
    }
}
