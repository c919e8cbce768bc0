using System;
using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	/// <summary>
	/// One text effect (shadow, outline or gradient) of a label for one state: its colours from the
	/// colour table and its distance in thousandths of a pixel. Set switches the effect's component
	/// on the label.
	/// </summary>
	[Serializable]
	public class EffectUnit
	{
		/// <summary>
		/// The label states; the values are ColorUnit.State's.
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
		}

		public enum TextEffect
		{
			Shadow,
			Outline,
			Gradient,
		}

		[SerializeField, HideInInspector]
		private State mState = State.Normal;
		[SerializeField, HideInInspector]
		private TextEffect mEffect = TextEffect.Shadow;
		[SerializeField, HideInInspector]
		private int mColorTID = 0;
		[SerializeField, HideInInspector]
		private int mSubColorTID = 0;
		[SerializeField, HideInInspector]
		private Vector2Int mDistance = new Vector2Int(1000, -1000);

		public EffectUnit()
		{
		}

		public EffectUnit(State state, TextEffect effect)
		{
			mState = state;
			mEffect = effect;
		}

		public State state { get { return mState; } }
		public TextEffect effect { get { return mEffect; } }

		/// <summary>
		/// colorTID is the effect's colour (a gradient's top), subColorTID a gradient's bottom.
		/// </summary>
		public void SetColor(int colorTID, int subColorTID)
		{
			mColorTID = colorTID;
			mSubColorTID = subColorTID;
		}

		public void SetDistance(Vector2Int distance)
		{
			mDistance = distance;
		}

		/// <summary>
		/// Turns the effect's component on the target on (adding it when missing) or off.
		/// </summary>
		public void Set(GameObject target, bool isOn)
		{
			if (null == target)
				return;

			switch (mEffect)
			{
				case TextEffect.Shadow:
				case TextEffect.Outline:
					Shadow shadow = (TextEffect.Shadow == mEffect) ? target.GetComponent<Shadow>() : target.GetComponent<Outline>();
					if (null == shadow && isOn)
						shadow = (TextEffect.Shadow == mEffect) ? target.AddComponent<Shadow>() : target.AddComponent<Outline>();
					if (null == shadow)
						return;

					shadow.effectColor = ContentsColorTBL.GetColor(mColorTID);
					shadow.effectDistance = new Vector2(mDistance.x / 1000f, mDistance.y / 1000f);
					shadow.enabled = isOn;
					break;
				case TextEffect.Gradient:
					UnityEngine.UI.Extensions.Gradient gradient = target.GetComponent<UnityEngine.UI.Extensions.Gradient>();
					if (null == gradient && isOn)
						gradient = target.AddComponent<UnityEngine.UI.Extensions.Gradient>();
					if (null != gradient)
						gradient.enabled = isOn;
					break;
			}
		}
	}
}
