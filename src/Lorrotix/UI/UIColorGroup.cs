/*
 * Groups a fixed array of UI elements so that one call moves all of them to a color state: for
 * each element, every UISprite, UILabel and UITexture on it applies its units for that state. The
 * extension methods look for the group only on the given object itself and do nothing when it has
 * none.
 */
using UnityEngine;

namespace Lorrotix.UI
{
	[AddComponentMenu("Lorrotix/UI/UIColorGroup")]
	public class UIColorGroup : MonoBehaviour
	{
		////////////////////////////////////////////////////////////////
		/// \region define & variable

		[SerializeField]
		private RectTransform[] uis;

		///////////////////////////////////////
		#region >> Value

		public RectTransform this[int i]
		{
			// A missing array or an out-of-range index yields null, which Set(state, index) treats
			// as nothing to do.
			get { return uis == null || i < 0 || i >= uis.Length ? null : uis[i]; }
		}

		#endregion >> Value

		////////////////////////////////////////////////////////////////
		#region >> Public Function

		public void Set(ColorUnit.State state)
		{
			for (int i = 0; i < uis.Length; ++i)
			{
				Set(state, i);
			}
		}

		public void Set(ColorUnit.State state, int index)
		{
			if (null == this[index])
				return;

			// Unlike ColorUnitUtility.SetColorUnit, which stops at the first component type it
			// finds, this applies all three kinds when present.
			UISprite sprite = this[index].GetComponent<UISprite>();
			UILabel label = this[index].GetComponent<UILabel>();
			UITexture texture = this[index].GetComponent<UITexture>();

			if (null != sprite)
				sprite.SetColorOption(state);

			if (null != label)
				label.SetColorOption(state);

			if (null != texture)
				texture.SetColorOption(state);
		}

		#endregion >> Public Function
	}

	public static class UIColorGroupUtil
	{
		/// <summary>
		/// Searches the given object only, not its children or parents.
		/// </summary>
		public static void SetColorOptionGroup(this GameObject gameObject, ColorUnit.State state)
		{
			if (null == gameObject)
				return;

			UIColorGroup group = gameObject.GetComponent<UIColorGroup>();

			if (null == group)
				return;

			group.Set(state);
		}

		public static void SetColorOptionGroup(this Transform transform, ColorUnit.State state)
		{
			if (null == transform)
				return;

			UIColorGroup group = transform.GetComponent<UIColorGroup>();

			if (null == group)
				return;

			group.Set(state);
		}

		public static void SetColorOptionGroup(this RectTransform rectTransform, ColorUnit.State state)
		{
			if (null == rectTransform)
				return;

			UIColorGroup group = rectTransform.GetComponent<UIColorGroup>();

			if (null == group)
				return;

			group.Set(state);
		}
	}
}
