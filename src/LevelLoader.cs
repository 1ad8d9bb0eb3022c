using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One on each menu scene; the menus load the next scene through it.
/// </summary>
public class LevelLoader : MonoBehaviour
{
	public static LevelLoader Instance;

	private void Awake()
	{
		Instance = this;
	}

	public void LoadScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}
}
