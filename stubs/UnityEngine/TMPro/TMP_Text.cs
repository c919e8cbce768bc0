// Stands in for TextMeshPro (TMPro): TMP_Text and TextMeshProUGUI, labels holding their string.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
	{
		[SerializeField]
		protected string m_text = string.Empty;

		public virtual string text
		{
			get { return m_text; }
			set { m_text = value ?? string.Empty; }
		}
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}
}
