/*
 * Drains a stamina bar while pressed is set and refills it otherwise, hiding the shift button when
 * the bar runs empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefillStamina : MonoBehaviour
{
	public Image staminabar;

	public GameObject shiftbutton;

	public bool pressed;

	private void Start()
	{
		staminabar = staminabar.GetComponent<Image>();
	}

	private void Update()
	{
		if (pressed)
		{
			// A full bar empties in 30 s of pressing and refills in 60 s.
			staminabar.fillAmount -= Time.deltaTime / 30f;
		}
		else
		{
			staminabar.fillAmount += Time.deltaTime / 60f;
		}
		// The gap between 0.01 and 0.03 keeps the button from flickering on and off near empty.
		if (staminabar.fillAmount < 0.01 && shiftbutton.activeSelf)
		{
			shiftbutton.SetActive(value: false);
			pressed = false;
		}
		else if (staminabar.fillAmount > 0.03 && !shiftbutton.activeSelf)
		{
			shiftbutton.SetActive(value: true);
		}
	}

	public void setpress(bool press)
	{
		pressed = press;
	}
}
