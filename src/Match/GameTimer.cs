namespace Match
{
	/// <summary>
	/// Seconds spent in the current state; Active is cleared once a state has acted on its time.
	/// </summary>
	public class GameTimer
	{
		public bool Active;
		public float Time;

		public void Start()
		{
			Active = true;
			Time = 0f;
		}

		public void Update(float deltaTime)
		{
			Time += deltaTime;
		}
	}
}
