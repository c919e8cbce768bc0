/*
 * Defines the per-state color setting used by the UI components, plus helpers that apply it. A
 * ColorUnit holds a state tag, a color ID and an alpha from 0 to 255. Applying it looks the ID up
 * in ColorRegister and sets the graphic's color with that alpha. ColorUnitUtility routes a state
 * to one element's units, or recursively to an object and all its descendants.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	[Serializable]
	public class ColorUnit
	{
		/// <summary>
		/// Values are positional: Normal is 0, Custom0 to Custom9 are 1 to 10, and Blue is 11.
		/// UILabel converts states to and from int, and Unity serializes enums by number, so
		/// inserting an entry renumbers every later one and changes what stored data and cast
		/// values refer to.
		/// </summary>
		public enum State
		{
			Normal,
			Custom0,
			Custom1,
			Custom2,
			Custom3,
			Custom4,
			Custom5,
			Custom6,
			Custom7,
			Custom8,
			Custom9,
			// 한계에 도달할 경우 이 줄만 복사해서 붙여넣기 한 후 숫자만 변경하면 됩니다
			// CUSTOM9 추가할 경우 CUSTOM10으로 하여 붙여넣고 Custom9를 CUSTOM10으로 변경 하시면 됩니다
			Blue,
			COLOR_1,
			COLOR_2,
			ColorA,
			ColorB,
			Custom,
			D4,
			DEFAULT,
			Default,
			Disabled,
			Even,
			Negative,
			Odd,
			Off,
			On,
			Over,
			PointBg,
			Positive,
			Red,
			SELECT,
			Touched,
			Type_Black,
			Type_White,
			color0,
			color1,
		}

		////////////////////////////////////////////////////////////////
		/// \region define & variable

		[SerializeField, HideInInspector]
		private State mState = State.Normal;
		[SerializeField, HideInInspector]
		private int mID = 0;
		/// <summary>
		/// Alpha ranges from 0 to 255 and is divided by 255 when applied; the default of 255 is
		/// fully opaque.
		/// </summary>
		[SerializeField, HideInInspector]
		private int mAlpha = 255;

		////////////////////////////////////////////////////////////////
		#region >> Constructor

		public ColorUnit()
		{
			mState = ColorUnit.State.Normal;
			mID = 0;
			mAlpha = 255;
		}

		public ColorUnit(State state)
		{
			mState = state;
			mID = 0;
			mAlpha = 255;
		}

		#endregion >> Constructor

		////////////////////////////////////////////////////////////////
		#region >> Value

		public State state { get { return mState; } }
		public int colorID { get { return mID; } }
		public int alpha { get { return mAlpha; } }

		#endregion >> Value

		////////////////////////////////////////////////////////////////
		#region >> Private Function

		private Color Get(Color orgColor)
		{
			// When ColorRegister reports no colors, the graphic keeps its current color, alpha
			// included; otherwise the whole color is replaced, and an mAlpha of 128 gives an alpha
			// of about 0.502.
			Color color = orgColor;

			if (0 < ColorRegister.colorSize)
			{
				color = ColorRegister.GetColor(mID);
				color.a = mAlpha / 255.0f;
			}

			return color;
		}

		#endregion >> Private Function

		////////////////////////////////////////////////////////////////
		#region >> Public Function

		public void Set(GameObject target)
		{
			if (null == target)
				return;

			// Only the first matching kind is used, checked as Image, then Text, then RawImage;
			// UISprite, UILabel and UITexture are found through these base types.
			Image image = target.GetComponent<Image>();
			if (null != image)
			{
				Set(image);
				return;
			}

			Text text = target.GetComponent<Text>();
			if (null != text)
			{
				Set(text);
				return;
			}

			RawImage rawImage = target.GetComponent<RawImage>();
			if (null != rawImage)
			{
				Set(rawImage);
				return;
			}
		}

		public void Set<T>(T target) where T : MaskableGraphic
		{
			if (null == target)
				return;

			target.color = Get(target.color);
		}

		public void SetColorTID(int tid)
		{
			mID = tid;
		}

		#endregion >> Public Function
	}

	public static class ColorUnitUtility
	{
		public static void SetColorUnit(this UILabel ui, ColorUnit.State state)
		{
			if (null == ui)
				return;

			ui.SetColorOption(state);
		}

		public static void SetColorUnit(this UISprite ui, ColorUnit.State state)
		{
			if (null == ui)
				return;

			ui.SetColorOption(state);
		}

		public static void SetColorUnit(this UITexture ui, ColorUnit.State state)
		{
			if (null == ui)
				return;

			ui.SetColorOption(state);
		}

		public static void SetColorUnit(this GameObject go, ColorUnit.State state)
		{
			if (null == go)
				return;

			// An object with several of these components gets only its UISprite updated, or
			// failing that its UILabel, or failing that its UITexture.
			if (null != go.GetComponent<UISprite>())
			{
				SetColorUnit(go.GetComponent<UISprite>(), state);
			}
			else if (null != go.GetComponent<UILabel>())
			{
				SetColorUnit(go.GetComponent<UILabel>(), state);
			}
			else if (null != go.GetComponent<UITexture>())
			{
				SetColorUnit(go.GetComponent<UITexture>(), state);
			}
		}

		public static void SetAllColorUnits(this GameObject go, ColorUnit.State state)
		{
			if (null == go)
				return;

			SetColorUnit(go, state);

			// Recurses depth-first through the whole hierarchy below go, inactive children
			// included.
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Transform child = go.transform.GetChild(i);
				SetAllColorUnits(child.gameObject, state);
			}
		}
	}
}
