/*
 * Shows a health value on a UI slider: SetMaxHealth sets both maximum and current value, SetHealth
 * only the current.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boss血条
/// </summary>
public class HealthBar : MonoBehaviour
{
    public Slider slider;

    public void SetMaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;
    }

    public void SetHealth(int health)
    {
        slider.value = health;
    }
}
