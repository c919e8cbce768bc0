// Stands in for Unity's UI (UGUI): InputField, an editable string shown through its Text.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		public enum ContentType
		{
			Standard,
			Autocorrected,
			IntegerNumber,
			DecimalNumber,
			Alphanumeric,
			Name,
			EmailAddress,
			Password,
			Pin,
			Custom
		}

		[Serializable]
		public class SubmitEvent : UnityEvent<string>
		{
		}

		[Serializable]
		public class OnChangeEvent : UnityEvent<string>
		{
		}

		[SerializeField]
		protected Text m_TextComponent;

		[SerializeField]
		protected Graphic m_Placeholder;

		[SerializeField]
		protected string m_Text = string.Empty;

		[SerializeField]
		int m_CharacterLimit;

		[SerializeField]
		SubmitEvent m_OnEndEdit = new SubmitEvent();

		[SerializeField]
		OnChangeEvent m_OnValueChanged = new OnChangeEvent();

		/// <summary>
		/// Here contentType only turns shown text into asterisks for Password and Pin, while Unity
		/// also checks each character against the content type when text is set.
		/// </summary>
		public ContentType contentType { get; set; }
		public bool readOnly { get; set; }
		[field: NonSerialized]
		public bool isFocused { get; private set; }

		public Text textComponent
		{
			get { return m_TextComponent; }
			set
			{
				m_TextComponent = value;
				UpdateLabel();
			}
		}

		public Graphic placeholder
		{
			get { return m_Placeholder; }
			set
			{
				m_Placeholder = value;
				UpdateLabel();
			}
		}

		public int characterLimit
		{
			get { return m_CharacterLimit; }
			set
			{
				m_CharacterLimit = Math.Max(0, value);
				SetText(m_Text, true);
			}
		}

		public SubmitEvent onEndEdit
		{
			get { return m_OnEndEdit; }
			set { m_OnEndEdit = value; }
		}

		public OnChangeEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public string text
		{
			get { return m_Text; }
			set { SetText(value, true); }
		}

		public void SetTextWithoutNotify(string input)
		{
			SetText(input, false);
		}

		void SetText(string value, bool sendCallback)
		{
			value = value ?? string.Empty;
			if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit)
				value = value.Substring(0, m_CharacterLimit);
			if (m_Text == value)
				return;
			m_Text = value;
			if (sendCallback)
				m_OnValueChanged.Invoke(m_Text);
			UpdateLabel();
		}

		public void ActivateInputField()
		{
			if (IsActive() && IsInteractable())
				isFocused = true;
		}

		public void DeactivateInputField()
		{
			if (!isFocused)
				return;
			isFocused = false;
			m_OnEndEdit.Invoke(m_Text);
		}

		public override void OnSelect(BaseEventData eventData)
		{
			base.OnSelect(eventData);
			ActivateInputField();
		}

		public override void OnDeselect(BaseEventData eventData)
		{
			DeactivateInputField();
			base.OnDeselect(eventData);
		}

		// Typed input from the start: the text is entered whole and editing ends as on submit.
		public void Submit(string value)
		{
			ActivateInputField();
			if (!isFocused)
				return;
			if (!readOnly)
				text = value;
			DeactivateInputField();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			UpdateLabel();
		}

		protected override void OnDisable()
		{
			isFocused = false;
			base.OnDisable();
		}

		void UpdateLabel()
		{
			if (m_Placeholder != null)
				m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
			if (m_TextComponent != null)
				m_TextComponent.text = contentType == ContentType.Password || contentType == ContentType.Pin ? new string('*', m_Text.Length) : m_Text;
		}
	}
}
