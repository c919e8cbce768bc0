// Stands in for Unity's UI (UGUI): Dropdown, a list of options with one chosen.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	/// <summary>
	/// This stub has no template or popup list, so the list never opens and a choice is made only
	/// through value or SetValueWithoutNotify.
	/// </summary>
	public class Dropdown : Selectable
	{
		[Serializable]
		public class OptionData
		{
			public OptionData()
			{
			}

			public OptionData(string text)
			{
				this.text = text;
			}

			public OptionData(Sprite image)
			{
				this.image = image;
			}

			public OptionData(string text, Sprite image)
			{
				this.text = text;
				this.image = image;
			}

			public string text { get; set; }
			public Sprite image { get; set; }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int>
		{
		}

		[SerializeField]
		Text m_CaptionText;

		Image m_CaptionImage;

		[SerializeField]
		int m_Value;

		List<OptionData> m_Options = new List<OptionData>();

		[SerializeField]
		DropdownEvent m_OnValueChanged = new DropdownEvent();

		public Text captionText
		{
			get { return m_CaptionText; }
			set
			{
				m_CaptionText = value;
				RefreshShownValue();
			}
		}

		public List<OptionData> options
		{
			get { return m_Options; }
			set
			{
				m_Options = value;
				RefreshShownValue();
			}
		}

		public DropdownEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public int value
		{
			get { return m_Value; }
			set { Set(value, true); }
		}

		public void SetValueWithoutNotify(int input)
		{
			Set(input, false);
		}

		void Set(int value, bool sendCallback)
		{
			if (m_Value == value || options.Count == 0)
				return;
			m_Value = Mathf.Clamp(value, 0, options.Count - 1);
			RefreshShownValue();
			if (sendCallback)
				m_OnValueChanged.Invoke(m_Value);
		}

		public void RefreshShownValue()
		{
			OptionData data = m_Value >= 0 && m_Value < options.Count ? options[m_Value] : new OptionData();
			if (m_CaptionText != null)
				m_CaptionText.text = data.text ?? string.Empty;
			if (m_CaptionImage != null)
			{
				m_CaptionImage.sprite = data.image;
				m_CaptionImage.enabled = data.image != null;
			}
		}

		public void AddOptions(List<OptionData> options)
		{
			this.options.AddRange(options);
			RefreshShownValue();
		}

		public void AddOptions(List<string> options)
		{
			foreach (string option in options)
				this.options.Add(new OptionData(option));
			RefreshShownValue();
		}

		public void AddOptions(List<Sprite> options)
		{
			foreach (Sprite option in options)
				this.options.Add(new OptionData(option));
			RefreshShownValue();
		}

		public void ClearOptions()
		{
			options.Clear();
			m_Value = 0;
			RefreshShownValue();
		}

		protected override void Start()
		{
			base.Start();
			RefreshShownValue();
		}
	}
}
