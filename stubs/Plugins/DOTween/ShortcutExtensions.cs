// Replaces DOTween's shortcut and settings extensions that the game calls.
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Each shortcut adds a tweener to this stub's DOTween list, which eases it every frame and
	/// sets the anchored position from the start value read on its first update.
	/// </summary>
	public static class ShortcutExtensions
	{
		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			bool started = false;
			Vector2 from = Vector2.zero;
			return NewTweener(target, duration, t =>
			{
				// The start value is taken on the first update, as DOTween does.
				if (!started)
				{
					started = true;
					from = target.anchoredPosition;
				}
				target.anchoredPosition = new Vector2(Move(from.x, endValue.x, t, snapping), Move(from.y, endValue.y, t, snapping));
			});
		}

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			bool started = false;
			float from = 0f;
			return NewTweener(target, duration, t =>
			{
				if (!started)
				{
					started = true;
					from = target.anchoredPosition.y;
				}
				target.anchoredPosition = new Vector2(target.anchoredPosition.x, Move(from, endValue, t, snapping));
			});
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}

		public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
		{
			tween.onComplete = action;
			return tween;
		}

		static Tweener NewTweener(object target, float duration, System.Action<float> apply)
		{
			Tweener tween = new Tweener();
			tween.target = target;
			tween.duration = duration;
			tween.apply = apply;
			return DOTween.Add(tween);
		}

		// Snapping rounds to whole units.
		static float Move(float from, float to, float t, bool snapping)
		{
			float value = from + (to - from) * t;
			return snapping ? Mathf.Round(value) : value;
		}
	}
}
