/*
 * Lets the arrow keys scrub an object back and forth along its spline tween instead of letting it
 * play, and sets the animator's Speed from whether it is moving.
 */
using DG.Tweening;
using SWS;
using UnityEngine;

public class PathInputDemo : MonoBehaviour
{
	public float progress;

	private splineMove move;

	private Animator animator;

	public float speedMultiplier = 10f;

	private void Start()
	{
		animator = base.GetComponent<Animator>();
		move = base.GetComponent<splineMove>();
		move.StartMove();
		move.Pause(0f);
		progress = 0f;
	}

	private void Update()
	{
		// progress is tween time and moves by deltaTime * speedMultiplier / 10 per held frame, so
		// the default 10 covers one second of tween per real second.
		float step = speedMultiplier / 100f;
		float duration = move.tween.Duration(includeLoops: true);
		if (Input.GetKey("right"))
		{
			progress += Time.deltaTime * 10f * step;
			progress = Mathf.Clamp(progress, 0f, duration);
			move.tween.fullPosition = progress;
		}
		if (Input.GetKey("left"))
		{
			progress -= Time.deltaTime * 10f * step;
			progress = Mathf.Clamp(progress, 0f, duration);
			move.tween.fullPosition = progress;
		}
		if ((!Input.GetKey("right") && !Input.GetKey("left")) || progress == 0f || progress == duration)
		{
			animator.SetFloat("Speed", 0f);
			return;
		}
		animator.SetFloat("Speed", move.speed);
	}

	private void LateUpdate()
	{
		// Runs after Update, so the 180-degree turn lands on top of the rotation set earlier in
		// the frame and the object faces backwards while left is held.
		if (Input.GetKey("left"))
		{
			Vector3 localEulerAngles = base.transform.localEulerAngles;
			localEulerAngles.y += 180f;
			base.transform.localEulerAngles = localEulerAngles;
		}
	}
}
