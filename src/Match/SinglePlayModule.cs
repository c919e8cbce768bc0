using UnityEngine;

namespace Match
{
	/// <summary>
	/// The user plays his side against the computer on this device: the match moves on by the
	/// state times, the computer side acting at once and the user's side by his input.
	/// </summary>
	public class SinglePlayModule : BasePlayModule
	{
		public SinglePlayModule() : base() { }

		public override bool Initialize(GameManager gm)
		{
			base.Initialize(gm);
			gameCamera.SetLock(true);
			return true;
		}

		public override PlayModuleType GetModuleType()
		{
			return PlayModuleType.SinglePlay;
		}

		public override void OnEnter(GameStateType state)
		{
			base.OnEnter(state);

			if (false == gameMgr.isSimulation)
				Time.timeScale = CalcTimeScale(state);
		}
	}
}
