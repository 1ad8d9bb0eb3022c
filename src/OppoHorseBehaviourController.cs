/*
 * Caches the splineMove, Animator and AudioSource of each opponent horse in arrays parallel to
 * LapHorses. After a four-second delay it starts them all together by enabling mover and audio,
 * setting the run flag and activating child 1.
 */
using System.Collections;
using SWS;
using UnityEngine;

public class OppoHorseBehaviourController : MonoBehaviour
{
	public GameObject[] LapHorses;

	private splineMove[] sp;

	private Animator[] anim;

	private AudioSource[] audi;

	private void Start()
	{
		sp = new splineMove[LapHorses.Length];
		anim = new Animator[LapHorses.Length];
		audi = new AudioSource[LapHorses.Length];
		for (int i = 0; i < LapHorses.Length; i++)
		{
			sp[i] = LapHorses[i].GetComponent<splineMove>();
			anim[i] = LapHorses[i].GetComponent<Animator>();
			audi[i] = LapHorses[i].GetComponent<AudioSource>();
		}
		StartCoroutine(wait());
	}

	private void Update()
	{
	}

	private IEnumerator wait()
	{
		yield return new WaitForSeconds(4f);
		for (int i = 0; i < LapHorses.Length; i++)
		{
			sp[i].enabled = true;
			anim[i].SetBool("run", value: true);
			audi[i].enabled = true;
			LapHorses[i].transform.GetChild(1).gameObject.SetActive(value: true);
		}
	}
}
