using UnityEngine;
using UnityEngine.Events;

namespace Unit
{
	/// <summary>
	/// Moves a UI between its begin and end positions over duration, after delayTime; fires
	/// onTweenComplete, with the direction it played (true: forward), when it arrives.
	/// </summary>
	public class UnitTweener : MonoBehaviour
	{
		[SerializeField] private RectTransform target = null;
		[SerializeField] private Vector2 beginPosition = Vector2.zero;
		[SerializeField] private Vector2 endPosition = Vector2.zero;
		[SerializeField] private float duration = 0.3f;

		public float delayTime = 0f;
		public UnityEvent<bool> onTweenComplete = new UnityEvent<bool>();

		private bool isPlaying = false;
		private bool isForward = true;
		private float elapsed = 0f;

		private RectTransform rt { get { return (null != target) ? target : transform as RectTransform; } }

		public void SetBeginState()
		{
			isPlaying = false;
			Move(0f);
		}

		/// <summary>
		/// Jumps to the end state (forward) or the begin state.
		/// </summary>
		public void Set(bool forward)
		{
			isPlaying = false;
			Move(forward ? 1f : 0f);
		}

		public void Play()
		{
			Play(true);
		}

		public void Play(bool forward)
		{
			isForward = forward;
			elapsed = 0f;
			isPlaying = true;
		}

		public void PlayForward()
		{
			Play(true);
		}

		public void PlayReverse()
		{
			Play(false);
		}

		void Update()
		{
			if (false == isPlaying)
				return;

			elapsed += Time.deltaTime;
			float rate = (0f < duration) ? Mathf.Clamp01((elapsed - delayTime) / duration) : (delayTime <= elapsed ? 1f : 0f);
			Move(isForward ? rate : 1f - rate);

			if (1f <= rate)
			{
				isPlaying = false;
				onTweenComplete.Invoke(isForward);
			}
		}

		private void Move(float rate)
		{
			if (null != rt)
				rt.anchoredPosition = Vector2.Lerp(beginPosition, endPosition, rate);
		}
	}
}
