// Stand-in for Unity's UI, navigation, event and scene modules: only the members that src/ and the host use.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;

		public Color color = Color.white;

		private float fill = 1f;

		// Stays within 0 and 1, as in Unity.
		public float fillAmount
		{
			get => fill;
			set => fill = Math.Clamp(value, 0f, 1f);
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public bool isStopped;
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		private Action listeners;

		public void AddListener(Action call) => listeners += call;

		public void Invoke() => listeners?.Invoke();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// As in Unity, the current scene's objects, but those kept by DontDestroyOnLoad, go at the end of the frame.
		public static void LoadScene(string sceneName)
		{
			Console.WriteLine("LoadScene " + sceneName);
			Engine.nextScene = sceneName;
		}
	}
}
