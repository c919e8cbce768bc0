// Stands in for Unity's UI (UGUI): Text, a label holding its string and font settings.
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		static readonly Regex Tags = new Regex("<[^>]*>");

		[SerializeField]
		protected string m_Text = string.Empty;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? string.Empty; }
		}

		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public float lineSpacing { get; set; } = 1f;
		public bool supportRichText { get; set; } = true;
		public bool resizeTextForBestFit { get; set; }

		string plainText
		{
			get { return supportRichText ? Tags.Replace(m_Text, string.Empty) : m_Text; }
		}

		// Sized as if every glyph were half the font size wide and one font size high.
		public virtual float preferredWidth
		{
			get
			{
				int longest = 0;
				foreach (string line in plainText.Split('\n'))
					longest = Mathf.Max(longest, line.Length);
				return longest * fontSize * 0.5f;
			}
		}

		public virtual float preferredHeight
		{
			get { return plainText.Split('\n').Length * fontSize * lineSpacing; }
		}
	}
}
