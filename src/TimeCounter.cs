/*
 * Counts race time in whole seconds and minutes and writes it to a text as M:SS; for example, 2
 * minutes 5 seconds shows "2:05".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour
{
	public Text TimerText;

	public float Minutes;

	public float Seconds;

	private bool flag = true;

	private void Start()
	{
		StartCoroutine(Wait());
	}

	private void Update()
	{
		if (Seconds < 10f)
		{
			TimerText.text = Minutes + ":0" + Seconds;
		}
		if (Seconds > 9f)
		{
			TimerText.text = Minutes + ":" + Seconds;
		}
	}

	public void CountDown()
	{
		// Calling Start again launches another one-second Wait, so the counter keeps ticking; at
		// 59 seconds the next tick rolls over to a new minute with 0 seconds.
		Start();
		if (Seconds == 59f)
		{
			plusMinute();
			Seconds = 0f;
		}
		else
		{
			plusSeconds();
		}
	}

	public void plusMinute()
	{
		Minutes += 1f;
	}

	public void plusSeconds()
	{
		Seconds += 1f;
	}

	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(1f);
		CountDown();
	}
}
