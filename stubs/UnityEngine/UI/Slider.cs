// Stands in for Unity's UI (UGUI): Slider, a value kept between minValue and maxValue.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float>
		{
		}

		[SerializeField]
		float m_MinValue;

		[SerializeField]
		float m_MaxValue = 1f;

		[SerializeField]
		bool m_WholeNumbers;

		[SerializeField]
		protected float m_Value;

		[SerializeField]
		SliderEvent m_OnValueChanged = new SliderEvent();

		public RectTransform fillRect { get; set; }
		public RectTransform handleRect { get; set; }

		public float minValue
		{
			get { return m_MinValue; }
			set
			{
				m_MinValue = value;
				Set(m_Value);
			}
		}

		public float maxValue
		{
			get { return m_MaxValue; }
			set
			{
				m_MaxValue = value;
				Set(m_Value);
			}
		}

		public bool wholeNumbers
		{
			get { return m_WholeNumbers; }
			set
			{
				m_WholeNumbers = value;
				Set(m_Value);
			}
		}

		public virtual float value
		{
			get { return wholeNumbers ? Mathf.Round(m_Value) : m_Value; }
			set { Set(value); }
		}

		public float normalizedValue
		{
			get { return Mathf.Approximately(minValue, maxValue) ? 0 : Mathf.InverseLerp(minValue, maxValue, value); }
			set { this.value = Mathf.Lerp(minValue, maxValue, value); }
		}

		public SliderEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public virtual void SetValueWithoutNotify(float input)
		{
			Set(input, false);
		}

		float ClampValue(float input)
		{
			float newValue = Mathf.Clamp(input, minValue, maxValue);
			if (wholeNumbers)
				newValue = Mathf.Round(newValue);
			return newValue;
		}

		protected virtual void Set(float input, bool sendCallback = true)
		{
			float newValue = ClampValue(input);
			if (m_Value == newValue)
				return;
			// Unity also moves fillRect and handleRect to the new value here and takes pointer
			// drags; this stub does neither.
			m_Value = newValue;
			if (sendCallback)
				m_OnValueChanged.Invoke(newValue);
		}
	}
}
