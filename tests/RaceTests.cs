/*
 * Runs race scenes on a simulated engine clock and checks what players see and what is saved: the
 * timer text, opponents' start, finishing order and its effect on prefs, lap counting, the failure
 * deadline, stamina and the sound manager. Each test builds a scene with Launch, advances time
 * with Engine.Run, and calls Cross on racers. It then reads state from found objects, components,
 * PlayerPrefs and the captured console lines.
 */
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using static Scenes;

public class RaceTests : SceneTest
{
	// A race under way: its racers, the player first, 5 s after the start.
	private static LapsController[] Started(int laps = 1)
	{
		LapsController[] racers = Launch(() => Race(laps));
		// Five seconds passes the four-second opponent start checked below, so every racer is
		// already moving.
		Engine.Run(5f);
		return racers;
	}

	/// <summary>
	/// All is true on an empty result, so this also holds when no OppoCamera-tagged object exists.
	/// </summary>
	private static bool CamerasOn => GameObject.FindGameObjectsWithTag("OppoCamera").All(c => c.GetComponent<Camera>().enabled);

	[Fact]
	public void TimerCountsMinutesAndSeconds()
	{
		Launch(() => Race(1));
		Text timer = GameObject.Find("_timer").GetComponent<Text>();
		// The readings come at about 9.5, 10.5, 59.5, 60.5 and 61.5 s, each half a second into a
		// second, so the expected text shows whole seconds truncated and a minute rollover at 60.
		string[] shown = new[] { 9.5f, 1f, 49f, 1f, 1f }.Select(seconds =>
		{
			Engine.Run(seconds);
			return timer.text;
		}).ToArray();
		Assert.Equal(new[] { "0:09", "0:10", "0:59", "1:00", "1:01" }, shown);
	}

	[Fact]
	public void OpponentsStartAfterFourSeconds()
	{
		GameObject[] horses = Launch(() => Race(1)).Skip(1).Select(r => r.gameObject).ToArray();
		// At 3.8 s opponents must still be idle, with their second child hidden; by 4.8 s they
		// run, play audio and have moved forward.
		Engine.Run(3.8f);
		Assert.All(horses, h => Assert.False(h.GetComponent<splineMove>().enabled || h.transform.GetChild(1).gameObject.activeSelf));
		Engine.Run(1f);
		Assert.All(horses, h => Assert.True(h.GetComponent<Animator>().GetBool("run") && h.GetComponent<AudioSource>().enabled && h.transform.GetChild(1).gameObject.activeSelf && h.transform.position.z > 0f));
	}

	[Fact]
	public void HorseWinsPlayerIsSecondHorseThird()
	{
		PlayerPrefs.SetInt("LevelNo", 1);
		LapsController[] racers = Started();
		Cross(racers[1]);
		splineMove winner = racers[1].GetComponent<splineMove>();
		// Crossing first sets the horse's speed to 10 / 1.5, about 6.67.
		Assert.Equal(10f / 1.5f, winner.speed);
		Assert.True(Shown("Audience"));
		Engine.Run(1f);
		Cross(racers[0]);
		// The player's crossing removes the input Panel and turns on every opponent camera.
		Assert.True(GameObject.Find("Panel") == null && CamerasOn);
		Cross(racers[2]);
		Assert.Equal(5.5f, racers[2].GetComponent<splineMove>().speed);
		// The horse crossed at 5 s and the player one second later, so the recorded times match
		// the time the engine ran.
		Assert.Equal(new[] { 5f, 6f }, new[] { racers[1]._seconds, racers[0]._seconds });
		Assert.True(Shown("Results"));
		// Third place raises LevelNo from 1 to 2 and sets UnlockLevels to 2.
		Assert.Equal((2, 2), (PlayerPrefs.GetInt("LevelNo"), PlayerPrefs.GetInt("UnlockLevels")));
		// The winner keeps moving and sounding 0.9 s after the last crossing and has stopped by
		// 1.1 s.
		Engine.Run(0.9f);
		Assert.True(winner.tween.IsPlaying() && winner.GetComponent<AudioSource>().isPlaying);
		Engine.Run(0.2f);
		Assert.False(winner.tween.IsPlaying() || winner.GetComponent<AudioSource>().isPlaying || winner.GetComponent<Animator>().GetBool("run"));
		// Once all have finished, the 50-second failure deadline no longer shows Failed.
		Engine.Run(50f);
		Assert.False(Shown("Failed"));
	}

