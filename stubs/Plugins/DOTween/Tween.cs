// Replaces DOTween's tween classes: a value moved over time by DOTween's update.
using System;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal object target;
		internal float duration;
		internal float elapsed;
		internal bool isActive = true;
		internal TweenCallback onComplete;
		// Sets the value at eased progress 0..1.
		internal Action<float> apply;

		// Advances by deltaTime; returns true when finished.
		internal bool Step(float deltaTime)
		{
			elapsed += deltaTime;
			float t = (duration <= 0f || elapsed >= duration) ? 1f : elapsed / duration;
			// DOTween's default ease, OutQuad.
			apply(t * (2f - t));
			return 1f <= t;
		}
	}

	public class Tweener : Tween
	{
	}
}
