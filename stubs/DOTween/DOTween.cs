// Small working replacement of DOTween (DG.Tweening): linear tweens that the engine stand-in's frames advance, with only
// the members that src/ and the SWS replacement call.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public enum Ease { Linear }

public enum RotateMode { LocalAxisAdd }

public class Tween
{
	static List<Tween> tweens = new();

	static GameObject runner;

	Object target;

	System.Action<float> apply;

	internal float duration;

	float position;

	int loops = 1;

	internal bool playing = true;

	// apply gets the loops done so far, 1 at the end of the first.
	internal Tween(Object target, float duration, System.Action<float> apply)
	{
		(this.target, this.duration, this.apply) = (target, duration, apply);
		if (runner == null)
		{
			runner = new GameObject("[DOTween]");
			runner.AddComponent<Runner>();
			Object.DontDestroyOnLoad(runner);
		}
		tweens.Add(this);
	}

	// Setting it moves the tween there at once.
	public float fullPosition
	{
		get => position;
		set
		{
			position = System.Math.Min(value, Duration());
			apply(position / duration);
		}
	}

	public float Duration(bool includeLoops = true) => !includeLoops || loops == 1 ? duration : loops < 0 ? float.PositiveInfinity : duration * loops;

	public bool IsPlaying() => playing;

	public Tween SetEase(Ease ease) => this;

	public Tween SetLoops(int loops)
	{
		this.loops = loops;
		return this;
	}

	// Keeps the share of the way done while the time it takes changes by factor.
	internal void Stretch(float factor)
	{
		duration *= factor;
		position *= factor;
	}

	class Runner : MonoBehaviour
	{
		void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.target == null)
				{
					tweens.Remove(t);
				}
				else if (t.playing)
				{
					t.fullPosition += Time.deltaTime;
					t.playing = t.position < t.Duration();
				}
			}
		}
	}
}

public static class ShortcutExtensions
{
	public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
	{
		Vector3 start = target.localEulerAngles;
		return new Tween(target, duration, done => target.localEulerAngles = start + endValue * done);
	}
}
