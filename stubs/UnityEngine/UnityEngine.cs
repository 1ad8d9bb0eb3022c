// Plain stand-in for the Unity engine: only the members that src/ and the other stand-ins call, and a frame loop
// (Engine) that the host steps by simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

// The host's side: the scene's objects, the frames and the coroutines.
public static class Engine
{
	internal static List<GameObject> scene = new();

	internal static string nextScene;

	static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();

	public static void Run(float seconds)
	{
		for (float t = 0f; t < seconds; t += Time.deltaTime)
		{
			Frame();
		}
	}

	// Drops every object, kept ones too, and every coroutine: a fresh start.
	public static void Reset()
	{
		Drop(all: true);
		routines.Clear();
		Input.held.Clear();
	}

	static void Frame()
	{
		Time.time += Time.deltaTime;
		foreach (MonoBehaviour b in Live<MonoBehaviour>())
		{
			if (b.enabled && !b.started)
			{
				b.started = true;
				b.Send("Start");
			}
		}
		Send("Update");
		foreach (var c in routines.Where(c => c.at <= Time.time).ToList())
		{
			routines.Remove(c);
			if (c.owner != null)
			{
				Resume(c.owner, c.routine);
			}
		}
		Send("LateUpdate");
		GUI.drawn.Clear();
		Send("OnGUI");
		Input.down.Clear();
		if (nextScene != null)
		{
			Drop(all: false);
		}
	}

	internal static void Resume(MonoBehaviour owner, IEnumerator routine)
	{
		if (routine.MoveNext())
		{
			routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0f)));
		}
	}

	static void Send(string message)
	{
		foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.started && b.enabled))
		{
			b.Send(message);
		}
	}

	internal static IEnumerable<T> Live<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

	static void Drop(bool all)
	{
		scene.Where(g => all || !g.kept).ToList().ForEach(Object.Destroy);
		nextScene = null;
	}
}

public class Object
{
	public string name;

	internal bool dead;

	// As in Unity, a destroyed object equals null.
	public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);

	public static bool operator !=(Object a, Object b) => !(a == b);

	/// <summary>
	/// Like the scene queries below, this search sees only objects active in the hierarchy.
	/// </summary>
	public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();

	/// <summary>
	/// Removes the object at once and marks only it and its components dead. Its children stay in
	/// the scene. Unity instead destroys the children too and waits until after the current Update
	/// loop.
	/// </summary>
	public static void Destroy(GameObject target)
	{
		Engine.scene.Remove(target);
		target.dead = true;
		target.components.ForEach(c => c.dead = true);
	}

	/// <summary>
	/// Passing a component throws on this cast, unlike Unity, which keeps the component's
	/// GameObject.
	/// </summary>
	public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
}

public class GameObject : Object
{
	public string tag = "Untagged";

	public Transform transform;

	internal List<Component> components = new();

	internal bool kept;

	public bool activeSelf { get; private set; } = true;

	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	/// <summary>
	/// Only flips the flag: no OnEnable or OnDisable is sent. A MonoBehaviour added while its
	/// object was inactive never gets Awake, unlike Unity, which sends Awake on first activation.
	/// </summary>
	public void SetActive(bool value) => activeSelf = value;

	// A MonoBehaviour added to an active object wakes at once.
	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this, name = name };
		components.Add(component);
		if (component is MonoBehaviour b && activeInHierarchy)
		{
			b.Send("Awake");
		}
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	/// <summary>
	/// A message that no component handles passes silently, unlike Unity's default, which logs an
	/// error when there is no receiver.
	/// </summary>
	public void SendMessage(string methodName, object value)
	{
		foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
		{
			b.Send(methodName, value);
		}
	}

	public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

	public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

	public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
}

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform => gameObject.transform;

	public string tag => gameObject.tag;

	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
	/// <summary>
	/// A plain field: moving a parent does not move its children, unlike Unity's world position.
	/// </summary>
	public Vector3 position;

	public Vector3 localEulerAngles;

	private Transform parentTransform;

	private List<Transform> children = new();

	public Transform parent
	{
		get => parentTransform;
		set
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
	}

	public Transform GetChild(int index) => children[index];
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool started;

	// Calls the message's method, private or public, as Unity does; a method that takes an argument gets value.
	internal void Send(string message, object value = null)
	{
		MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
	}

	// Runs to the first yield at once; the frames resume it.
	public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

	public static void print(object message) => Console.WriteLine(message);
}

public class WaitForSeconds(float seconds)
{
	internal float seconds = seconds;
}

