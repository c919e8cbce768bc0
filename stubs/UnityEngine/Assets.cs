// Stands in for the Unity engine: asset types (sprites, textures, materials, fonts, clips), blank placeholders that keep their name.
namespace UnityEngine
{
	public enum FontStyle
	{
		Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3
	}

	public enum TextAnchor
	{
		UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8
	}

	public class Texture : Object
	{
		public int width { get; protected set; } = 2;
		public int height { get; protected set; } = 2;
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		internal static Sprite Placeholder(string name)
		{
			return new Sprite { texture = new Texture2D(2, 2) { name = name }, rect = new Rect(0f, 0f, 2f, 2f), name = name };
		}
	}

	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
		/// <summary>
		/// Empty here; Unity stores the value on the material.
		/// </summary>
		public void SetFloat(string name, float value) { }
		public void SetTexture(string name, Texture value) { }
	}

	public sealed class Shader : Object
	{
		/// <summary>
		/// Never null; Unity gives null for an unknown shader name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public sealed class Font : Object
	{
	}

	public sealed class AudioClip : Object
	{
		/// <summary>
		/// Always 0; Unity gives the clip's length in seconds.
		/// </summary>
		public float length { get { return 0f; } }
	}

	public sealed class AnimationClip : Object
	{
		public float length { get { return 0f; } }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(m_Bytes); } }
		public override string ToString() { return text; }
	}
}
