namespace Replay.Record
{
	/// <summary>
	/// What a recorded play came to: its logged event and the runs and outs it made.
	/// </summary>
	public class Situation
	{
		public int situation;
		public int runs;
		public int outs;

		public void Reset()
		{
			situation = 0;
			runs = 0;
			outs = 0;
		}

		public void Set(Situation data)
		{
			situation = data.situation;
			runs = data.runs;
			outs = data.outs;
		}
	}
}
