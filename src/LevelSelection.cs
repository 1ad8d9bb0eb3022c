/*
 * Drives the level selection screen: applies the saved sound setting, unlocks the first
 * UnlockLevels buttons, highlights one chosen level and starts gameplay with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	private int lastno;

	public GameObject Levels;

	public GameObject Loading;

	public AudioClip buttonaudio;

	public Sprite[] HoverImgs;

	private Sprite NormelImg;

	private AudioListener AL;

	private void Awake()
	{
	}

	private void Start()
	{
		AL = Object.FindObjectOfType<AudioListener>();
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			AL.enabled = true;
		}
		else
		{
			AL.enabled = false;
		}
		lastno = 0;
		// A stored 0 means nothing has been unlocked yet, so level 1 is unlocked and saved.
		int unlockedLevels = PlayerPrefs.GetInt("UnlockLevels");
		NormelImg = Levels.transform.GetChild(0).gameObject.GetComponent<Image>().sprite;
		if (unlockedLevels == 0)
		{
			unlockedLevels = 1;
			PlayerPrefs.SetInt("UnlockLevels", 1);
		}
		for (int i = 0; i < unlockedLevels; i++)
		{
			// Child 1 of each level button is its lock overlay, hidden here for the unlocked
			// levels.
			Levels.transform.GetChild(i).GetChild(1).gameObject.SetActive(value: false);
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// no is 1-based and lastno keeps the last chosen level, with 0 meaning none; decrementing
	/// turns it into a child index. Example: after choosing 3, choosing 5 turns child 2 white and
	/// child 4 gray.
	/// </summary>
	public void OnLevelSelect(int no)
	{
		if (!Levels.transform.GetChild(no - 1).GetChild(1).gameObject.activeInHierarchy)
		{
			Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
			if (lastno != 0)
			{
				lastno--;
			}
			Levels.transform.GetChild(lastno).gameObject.GetComponent<Image>().color = Color.white;
			Levels.transform.GetChild(no - 1).gameObject.GetComponent<Image>().color = Color.gray;
			lastno = no;
		}
	}

	public void OnPlay()
	{
		if (lastno != 0)
		{
			AdsManager.Instance.showInterstatial();
			LevelLoader.Instance.LoadScene("Gameplay");
			Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
			PlayerPrefs.SetInt("LevelNo", lastno);
		}
	}

	public void OnBack()
	{
		LevelLoader.Instance.LoadScene("Horse Selection");
		Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
	}
}
