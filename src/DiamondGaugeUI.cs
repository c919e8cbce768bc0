/*
 * Shows a fraction from 0 to 1 as a slider fill, an optional percentage label and one base image
 * for each quarter reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiamondGaugeUI : MonoBehaviour
{
    [SerializeField] private Slider slider = null;
    [SerializeField] private Text text_Value = null;
    [SerializeField] private Image[] image_Base = null;

    public void Apply(float value, bool isShowText = true)
    {
        if (0.0f > value)
        {
            value = 0.0f;
        }
        else if (1.0f < value)
        {
            value = 1.0f;
        }

        slider.value = value;

        UIUtil.SetActive(text_Value, isShowText);
        if (true == isShowText)
        {
            UIUtil.SetText(text_Value, string.Format("{0}%", value * 100.0f));
        }

        for (int i = 0; i < image_Base.Length; ++i)
        {
            // Image i turns on once the value reaches (i+1)*25 percent; for example, 0.6 turns on
            // images 0 and 1 (25 and 50) but not image 2 (75).
            int quarter = 1 + i;
            UIUtil.SetActive(image_Base[i], (quarter * 25.0f <= value * 100.0f) ? true : false);
        }
    }
}
