using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's state is static: each test starts from empty prefs and reads what the scripts print.
public abstract class SceneTest
{
	private readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "racing-test-playerprefs"));
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
	}

	protected string[] Lines => log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);

	// A launch: a fresh scene over the prefs that the last one left, and its first frame.
	protected static T Launch<T>(Func<T> scene)
	{
		Engine.Reset();
		T built = scene();
		Engine.Run(Time.deltaTime);
		return built;
	}
}
