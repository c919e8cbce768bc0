// Stands in for the Unity engine: SpriteAtlas, handing out blank sprites that keep their names.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
	public class SpriteAtlas : Object
	{
		readonly Dictionary<string, Sprite> m_Sprites = new Dictionary<string, Sprite>();

		public int spriteCount { get { return m_Sprites.Count; } }
		public Sprite GetSprite(string name)
		{
			Sprite s;
			if (!m_Sprites.TryGetValue(name, out s))
			{
				s = Sprite.Placeholder(name);
				m_Sprites[name] = s;
			}
			return s;
		}
	}
}
