// Small working replacement of the movers of the Simple Waypoint System (SWS): splineMove walks a path of points
// through a DOTween tween; navMove stops its NavMeshAgent. Only the members that src/ and the host use.
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

namespace SWS;

public class splineMove : MonoBehaviour
{
	public Vector3[] waypoints;

	public float speed = 5f;

	// Starts moving in Start, so enabling a disabled one starts it.
	public bool onStart;

	public Tween tween;

	private void Start()
	{
		if (onStart)
		{
			StartMove();
		}
	}

	public void StartMove()
	{
		float length = Enumerable.Range(1, waypoints.Length - 1).Sum(i => Vector3.Distance(waypoints[i - 1], waypoints[i]));
		tween = new Tween(transform, length / speed, done => Place(done * length));
		tween.fullPosition = 0f;
	}

	// Puts the object that far along the path, facing along it.
	private void Place(float distance)
	{
		for (int i = 1; i < waypoints.Length; i++)
		{
			Vector3 step = waypoints[i] - waypoints[i - 1];
			if (distance <= step.magnitude || i == waypoints.Length - 1)
			{
				transform.position = waypoints[i - 1] + step * (distance / step.magnitude);
				transform.localEulerAngles = new Vector3(0f, System.MathF.Atan2(step.x, step.z) * 180f / System.MathF.PI, 0f);
				return;
			}
			distance -= step.magnitude;
		}
	}

	// 0 holds until Resume; more resumes after that many seconds.
	public void Pause(float seconds = 0f)
	{
		tween.playing = false;
		if (seconds > 0f)
		{
			StartCoroutine(Wait(seconds));
		}
	}

	private IEnumerator Wait(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Resume();
	}

	public void Resume()
	{
		tween.playing = true;
	}

	// Goes on from where it is at the new speed.
	public void ChangeSpeed(float value)
	{
		tween.Stretch(speed / value);
		speed = value;
	}
}

public class navMove : MonoBehaviour
{
	public void Stop()
	{
		GetComponent<NavMeshAgent>().isStopped = true;
	}
}
