// Replaces DOTween's manager: runs every live tween each frame on scaled time, then completes and kills it.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> s_Tweens = new List<Tween>();

		static DOTween()
		{
			Plugins.FrameLoop.Add(Update);
		}

		internal static T Add<T>(T tween) where T : Tween
		{
			s_Tweens.Add(tween);
			return tween;
		}

		// Kills the tweens of target; with complete, each first jumps to its end and calls back.
		internal static int Kill(object target, bool complete)
		{
			int count = 0;
			foreach (Tween tween in s_Tweens.ToArray())
			{
				if (!tween.isActive || !ReferenceEquals(tween.target, target))
					continue;
				++count;
				tween.isActive = false;
				s_Tweens.Remove(tween);
				if (complete)
				{
					tween.apply(1f);
					if (null != tween.onComplete)
						tween.onComplete();
				}
			}
			return count;
		}

		static void Update()
		{
			foreach (Tween tween in s_Tweens.ToArray())
			{
				if (!tween.isActive)
					continue;
				// A tween whose target was destroyed is dropped without a callback.
				Object unityTarget = tween.target as Object;
				if (!ReferenceEquals(unityTarget, null) && unityTarget == null)
				{
					tween.isActive = false;
					s_Tweens.Remove(tween);
					continue;
				}
				if (tween.Step(Time.deltaTime))
				{
					tween.isActive = false;
					s_Tweens.Remove(tween);
					if (null != tween.onComplete)
						tween.onComplete();
				}
			}
		}
	}
}