public static class Time
{
	// A fixed frame time that a float holds exactly.
	public static float deltaTime => 1f / 16f;

	/// <summary>
	/// Grows only by the fixed 1/16 s step of each simulated frame, not with real time as in Unity.
	/// </summary>
	public static float time { get; internal set; }
}

// Kept in a file outside the repo (PLAYERPREFS names it, else the home folder's), so values last between runs.
public static class PlayerPrefs
{
	static string file => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".racing-playerprefs");

	static Dictionary<string, int> Load() => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

	public static int GetInt(string key, int defaultValue = 0) => Load().GetValueOrDefault(key, defaultValue);

	public static void SetInt(string key, int value)
	{
		Dictionary<string, int> prefs = Load();
		prefs[key] = value;
		File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static void DeleteAll() => File.Delete(file);
}

public enum KeyCode { UpArrow }

// Answers from the keys that the host holds, by Unity's names ("up", "left", "right").
public static class Input
{
	internal static HashSet<string> held = new(), down = new();

	public static bool GetKey(string name) => held.Contains(name);

	public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString().Replace("Arrow", "").ToLower());

	public static void Press(string name)
	{
		held.Add(name);
		down.Add(name);
	}

	public static void Release(string name) => held.Remove(name);
}

public static class Application
{
	/// <summary>
	/// Only prints the URL and opens nothing, unlike Unity.
	/// </summary>
	public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

	/// <summary>
	/// Only prints; the program keeps running, unlike Unity's Quit.
	/// </summary>
	public static void Quit() => Console.WriteLine("Application.Quit");
}

public static class Screen
{
	/// <summary>
	/// A fixed 1280 by 720, unlike Unity, which reports the real screen.
	/// </summary>
	public static int width => 1280;

	public static int height => 720;
}

// Keeps what the last frame drew.
public static class GUI
{
	public static List<string> drawn = new();

	public static void Box(Rect position, string text) => drawn.Add("Box " + text);

	public static void Label(Rect position, string text) => drawn.Add(text);
}

public static class Physics
{
	/// <summary>
	/// Measures from each collider's object position, unlike Unity, which tests the collider's
	/// shape against the sphere.
	/// </summary>
	public static Collider[] OverlapSphere(Vector3 position, float radius) => Engine.Live<Collider>().Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();
}

public class Collider : Component
{
	public bool isTrigger;
}

public class Collision
{
}

public class Rigidbody : Component
{
	public Vector3 velocity;

	// Pushes away from the point, lowered by upwardsModifier so the push lifts too, weaker with distance.
	public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
	{
		// Sets velocity directly, ignoring mass. There is no check against explosionRadius, unlike
		// Unity, which pushes nothing outside that radius.
		float distance = Vector3.Distance(transform.position, explosionPosition);
		Vector3 away = transform.position - explosionPosition + new Vector3(0f, upwardsModifier, 0f);
		velocity += away * (explosionForce * (1f - distance / explosionRadius) / away.magnitude);
	}
}

public class AudioSource : Behaviour
{
	public AudioClip clip;

	public bool isPlaying { get; private set; }

	public void Play() => isPlaying = true;

	public void Stop() => isPlaying = false;

	public void PlayOneShot(AudioClip clip) => Console.WriteLine(name + " plays " + clip.name + " once");
}

public class AudioListener : Behaviour
{
}

public class Camera : Behaviour
{
	public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
}

public class Animator : Behaviour
{
	private Dictionary<string, float> parameters = new();

	public void SetFloat(string name, float value) => parameters[name] = value;

	public float GetFloat(string name) => parameters.GetValueOrDefault(name);

	public void SetBool(string name, bool value) => parameters[name] = value ? 1f : 0f;

	public bool GetBool(string name) => GetFloat(name) == 1f;
}

public class AudioClip : Object
{
}

public class Sprite : Object
{
}

/// <summary>
/// The record's == compares exactly, unlike Unity's Vector3, whose == accepts nearly equal vectors.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);

	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public record struct Color(float r, float g, float b, float a)
{
	public static Color white => new(1f, 1f, 1f, 1f);

	public static Color gray => new(0.5f, 0.5f, 0.5f, 1f);
}

public record struct Rect(float x, float y, float width, float height);

public static class Mathf
{
	/// <summary>
	/// Math.Clamp throws when min is greater than max, unlike Unity's Mathf.Clamp.
	/// </summary>
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public class HideInInspector : Attribute
{
}

public class SerializeField : Attribute
{
}
