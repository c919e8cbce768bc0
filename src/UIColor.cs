using UnityEngine;

/// <summary>
/// A UI text colour: written as a hex "rrggbb" code or wrapped around a text as a rich text tag.
/// </summary>
public struct UIColor
{
	public float r;
	public float g;
	public float b;

	public UIColor(float r, float g, float b)
	{
		this.r = r;
		this.g = g;
		this.b = b;
	}

	public static implicit operator UIColor(Color color)
	{
		return new UIColor(color.r, color.g, color.b);
	}

	public override string ToString()
	{
		return string.Format("{0:x2}{1:x2}{2:x2}", ToByte(r), ToByte(g), ToByte(b));
	}

	public string ToString(string text)
	{
		return string.Format("<color=#{0}>{1}</color>", ToString(), text);
	}

	static int ToByte(float value)
	{
		return Mathf.Clamp((int)System.Math.Round(value * 255f), 0, 255);
	}
}
