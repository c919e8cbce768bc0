/*
 * Interpolates a float from a start value to an end value over a set time in Update. Each
 * intermediate value goes to onPlaying and the end value goes once to onFinish.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Unit
{
	public class TweenValue : MonoBehaviour
	{
		public float timeValue { get; private set; }
		public float startValue { get; private set; }
		public float endValue { get; private set; }
		public float deltaValue { get; private set; }

		public bool isPlaying { get; private set; }

        public Action<float> onPlaying { get; set; }
		public Action<float> onFinish { get; set; }

		public void Update()
		{
			if (false == isPlaying)
				return;

			// Progress grows by elapsed time times 1/time. Dividing deltaTime by timeScale keeps
			// the pace in real time: with time 2 at 60 fps it adds about 0.0083 per frame.
			deltaValue += (Time.deltaTime / Time.timeScale) * timeValue;
			// Clamped to 1 so the finish branch is reached.
			deltaValue = Mathf.Min(deltaValue, 1.0f);

			float value = Mathf.Lerp(startValue, endValue, deltaValue);

			bool isFinish = (deltaValue >= 1.0f);
			if (isFinish)
			{
				// Stop runs before onFinish, so the callback can call Play to start a new run.
				Stop();
				if (null != onFinish)
				{
					onFinish(endValue);
				}
			}
			else
			{
				if (null != onPlaying)
				{
					onPlaying(value);
				}
			}
		}

		public void Reset()
		{
			timeValue = 0.0f;
			startValue = 0.0f;
			endValue = 0.0f;
			deltaValue = 0.0f;

			isPlaying = false;
			onPlaying = null;
			onFinish = null;
		}

        /// <summary>
        /// 값을 from에서 to로 time초 동안 변경하라.
        /// </summary>
		public void Play(float startValue, float endValue, float time = 1.0f)
		{
			timeValue = 1.0f / time;
			this.startValue = startValue;
			this.endValue = endValue;
			
			deltaValue = 0.0f;
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
