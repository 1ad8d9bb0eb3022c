/*
 * Checks the main menu and level selection across repeated launches. Each test builds a scene
 * through Launch, calls the menu's handlers, and asserts on which dialogs are active, on
 * PlayerPrefs values, and on Lines, the lines the stubs print (ads, LoadScene, OpenURL, Quit).
 * Several tests rely on values PlayerPrefs carries from one Launch to the next: the language
 * choice, the launch count behind the rate-us dialog, the sound setting and the unlocked levels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Each menu scene adds one AudioListener, so this reads the current scene's listener.
	/// </summary>
	private static bool Listening => Object.FindObjectOfType<AudioListener>().enabled;

	[Fact]
	public void LanguageDialogShowsUntilOneIsChosen()
	{
		mainmenu menu = Launch(MainMenu);
		Assert.True(menu.selectLanguageDlg.activeSelf);
		menu.OnSelectLanguage();
		Assert.False(menu.selectLanguageDlg.activeSelf);
		// A fresh launch should not ask again once a language was chosen.
		Assert.False(Launch(MainMenu).selectLanguageDlg.activeSelf);
	}

	[Fact]
	public void CrossPromotionShowsAtEveryStart()
	{
		mainmenu menu = Launch(MainMenu);
		menu.OnCpClick();
		Assert.False(menu.cp_Dlg.activeSelf);
		menu = Launch(MainMenu);
		Assert.True(menu.cp_Dlg.activeSelf);
		menu.OnCpCancel();
		Assert.False(menu.cp_Dlg.activeSelf);
		menu.OnCpClickExit();
		// Counts OpenURL lines over the whole test, not only the last call.
		Assert.Equal(2, Lines.Count(l => l.StartsWith("OpenURL")));
	}

	[Fact]
	public void RateUsShowsAtEveryOtherLaunch()
	{
		// Hidden on the first launch and shown on the second, then hidden again on the third.
		Assert.False(Launch(MainMenu).rateUsDlg.activeSelf);
		mainmenu menu = Launch(MainMenu);
		Assert.True(menu.rateUsDlg.activeSelf);
		menu.OnRateYes();
		Assert.False(menu.rateUsDlg.activeSelf);
		Assert.Single(Lines, l => l.StartsWith("OpenURL"));
		Assert.False(Launch(MainMenu).rateUsDlg.activeSelf);
		menu = Launch(MainMenu);
		menu.OnRateNo();
		Assert.False(menu.rateUsDlg.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("RateValue"));
	}

	[Fact]
	public void SoundSettingLastsAndReachesLevelSelection()
	{
		mainmenu menu = Launch(MainMenu);
		Assert.True(Listening && menu.SoundOn.activeSelf && !menu.SoundOff.activeSelf);
		menu.On();
		menu = Launch(MainMenu);
		Assert.False(Listening || menu.SoundOn.activeSelf || !menu.SoundOff.activeSelf);
		// Level selection reads the stored sound setting, so its listener is expected to stay off.
		Launch(LevelSelect);
		Assert.False(Listening);
		Launch(MainMenu).Off();
		Launch(LevelSelect);
		Assert.True(Listening);
	}

	[Fact]
	public void PlayAsksForAnAdAndLoadsHorseSelection()
	{
		Launch(MainMenu).OnPlay();
		// One frame lets the frame's end drop the menu scene, so Find then returns null.
		Engine.Run(Time.deltaTime);
		Assert.Equal(new[] { "Ads: interstitial asked for", "LoadScene Horse Selection" }, Lines);
		Assert.Null(GameObject.Find("Main Menu"));
	}

	[Fact]
	public void ExitAsksForAnAdAndOpensItsDialog()
	{
		mainmenu menu = Launch(MainMenu);
		menu.OnExit();
		Assert.True(menu.exitdlg.activeSelf);
		menu.OnNo();
		Assert.False(menu.exitdlg.activeSelf);
		menu.OnYes();
		Assert.Equal(new[] { "Ads: interstitial asked for", "Application.Quit" }, Lines);
	}

	[Fact]
	public void MoreGamesOpensTheDevelopersPage()
	{
		Launch(MainMenu).OnMore();
		Assert.Equal("OpenURL https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Assert.Single(Lines));
	}

	/// <summary>
	/// Turns each level's lock overlay (child 1) into "L" when shown and "U" when hidden, level 1
	/// first. With three levels unlocked this gives "UUULLLLLLL".
	/// </summary>
	private static string Locks(LevelSelection select) => string.Concat(Enumerable.Range(0, 10).Select(i => select.Levels.transform.GetChild(i).GetChild(1).gameObject.activeSelf ? "L" : "U"));

	[Fact]
	public void UnlockedLevelsShowWithoutLocks()
	{
		Assert.Equal("ULLLLLLLLL", Locks(Launch(LevelSelect)));
		// With nothing stored yet, the first launch is expected to store 1 unlocked level.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevels"));
		PlayerPrefs.SetInt("UnlockLevels", 3);
		Assert.Equal("UUULLLLLLL", Locks(Launch(LevelSelect)));
	}

	[Fact]
	public void OnlyAnUnlockedPickIsPlayed()
	{
		PlayerPrefs.SetInt("UnlockLevels", 3);
		LevelSelection select = Launch(LevelSelect);
		// Level 4 is locked with three unlocked, so the OnPlay that follows prints nothing.
		select.OnLevelSelect(4);
		select.OnPlay();
		Assert.Empty(Lines);
		select.OnLevelSelect(3);
		select.OnLevelSelect(2);
		// Only child 1, level 2, is gray: the later pick takes the gray from level 3.
		Assert.Equal("wgww", string.Concat(Enumerable.Range(0, 4).Select(i => select.Levels.transform.GetChild(i).GetComponent<Image>().color == Color.gray ? "g" : "w")));
		select.OnPlay();
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		select.OnBack();
		// Click lines carry the object's name, so they are reduced to "click" before comparing the
		// order.
		Assert.Equal(new[] { "click", "click", "Ads: interstitial asked for", "LoadScene Gameplay", "click", "LoadScene Horse Selection", "click" }, Lines.Select(l => l.Contains("click") ? "click" : l));
	}
}