	[Fact]
	public void PlayerWinsHorseIsSecond()
	{
		LapsController[] racers = Started();
		ButtonHandler[] buttons = Enumerable.Range(0, 5).Select(i => GameObject.Find("Panel").transform.GetChild(i).GetComponent<ButtonHandler>()).ToArray();
		// Every button starts pressed with axis 1, so the check after the win shows which ones
		// were reset.
		Array.ForEach(buttons, b => (b.axis, b.pressed) = (1f, true));
		Cross(racers[0]);
		Assert.Equal("Second Player Third Player", GameObject.FindGameObjectWithTag("Player2").GetComponent<Text>().text + " " + GameObject.FindGameObjectWithTag("Player3").GetComponent<Text>().text);
		// After the win, every button except the second has axis 0, and that button keeps axis 1
		// but is no longer pressed.
		Assert.Equal("0T 1F 0T 0T 0T", string.Join(" ", buttons.Select(b => b.axis + (b.pressed ? "T" : "F"))));
		Assert.True(GameObject.Find("Panel") == null && CamerasOn);
		Cross(racers[1]);
		// Second place sets speed 5, where third place gets 5.5.
		Assert.Equal(5f, racers[1].GetComponent<splineMove>().speed);
	}

	[Fact]
	public void EarlierLapsOnlyCountAndACrossingWithin30sIsIgnored()
	{
		LapsController player = Started(2)[0];
		Cross(player);
		Assert.Equal(2, player.LapNo);
		// A crossing 29.5 s after the last one is ignored, and one at 30 s finishes the second
		// lap.
		Engine.Run(29.5f);
		Cross(player);
		Assert.True(LapsController.first == null);
		Engine.Run(0.5f);
		Cross(player);
		Assert.True(LapsController.first == player.gameObject);
	}

	[Fact]
	public void FailedShowsWhenNobodyTakesThird()
	{
		LapsController[] racers = Started();
		Cross(racers[1]);
		Cross(racers[2]);
		// Failed appears between 49.9 and 50.1 s after the horses finish while the player has not.
		Engine.Run(49.9f);
		Assert.False(Shown("Failed"));
		Engine.Run(0.2f);
		Assert.True(Shown("Failed"));
	}

	[Fact]
	public void LevelNoStopsAtTen()
	{
		PlayerPrefs.SetInt("LevelNo", 10);
		// The player crosses first, yet LevelNo stays at 10.
		Array.ForEach(Started(), Cross);
		Assert.Equal(10, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void StaminaDrainsWhilePressedAndRefills()
	{
		Launch(() => Race(1));
		RefillStamina stamina = UnityEngine.Object.FindObjectOfType<RefillStamina>();
		stamina.setpress(true);
		Engine.Run(15f);
		// Fifteen seconds pressed drains half the bar, so 30 s empties it, hides the button and
		// clears the pressed flag.
		Assert.Equal(0.5f, stamina.staminabar.fillAmount, 2);
		Engine.Run(15f);
		Assert.False(stamina.shiftbutton.activeSelf || stamina.pressed);
		Engine.Run(1f);
		Assert.False(stamina.shiftbutton.activeSelf);
		Engine.Run(1f);
		Assert.True(stamina.shiftbutton.activeSelf);
		Engine.Run(60f);
		Assert.Equal(1f, stamina.staminabar.fillAmount);
	}

	[Fact]
	public void SoundManagerPlaysEachClipOnOneSourceAndIsKept()
	{
		Launch(() => Race(1));
		SoundManager sound = SoundManager.Instance;
		AudioSource source = sound.GetComponent<AudioSource>();
		// Each call leaves the clip that the single source plays. ButtonSound keeps the axe clip
		// and only prints a line.
		Action[] plays = { sound.StartGamePlaySound, sound.StartSecondGamePlaySound, sound.sierenplay, sound.firenplay, sound.waterplay, sound.deathvoice, sound.blastsound, sound.watershowersound, sound.axesound, sound.ButtonSound };
		string played = string.Join(" ", plays.Select(play =>
		{
			play();
			return source.isPlaying ? source.clip.name : "";
		}));
		Assert.Equal("first_gameplay_sound second_gameplay_sound sieren fire water deathsound blast watersounds axe axe", played);
		Assert.Equal("SoundManager plays button_sound_clip once", Assert.Single(Lines));
		sound.StopGamePlaySound();
		Assert.False(source.isPlaying);
		// Loading another scene keeps the SoundManager object, and a new race keeps the same
		// instance.
		SceneManager.LoadScene("Main Menu");
		Engine.Run(Time.deltaTime);
		Assert.True(GameObject.Find("SoundManager") == sound.gameObject && GameObject.Find("_timer") == null);
		Race(1);
		Engine.Run(Time.deltaTime);
		Assert.Same(sound, SoundManager.Instance);
	}
}
