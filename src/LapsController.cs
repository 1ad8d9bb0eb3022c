/*
 * Counts laps for one racer and records the finishing order of all racers in the shared static
 * slots first, second and third. Each exit from a matching finish collider either advances LapNo
 * or, on the last lap, claims the next free slot and copies the race time from the TimeCounter on
 * the "_timer" object. A horse that finishes is slowed and then stopped. When the player finishes
 * first or second, the control panel is hidden and the opponent cameras are switched on. Filling
 * the third slot advances the saved level and shows the results panel.
 */
using System.Collections;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class LapsController : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance, so the first racer to finish its final lap takes this slot and
	/// later finishers fall through to second and third.
	/// </summary>
	[HideInInspector]
	public static GameObject first;

	[HideInInspector]
	public static GameObject second;

	[HideInInspector]
	public static GameObject third;

	[SerializeField]
	public static int TotalLaps = 1;

	public int LapNo = 1;

	public float finishmin;

	public float finishmsec;

	[HideInInspector]
	public float _minutes;

	[HideInInspector]
	public float _seconds;

	private TimeCounter timcntr;

	/// <summary>
	/// Cleared on a counted exit and set again 30 s later by _ontrriger, so one pass through the
	/// finish collider counts only once.
	/// </summary>
	private bool istrigger = true;

	private void Start()
	{
		timcntr = GameObject.Find("_timer").GetComponent<TimeCounter>();
	}

	private void Update()
	{
	}

	public void OnTriggerExit(Collider obj)
	{
		if (!istrigger)
		{
			return;
		}
		// Horses count only on "Finish" colliders and the player only on "PlayerFinish" ones.
		if (obj.tag == "Finish" && base.gameObject.tag == "Horse" || obj.tag == "PlayerFinish" && base.gameObject.tag == "Player")
		{
			print(base.gameObject.tag + "    " + obj.tag);
			istrigger = false;
			StartCoroutine(_ontrriger());
			// Example with TotalLaps 2: the first counted exit raises LapNo from 1 to 2, and the
			// second one reaches this branch and places the racer.
			if (LapNo == TotalLaps)
			{
				print("dfsdf");
				if (first == null)
				{
					GameObject.FindGameObjectWithTag("audience").transform.GetChild(0).gameObject.SetActive(value: true);

					first = base.gameObject;
					_minutes = timcntr.Minutes;
					_seconds = timcntr.Seconds;
					
					print("first " + first.name);
					if (base.gameObject.tag == "Horse")
					{
						// Dividing by 1.5 slows the winning horse to two thirds of its speed; the
						// lower places divide by 2.
						base.gameObject.GetComponent<splineMove>().ChangeSpeed(base.gameObject.GetComponent<splineMove>().speed / 1.5f);
						StartCoroutine(_stop());
					}
					// Started only by the first finisher; after 50 s it shows the Failed panel if
					// no racer has taken the third slot.
					StartCoroutine(_levelfailed());
					if (obj.tag == "PlayerFinish" && base.gameObject.tag == "Player")
					{
						GameObject.FindGameObjectWithTag("Player2").GetComponent<Text>().text = "Second Player";
						GameObject.FindGameObjectWithTag("Player3").GetComponent<Text>().text = "Third Player";
						// Returns the on-screen buttons to rest, with child 1 set to its up state,
						// before the panel is hidden.
						GameObject.FindGameObjectWithTag("Panel").transform.GetChild(0).GetComponent<ButtonHandler>().SetAxisNeutralState();
						GameObject.FindGameObjectWithTag("Panel").transform.GetChild(1).GetComponent<ButtonHandler>().SetUpState();
						GameObject.FindGameObjectWithTag("Panel").transform.GetChild(2).GetComponent<ButtonHandler>().SetAxisNeutralState();
						GameObject.FindGameObjectWithTag("Panel").transform.GetChild(3).GetComponent<ButtonHandler>().SetAxisNeutralState();
						GameObject.FindGameObjectWithTag("Panel").transform.GetChild(4).GetComponent<ButtonHandler>().SetAxisNeutralState();
						GameObject.FindGameObjectWithTag("Panel").SetActive(value: false);
						GameObject[] cameras = GameObject.FindGameObjectsWithTag("OppoCamera");
						for (int i = 0; i < cameras.Length; i++)
						{
							print(cameras[i].name);
							cameras[i].GetComponent<Camera>().enabled = true;
						}
					}
				}
				else if (second == null)
				{
					second = base.gameObject;
					_minutes = timcntr.Minutes;
					_seconds = timcntr.Seconds;
					print("second " + second.name);
					if (base.gameObject.tag == "Horse")
					{
						base.gameObject.GetComponent<splineMove>().ChangeSpeed(base.gameObject.GetComponent<splineMove>().speed / 2f);
						StartCoroutine(_stop());
					}
					if (obj.tag == "PlayerFinish" && base.gameObject.tag == "Player")
					{
						GameObject.FindGameObjectWithTag("Panel").SetActive(value: false);
						GameObject[] cameras = GameObject.FindGameObjectsWithTag("OppoCamera");
						for (int i = 0; i < cameras.Length; i++)
						{
							cameras[i].GetComponent<Camera>().enabled = true;
						}
					}
				}
				else if (third == null)
				{
					third = base.gameObject;
					_minutes = timcntr.Minutes;
					_seconds = timcntr.Seconds;
					print("third " + third.name);
					// Level progression: with LevelNo 3 and UnlockLevels 3 this stores 4 in both;
					// at LevelNo 10 nothing changes.
					if (PlayerPrefs.GetInt("LevelNo") < 10)
					{
						PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
						if (PlayerPrefs.GetInt("LevelNo") > PlayerPrefs.GetInt("UnlockLevels"))
						{
							PlayerPrefs.SetInt("UnlockLevels", PlayerPrefs.GetInt("LevelNo"));
						}
					}
					GameObject.Find("Results").transform.GetChild(0).gameObject.SetActive(value: true);

					if (base.gameObject.tag == "Horse")
					{
						base.gameObject.GetComponent<splineMove>().ChangeSpeed(base.gameObject.GetComponent<splineMove>().speed / 2f);
						StartCoroutine(_stop());
					}
				}
			}
			else
			{
				LapNo++;
			}
		}
	}

	/// <summary>
	/// Two seconds after finishing, silences the horse, clears its run and sprint animation flags
	/// and pauses its splineMove with an argument of 6000.
	/// </summary>
	private IEnumerator _stop()
	{
		yield return new WaitForSeconds(2f);
		base.gameObject.GetComponent<AudioSource>().Stop();
		base.gameObject.GetComponent<Animator>().SetBool("run", value: false);
		base.gameObject.GetComponent<Animator>().SetBool("sprint", value: false);
		base.gameObject.GetComponent<splineMove>().Pause(6000f);
	}

	private IEnumerator _ontrriger()
	{
		yield return new WaitForSeconds(30f);
		istrigger = true;
	}

	private IEnumerator _levelfailed()
	{
		yield return new WaitForSeconds(50f);

		if (third == null)
		{
			GameObject.Find("Failed").transform.GetChild(0).gameObject.SetActive(value: true);
		}
	}
}
