/*
 * A text component whose color and text effects are switched by state: each ColorUnit and
 * EffectUnit carries a state, and SetColorOption or SetEffectOption apply the ones that match.
 * SetTextOption fills these lists from data tables. A text set ID selects a table row, and that
 * row's color, shadow, outline and gradient IDs create any missing units for that state, set their
 * values, and enable or disable the matching Shadow, Outline and Gradient components. States from
 * TextSetUnit are passed on as int and compared by number with both enums.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace Lorrotix.UI
{
	public class UILabel : Text
	{
		////////////////////////////////////////////////////////////////
		/// \region define & variable

		[SerializeField, HideInInspector]
		private List<ColorUnit> mColors = null;
		[SerializeField, HideInInspector]
		private List<EffectUnit> mEffects = null;
		[SerializeField, HideInInspector]
		private List<TextSetUnit> mTextSets = null;

		////////////////////////////////////////////////////////////////
		#region >> Public Function

		public void Awake()
		{
			// Calls Start from Awake, and in play mode applies the Normal color and effects
			// straight away.
			Start();

			if (Application.isPlaying)
			{
				SetColorOption(ColorUnit.State.Normal);
				SetEffectOption(EffectUnit.State.Normal);
			}
		}

		public void SetColorOption(ColorUnit.State state)
		{
			if (null == mColors)
				return;

			foreach (ColorUnit color in mColors)
			{
				if (state == color.state)
				{
					color.Set<UILabel>(this);
				}
			}
		}

		public void SetEffectOption(EffectUnit.State state)
		{
			if (null == mEffects)
				return;

			foreach (EffectUnit effect in mEffects)
			{
				// Every effect unit receives a flag: true for units tagged with the requested
				// state and false for the rest.
				effect.Set(gameObject, state == effect.state);
			}
		}

		public void SetTextOption(int setTID)
		{
			if (null == mTextSets)
			{
				mTextSets = new List<TextSetUnit>();
			}

			// Guarantees at least one text set, so a label with none still takes the requested
			// setTID.
			if (mTextSets.Count <= 0)
			{
				mTextSets.Add(new TextSetUnit());
			}

			foreach (TextSetUnit textSet in mTextSets)
			{
				textSet.SetTID(setTID);
				
				TextUIEffectData data = TextUIEffectTBL.GetData(textSet.registID);

				if (data != null)
				{
					// Order matters here: the Check calls create missing effect units before
					// SetEffect configures them and ActiveEffect toggles the components.
					SetColor(data.defaultColorTID, (int)textSet.state);
					CheckEffect((int)textSet.state, data.shadowTID, EffectUnit.TextEffect.Shadow);
					CheckEffect((int)textSet.state, data.outlineTID, EffectUnit.TextEffect.Outline);
					CheckEffect((int)textSet.state, data.gradientTID, EffectUnit.TextEffect.Gradient);
					SetEffect(data.gradientTID, data.outlineTID, data.shadowTID, (int)textSet.state);
					ActiveEffect(data.gradientTID, data.outlineTID, data.shadowTID, (int)textSet.state);
				}
			}
		}

		private void SetColor(int colorTID, int state)
		{
			// A unit for this state is created only for a positive color ID; with 0 or less,
			// existing units for the state still receive the ID, and nothing is created when there
			// are none.
			if (0 < colorTID)
			{
				CheckColor(state);
			}

			foreach (ColorUnit color in mColors)
			{
				if (state == (int)color.state)
				{
					color.SetColorTID(colorTID);
					color.Set<UILabel>(this);
				}
			}
		}

		private void CheckColor(int state)
		{
			foreach (ColorUnit color in mColors)
			{
				if ((int)color.state == state)
				{
					return;
				}
			}

			mColors.Add(new ColorUnit((ColorUnit.State)state));
		}

		private void CheckEffect(int state, int effTID, EffectUnit.TextEffect type)
		{
			// An ID of 0 or less adds nothing; a unit is added only when no unit of this effect
			// type exists for the state, so repeated calls do not duplicate it.
			if (0 < effTID)
			{
				foreach (EffectUnit effect in mEffects)
				{
					if (effect.effect == type && state == (int)effect.state)
						return;
				}

				mEffects.Add(new EffectUnit((EffectUnit.State)state, type));
			}
		}

		private void SetEffect(int gradient, int outline, int shadow, int state)
		{
			foreach (EffectUnit effect in mEffects)
			{
				if (state != (int)effect.state)
					continue;

				switch (effect.effect)
				{
				case EffectUnit.TextEffect.Gradient:
					ContentsGradientData gradData = ContentsGradientTBL.GetData(gradient);

					if (gradData != null)
					{
						effect.SetColor(gradData.colorTID_Top, gradData.colorTID_Bottom);
					}
					break;
				case EffectUnit.TextEffect.Outline:
					ContentsOutLineData outLineData = ContentsOutLineTBL.GetData(outline);

					if (outLineData != null)
					{
						// Outline and shadow use a single color, so the second color argument is
						// 0.
						effect.SetColor(outLineData.colorTID, 0);
						effect.SetDistance(outLineData.distance);
					}
					break;
				case EffectUnit.TextEffect.Shadow:
					ContentsShadowData shadowData = ContentsShadowTBL.GetData(shadow);

					if (shadowData != null)
					{
						effect.SetColor(shadowData.colorTID, 0);
						effect.SetDistance(shadowData.distance);
					}
					break;
				}

				// Each unit in this state is switched on even when its table row was not found.
				effect.Set(gameObject, true);
			}
		}

		private void ActiveEffect(int gradient, int outline, int shadow, int state)
		{
			foreach (EffectUnit effect in mEffects)
			{
				if (state != (int)effect.state)
					continue;
					
				// These toggles do not use the current unit: they run once per unit in this state,
				// and not at all if the state has none. Outline derives from Shadow, so
				// GetComponent<Shadow> may return an Outline.
				Shadow shadowComponent = gameObject.GetComponent<Shadow>();

				if (null != shadowComponent)
				{
					shadowComponent.enabled = shadow > 0;
				}

				Outline outlineComponent = gameObject.GetComponent<Outline>();
				
				if (null != outlineComponent)
				{
					outlineComponent.enabled = outline > 0;
				}
				
				UnityEngine.UI.Extensions.Gradient gradientComponent = gameObject.GetComponent<UnityEngine.UI.Extensions.Gradient>();
				
				if (null != gradientComponent)
				{
					gradientComponent.enabled = gradient > 0;
				}
			}
		}

		#endregion >> Public Function
	}
}
