// The scenes that Unity would load, built in code with the objects, tags, child indexes and inspector values that the
// scripts need, and the finish-line crossings that the physics would deliver. Clips and sprites are empty placeholders.
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Scenes
{
	public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	// What both menus have: the LevelLoader and the AudioListener.
	private static void Menu()
	{
		Make("LevelLoader").AddComponent<LevelLoader>();
		Make("AudioListener").AddComponent<AudioListener>();
	}

	// Every public field of the menu is a dialog or an icon, inactive at first.
	public static mainmenu MainMenu()
	{
		Menu();
		mainmenu menu = Make("Main Menu").AddComponent<mainmenu>();
		foreach (var field in typeof(mainmenu).GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			field.SetValue(menu, Make(field.Name, active: false));
		}
		return menu;
	}

	// Ten levels, each an Image with its number as child 0 and its lock overlay as child 1.
	public static LevelSelection LevelSelect()
	{
		Menu();
		GameObject camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		GameObject levels = Make("Levels");
		for (int i = 1; i <= 10; i++)
		{
			GameObject level = Make("Level " + i, parent: levels);
			level.AddComponent<Image>().sprite = new Sprite { name = "level" };
			Make("Number", parent: level);
			Make("Lock", parent: level);
		}
		LevelSelection select = Make("Level Selection").AddComponent<LevelSelection>();
		select.Levels = levels;
		select.buttonaudio = new AudioClip { name = "click" };
		return select;
	}

	// The Gameplay scene: the player and two horses on paths, each with a LapsController. Returns them, the player first.
	public static LapsController[] Race(int laps)
	{
		LapsController.TotalLaps = laps;
		GameObject timer = Make("_timer");
		timer.AddComponent<TimeCounter>().TimerText = timer.AddComponent<Text>();
		Make("Cheering", parent: Make("Audience", "audience"), active: false);
		Make("Results Panel", parent: Make("Results"), active: false);
		Make("Failed Panel", parent: Make("Failed"), active: false);
		Make("Second", "Player2").AddComponent<Text>();
		Make("Third", "Player3").AddComponent<Text>();
		GameObject panel = Make("Panel", "Panel");
		foreach (string button in new[] { "Left", "Sprint", "Right", "Up", "Down" })
		{
			Make(button, parent: panel).AddComponent<ButtonHandler>();
		}
		foreach (string line in new[] { "Finish", "PlayerFinish" })
		{
			Make(line + " Camera", "OppoCamera").AddComponent<Camera>().enabled = false;
			Make(line, line).AddComponent<Collider>().isTrigger = true;
		}
		GameObject[] horses = new GameObject[2];
		for (int i = 0; i < horses.Length; i++)
		{
			horses[i] = Make("Horse " + (i + 1), "Horse");
			splineMove move = horses[i].AddComponent<splineMove>();
			move.enabled = false;
			move.onStart = true;
			move.speed = 10f + i;
			move.waypoints = new[] { new Vector3(4f * i, 0f, 0f), new Vector3(4f * i, 0f, 2000f) };
			horses[i].AddComponent<Animator>();
			AudioSource hooves = horses[i].AddComponent<AudioSource>();
			hooves.Play();
			hooves.enabled = false;
			Make("Body", parent: horses[i]);
			Make("Dust", parent: horses[i], active: false);
		}
		Make("Opponents").AddComponent<OppoHorseBehaviourController>().LapHorses = horses;
		RefillStamina stamina = Make("Stamina").AddComponent<RefillStamina>();
		stamina.staminabar = Make("Stamina Bar").AddComponent<Image>();
		stamina.shiftbutton = Make("Sprint Button");
		GameObject sound = Make("SoundManager");
		sound.AddComponent<AudioSource>();
		SoundManager manager = sound.AddComponent<SoundManager>();
		foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
		{
			field.SetValue(manager, new AudioClip { name = field.Name });
		}
		return new[] { Make("Player", "Player").AddComponent<LapsController>(), horses[0].AddComponent<LapsController>(), horses[1].AddComponent<LapsController>() };
	}

	// Whether child 0 of the named object shows: the Audience's cheering, the Results and Failed panels.
	public static bool Shown(string name) => GameObject.Find(name).transform.GetChild(0).gameObject.activeSelf;

	// What the physics does when a racer leaves its finish line's trigger.
	public static void Cross(LapsController racer)
	{
		racer.gameObject.SendMessage("OnTriggerExit", GameObject.Find(racer.tag == "Player" ? "PlayerFinish" : "Finish").GetComponent<Collider>());
	}

	public static RotationHelper Windmill()
	{
		RotationHelper windmill = Make("Windmill").AddComponent<RotationHelper>();
		(windmill.rotation, windmill.duration) = (90, 2f);
		return windmill;
	}

	// A walker and a crate within 5 units of the trap and a walker beyond them; each walker is a navMove on a NavMesh.
	public static EventCollisionTrigger Trap()
	{
		EventCollisionTrigger trap = Make("Trap").AddComponent<EventCollisionTrigger>();
		trap.myEvent = new UnityEvent();
		trap.myEvent.AddListener(() => trap.ApplyForce(10));
		foreach (var (name, x) in new[] { ("Walker", 3f), ("Crate", -2f), ("Far Walker", 8f) })
		{
			GameObject body = Make(name);
			body.transform.position = new Vector3(x, 0f, 0f);
			body.AddComponent<Collider>().isTrigger = name != "Crate";
			body.AddComponent<Rigidbody>();
			if (name != "Crate")
			{
				body.AddComponent<NavMeshAgent>();
				body.AddComponent<navMove>();
			}
		}
		return trap;
	}

	// An object with a splineMove on a 10 unit path at 5 units a second, and T.
	public static T OnPath<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject mover = Make(name);
		mover.AddComponent<Animator>();
		mover.AddComponent<splineMove>().waypoints = new[] { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 10f) };
		return mover.AddComponent<T>();
	}
}
