/*
 * Shows experience on a slider: SetMaxExp sets a new maximum, empties the bar and writes the level
 * label, and SetExp moves the value.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 经验条
/// </summary>
public class ExpBar : MonoBehaviour
{
    public Slider slider;
    public Text levelText;

    public void SetMaxExp(int maxExp, int level)
    {
        slider.maxValue = maxExp;
        slider.value = 0;
        levelText.text = "LV." + level.ToString();
    }

    public void SetExp(int exp)
    {
        slider.value = exp;
    }
}
