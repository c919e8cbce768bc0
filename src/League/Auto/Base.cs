namespace League.Auto
{
    /// <summary>
    /// One step of the automatic play; the player runs it and moves to the next step.
    /// </summary>
    public abstract class Base : IState
    {
        public Base(Step step)
        {
            this.step = step;
        }

        public Step step { get; private set; }
        protected Player player { get; private set; }

        public void Attach(Player player)
        {
            this.player = player;
        }

        public virtual void Enter() { }
        public virtual void Execute() { }
        public virtual void Exit() { }

        protected void LOG(int stringID)
        {
            player.LOG(step, Manage.Utility.GetString(stringID));
        }
    }
}
