// The example: plays Unity's part for one run through the game's scenes and prints what the scripts did.
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;
using Object = UnityEngine.Object;

static void Say(object text) => Console.WriteLine(text);

// Engine.Run steps in fixed frames of 1/16 s until the time is used, so 0.1 s is two frames (t = 0
// and 0.0625). The first frame sends Start to the new scripts before any Update.
Say("== Main Menu");
mainmenu menu = MainMenu();
Engine.Run(0.1f);
Say($"shown: language {menu.selectLanguageDlg.activeSelf}, cross-promotion {menu.cp_Dlg.activeSelf}, rate us {menu.rateUsDlg.activeSelf}, sound on {menu.SoundOn.activeSelf}");
menu.OnSelectLanguage();
menu.OnCpCancel();
menu.OnRateNo();
menu.On();
Say($"sound off: listener {Object.FindObjectOfType<AudioListener>().enabled}, stored {PlayerPrefs.GetInt("sound")}");
menu.OnExit();
Say("exit dialog: " + menu.exitdlg.activeSelf);
menu.OnNo();
Say("No: exit dialog " + menu.exitdlg.activeSelf);
menu.OnMore();
menu.OnPlay();
// OnPlay's scene load only sets Engine.nextScene, so the menu's objects stay until the end of a
// frame. This run drops every object that DontDestroyOnLoad did not mark, and the next scene is
// then built by hand.
Engine.Run(0.1f);

Say("== Level Selection");
LevelSelection select = LevelSelect();
Engine.Run(0.1f);
Transform levels = select.Levels.transform;
// A level counts as unlocked when its child 1, the lock overlay, is inactive.
Say($"unlocked levels: {Enumerable.Range(0, 10).Count(i => !levels.GetChild(i).GetChild(1).gameObject.activeSelf)}, listener {Object.FindObjectOfType<AudioListener>().enabled}");
// Level 10 is locked here, so this pick should leave level 10's button ungrayed. The pick of level
// 1 should gray child 0.
select.OnLevelSelect(10);
select.OnLevelSelect(1);
Say($"picked 10 (locked), then 1: gray {levels.GetChild(9).GetComponent<Image>().color == Color.gray}, {levels.GetChild(0).GetComponent<Image>().color == Color.gray}");
select.OnPlay();
Say("LevelNo: " + PlayerPrefs.GetInt("LevelNo"));
Engine.Run(0.1f);

Say("== Gameplay");
// Race returns three racers, the player first, then Horse 1 and Horse 2, with TotalLaps set to 2.
LapsController[] racers = Race(2);
Engine.Run(0.1f);
SoundManager.Instance.StartGamePlaySound();
SoundManager.Instance.ButtonSound();
Say($"music: {SoundManager.Instance.audio_source.clip.name} playing {SoundManager.Instance.audio_source.isPlaying}");
Text timer = GameObject.Find("_timer").GetComponent<Text>();
Transform horse = racers[1].transform;
foreach (float seconds in new[] { 3.8f, 1f })
{
	Engine.Run(seconds);
	// Child 1 of a horse is its Dust object, because child 0 is Body.
	Say($"{timer.text} horse 1 at {horse.position}, run {horse.GetComponent<Animator>().GetBool("run")}, dust {horse.GetChild(1).gameObject.activeSelf}");
}
RefillStamina stamina = Object.FindObjectOfType<RefillStamina>();
// The sprint stays held from here through the following runs. The lines show how the stamina bar
// and the sprint button change while it is held.
stamina.setpress(true);
foreach (float seconds in new[] { 29.5f, 1f, 2f })
{
	Engine.Run(seconds);
	Say($"{timer.text} sprint pressed {stamina.pressed}: stamina {stamina.staminabar.fillAmount:0.00}, button {stamina.shiftbutton.activeSelf}");
}
foreach (LapsController racer in racers)
{
	// Cross sends OnTriggerExit with the finish line that matches the racer's tag: PlayerFinish
	// for the player, Finish for a horse.
	Cross(racer);
	Cross(racer);
	Say($"{racer.name} crossed twice: lap {racer.LapNo}");
}
Engine.Run(30f);
// The finish order is Horse 1, then the player, then Horse 2, with one second between them so
// their times differ.
foreach (LapsController racer in new[] { racers[1], racers[0], racers[2] })
{
	Cross(racer);
	// The player object has no splineMove, so ?. gives null and the speed prints empty on its
	// line.
	Say($"{racer.name} finished at {racer._minutes}:{racer._seconds:00}, speed {racer.GetComponent<splineMove>()?.speed}");
	Engine.Run(1f);
}
// The Results scene's Main Camera went with its scene, so FindObjectOfType returns the first live
// camera in creation order, the Finish line's OppoCamera.
Say($"audience {Shown("Audience")}, panel {GameObject.Find("Panel") != null}, opponents' camera {Object.FindObjectOfType<Camera>().enabled}");
Engine.Run(2f);
Say($"horse 1 moving {racers[1].GetComponent<splineMove>().tween.IsPlaying()}, run {horse.GetComponent<Animator>().GetBool("run")}, sound {horse.GetComponent<AudioSource>().isPlaying}");
Say($"results {Shown("Results")}, LevelNo {PlayerPrefs.GetInt("LevelNo")}, UnlockLevels {PlayerPrefs.GetInt("UnlockLevels")}");
Engine.Run(50f);
Say("failed: " + Shown("Failed"));

Say("== Props and demos");
// Reset also drops objects kept by DontDestroyOnLoad. Time.time and the PlayerPrefs file are left
// as they are.
Engine.Reset();
RotationHelper prop = Windmill();
// The trap gets OnTriggerEnter with a null argument, as no physics delivers a collider here.
Trap().gameObject.SendMessage("OnTriggerEnter", null);
CameraInputDemo cameraDemo = OnPath<CameraInputDemo>("Camera");
PathInputDemo pathDemo = OnPath<PathInputDemo>("Rider");
// The trap is at the origin, Walker at x 3, Crate at x −2 and Far Walker at x 8. The trap's pushes
// show in their velocities.
Say("trap fired, pushed: " + string.Join(", ", new[] { "Walker", "Crate", "Far Walker" }.Select(n => $"{n} {GameObject.Find(n).GetComponent<Rigidbody>().velocity}")));
Engine.Run(3f);
Say($"windmill: {prop.transform.localEulerAngles.x} degrees; camera demo draws: {string.Join(" | ", GUI.drawn)}");
cameraDemo.ShowInformation("Press Up");
// The empty name matches no arrow, so the first round shows both demos with no key down.
foreach (string key in new[] { "", "up", "right", "left" })
{
	// Press marks the key down only for the next frame, because each frame clears the down set.
	// The key stays held until Release.
	Input.Press(key);
	Engine.Run(0.5f);
	Input.Release(key);
	Say($"{key} held: camera at {cameraDemo.transform.position}, draws {string.Join(" | ", GUI.drawn)}; rider at {pathDemo.transform.position} facing {pathDemo.transform.localEulerAngles.y}, Speed {pathDemo.GetComponent<Animator>().GetFloat("Speed")}");
}
