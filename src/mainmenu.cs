/*
 * Runs the main menu. It shows the language dialog until a language is chosen, shows cp_Dlg on
 * every start and shows the rate dialog on every other launch. It also keeps the sound buttons and
 * AudioListener in line with the saved "sound" value, where 0 means on.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{
	public GameObject loading;

	public GameObject SoundOn;

	public GameObject SoundOff;

	public GameObject exitdlg;

	public GameObject cp_Dlg;

	public GameObject rateUsDlg;

	public GameObject selectLanguageDlg;

	private AudioListener audi;

	private void Start()
	{
		if (PlayerPrefs.GetInt("SelectLanguageDlg", 0) == 0)
		{
			selectLanguageDlg.SetActive(true);
		}
		cp_Dlg.SetActive(true);
		CheckRateUsDiloge(PlayerPrefs.GetInt("RateValue", 1));
		audi = Object.FindObjectOfType<AudioListener>();
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			audi.enabled = true;
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
		}
		else
		{
			audi.enabled = false;
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
		}
	}

	public void CheckRateUsDiloge(int Value)
	{
		// RateValue defaults to 1 and rises on each call, so the dialog shows on even values: the
		// first launch skips it and the second shows it.
		if (Value % 2 == 0)
		{
			rateUsDlg.SetActive(true);
		}
		PlayerPrefs.SetInt("RateValue", Value + 1);
	}

	private void Update()
	{
	}

	public void OnCpClick()
	{
		cp_Dlg.SetActive(false);
		// Hides cp_Dlg before opening the link; OnCpClickExit opens the same link without closing
		// the dialog.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio.derbyquest");
	}

	public void OnCpClickExit()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio.derbyquest");
	}

	public void OnCpCancel()
	{
		cp_Dlg.SetActive(false);
	}

	public void OnRateYes()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio.racinggame");
		rateUsDlg.SetActive(false);
	}

	public void OnRateNo()
	{
		rateUsDlg.SetActive(false);
	}

	public void OnPlay()
	{
		AdsManager.Instance.showInterstatial();
		LevelLoader.Instance.LoadScene("Horse Selection");
	}

	public void OnExit()
	{
		AdsManager.Instance.showInterstatial();
		exitdlg.SetActive(true);
	}

	public void OnMore()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}

	public void OnYes()
	{
		Application.Quit();
	}

	public void OnNo()
	{
		exitdlg.SetActive(false);
	}

	/// <summary>
	/// On turns sound off and stores 1; Off turns it on and stores 0, the value Start reads back.
	/// </summary>
	public void On()
	{
		audi.enabled = false;
		PlayerPrefs.SetInt("sound", 1);
		SoundOff.SetActive(true);
		SoundOn.SetActive(false);
	}

	public void Off()
	{
		audi.enabled = true;
		PlayerPrefs.SetInt("sound", 0);
		SoundOn.SetActive(true);
		SoundOff.SetActive(false);
	}

	public void OnSelectLanguage()
	{
		PlayerPrefs.SetInt("SelectLanguageDlg", 1);
		selectLanguageDlg.SetActive(false);
	}
}
