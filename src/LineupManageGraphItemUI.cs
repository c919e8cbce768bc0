/*
 * Draws one bar comparing a value with an average on a 0–100 scale. It stacks two sliders:
 * sldUnder fills up to the smaller of the two, and sldOver fills up to the current value, so any
 * part above average shows only on sldOver. Apply stores the values, hooks the tween callbacks,
 * then either animates or sets the final state directly. During animation the slider callback
 * moves the bars only, and colour is applied when the slider tween finishes. The text tween runs
 * as a 0–1 fraction of the current value.
 */
using UnityEngine;
using UnityEngine.UI;


public class LineupManageGraphItemUI : UIBase
{
	[SerializeField] Slider sldUnder = null;
	[SerializeField] Slider sldOver = null;
	[SerializeField] Text txtValue = null;

	[SerializeField] ColorSetter csSlider;
	[SerializeField] ColorSetter csText;

	[SerializeField]
	Unit.TweenValue unitSliderTween = null;
	[SerializeField]
	Unit.TweenValue unitTextTween = null;

	int average;
	int current;
	bool isBatterMode = false;

	/// <summary>
	/// Fixed scale for percentages: a value of 75 becomes 0.75, and values above 100 give more than
	/// 1.
	/// </summary>
	int maximum => 100;

	/// <summary>
	/// Slider states and text states reuse the same Custom indices, but they go to different
	/// ColorSetters.
	/// </summary>
	readonly ColorSetter.State sliderBatter = ColorSetter.State.Custom0;
	readonly ColorSetter.State sliderPitcher = ColorSetter.State.Custom1;
	readonly ColorSetter.State sliderAVGUnder = ColorSetter.State.Custom2;
	readonly ColorSetter.State textAVGUnder = ColorSetter.State.Custom0;
	readonly ColorSetter.State textAVGEqual = ColorSetter.State.Custom1;
	readonly ColorSetter.State textAVGOver = ColorSetter.State.Custom2;

	public override void Init()
	{
		base.Init();
	}

	public override void Clear()
	{
		base.Clear();
	}

	public void Apply(int current, int average, bool bBatterMode, bool bPlayAnimation = false)
	{
		this.current = current;
		this.average = average;

		isBatterMode = bBatterMode;

		if (null != csSlider) { csSlider.SetColor((bBatterMode) ? sliderBatter : sliderPitcher); }

		float curPercent = (float)current / (float)maximum;
		float avgPercent = (float)average / (float)maximum;

		if (unitSliderTween != null)
		{
			// Callbacks are reassigned on every Apply, so they always point at this item's
			// methods.
			unitSliderTween.onPlaying = UpdateValue;
			unitSliderTween.onFinish = FinishValue;
		}

		if (unitTextTween != null)
		{
			unitTextTween.onPlaying = UpdateValueText;
			unitTextTween.onFinish = FinishValueText;
		}

		// Animation needs both tweens and an explicit request; otherwise the final state is set at
		// once.
		if(unitSliderTween != null && unitTextTween != null && bPlayAnimation == true)
		{
			PlayTween();
		} else
		{
			SetSlider(curPercent, avgPercent);
			SetColor(curPercent, avgPercent);
			SetText(current);

			// Stopping keeps a tween still running from an earlier call from overwriting the
			// values just set.
			if (unitSliderTween != null) { unitSliderTween.Stop(); }
			if (unitTextTween != null) { unitTextTween.Stop(); }
		}
	}

	void UpdateValue(float curValue)
	{
		float avgPercent = (float)average / (float)maximum;

		SetSlider(curValue, avgPercent);
	}

	void FinishValue(float curValue)
	{
		float avgPercent = (float)average / (float)maximum;

		SetSlider(curValue, avgPercent);
		SetColor(curValue, avgPercent);
	}

	void UpdateValueText(float curValue)
	{
		// Example: current 80 at tween value 0.5 shows 40.
		SetText((int)(current * curValue));
	}

	void FinishValueText(float curValue)
	{
		SetText(current);
	}

	void SetSlider(float curValue, float avgValue)
	{
		// Example: current 0.6 and average 0.5 give under 0.5 and over 0.6; current 0.4 sets both
		// to 0.4.
		if (null != sldUnder) { sldUnder.value = (curValue <= avgValue) ? curValue : avgValue; }
		if (null != sldOver) { sldOver.value = curValue; }
	}

	void SetText(int value)
	{
		if (null != txtValue) { txtValue.text = value.ToString(); }
	}

	/// <summary>
	/// Above average uses the mode slider colour, below average switches the slider to
	/// sliderAVGUnder, and equal uses the equal text colour.
	/// </summary>
	void SetColor(float endValue, float avgValue)
	{
		if (endValue > avgValue)
		{
			if (null != csText) { csText.SetColor(textAVGOver); }
			if (null != csSlider) { csSlider.SetColor((isBatterMode) ? sliderBatter : sliderPitcher); }
		}
		else if (endValue < avgValue)
		{
			if (null != csText) { csText.SetColor(textAVGUnder); }
			if (null != csSlider) { csSlider.SetColor(sliderAVGUnder); }
		}
		else
		{
			if (null != csText) { csText.SetColor(textAVGEqual); }
			if (null != csSlider) { csSlider.SetColor((isBatterMode) ? sliderBatter : sliderPitcher); }
		}
	}

	public void PlayTween()
	{
		float curPercent = (float)current / (float)maximum;
		// Example: average 70 and current 50 give 1 − 0.2 = 0.8, halved to 0.4. This value is the
		// third argument to both tweens.
		float avgPercent = 1f - (((float)average - (float)current) / (float)maximum);

		avgPercent *= 0.5f;

		// Empties the bar so the animation grows from zero.
		SetSlider(0f, 0f);

		unitSliderTween.Play(0f, curPercent, avgPercent);
		unitTextTween.Play(0f, 1f, avgPercent);
	}
}
