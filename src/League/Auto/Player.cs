/*
 * Drives an automatic sequence of steps. Steps are registered with Add, which attaches each to
 * this player; Next switches the current step, Update runs it each tick while playing, and Stop
 * exits it and tells the control UI. Steps report logging back through LOG to the same control.
 */
namespace League.Auto
{
    /// <summary>
    /// Runs the steps of the automatic play one after another and reports to its control UI.
    /// </summary>
    public class Player
    {
        private TStateManager<Step> stepMgr = new TStateManager<Step>();
        private IControl control;

        public Player(IControl control)
        {
            this.control = control;
        }

        public bool isPlaying { get; private set; }

        public void Add(Base step)
        {
            // Attached before registration, so the step already knows its player when it is stored
            // under its own step key.
            step.Attach(this);
            stepMgr.Add(step.step, step);
        }

        public void Next(Step step)
        {
            // isPlaying takes ChangeState's return value, so a step that cannot be entered stops
            // playback.
            isPlaying = stepMgr.ChangeState(step);
        }

        public void Update()
        {
            if (isPlaying)
                stepMgr.currentState.Execute();
        }

        public void Stop()
        {
            // Returns early when idle, so Exit and OnBreakUI run at most once per stop.
            if (false == isPlaying)
                return;

            isPlaying = false;
            stepMgr.currentState.Exit();
            control.OnBreakUI();
        }

        public void LOG(Step step, string logInfo)
        {
            control.OnLOG(step, logInfo);
        }
    }
}
