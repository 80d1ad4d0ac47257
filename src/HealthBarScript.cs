/*
 * Shows health on a slider and tints its fill from a gradient by the fraction of health left.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarScript : MonoBehaviour {
    public Slider slider;
    public Gradient gradient;
    public Image fill;

    public void SetMaxHealth(int health) {
        slider.maxValue = health;
        slider.value = health;
        fill.color = gradient.Evaluate(1f);
    }

    public void SetHealth(int health) {
        slider.value = health;
        // With min 0, max 100 and health 25, normalizedValue is 0.25, which picks the gradient
        // colour a quarter of the way along.
        fill.color = gradient.Evaluate(slider.normalizedValue);
    }

    public Slider GetSlider() {
        return slider;
    }
}
