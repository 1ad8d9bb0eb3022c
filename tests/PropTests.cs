/*
 * Drives the prop and demo scripts in scenes built by hand: the rotating windmill, the trap's
 * event and push, and the two path demos steered by arrow keys. Each test advances simulated time
 * with Engine.Run in 1/16 s frames. It then checks angles, velocities, agent and collider state,
 * GUI output and animator values.
 */
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Scenes;

public class PropTests : SceneTest
{
	[Fact]
	public void PropTurnsAboutXEvenlyForEver()
	{
		RotationHelper prop = Launch(Windmill);
		Engine.Run(1f);
		// The angle is read after the first second, so start-up frames do not affect the rates
		// checked.
		float start = prop.transform.localEulerAngles.x;
		Engine.Run(1f);
		// 90 degrees per 2 s is 45 per second. Eleven seconds after the reading this gives 495, so
		// the angle keeps growing past 360.
		Assert.Equal(start + 45f, prop.transform.localEulerAngles.x, 3);
		Engine.Run(10f);
		Assert.Equal(start + 495f, prop.transform.localEulerAngles.x, 3);
	}

	[Fact]
	public void TrapStopsAndPushesOnlyWhatIsNear()
	{
		Launch(Trap).gameObject.SendMessage("OnTriggerEnter", null);
		Rigidbody[] bodies = new[] { "Walker", "Crate", "Far Walker" }.Select(n => GameObject.Find(n).GetComponent<Rigidbody>()).ToArray();
		NavMeshAgent near = bodies[0].GetComponent<NavMeshAgent>(), far = bodies[2].GetComponent<NavMeshAgent>();
		// The walker sits 3 units from the trap, inside the 5-unit reach.
		Assert.True(near.isStopped && !near.enabled && !bodies[0].GetComponent<Collider>().isTrigger);
		// The Walker at x 3 is pushed toward +x and the Crate at x −2 toward −x. Both are expected
		// to gain an upward part.
		Assert.True(bodies[0].velocity.x > 0f && bodies[0].velocity.y > 0f && bodies[1].velocity.x < 0f && bodies[1].velocity.y > 0f);
		// The Far Walker at x 8 is beyond reach and must be untouched.
		Assert.True(bodies[2].velocity == default && far.enabled && !far.isStopped && far.GetComponent<Collider>().isTrigger);
	}

	[Fact]
	public void TrapFiresOnlyWhereItsFlagIsSet()
	{
		EventCollisionTrigger trap = Launch(Trap);
		int fired = 0;
		trap.myEvent.AddListener(() => fired++);
		trap.onTrigger = false;
		trap.gameObject.SendMessage("OnTriggerEnter", null);
		Assert.Equal(0, fired);
		trap.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(1, fired);
		(trap.onTrigger, trap.onCollision) = (true, false);
		trap.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(1, fired);
		trap.gameObject.SendMessage("OnTriggerEnter", null);
		Assert.Equal(2, fired);
	}

	[Fact]
	public void CameraDemoWaitsPausedForUpArrow()
	{
		CameraInputDemo demo = Launch(() => OnPath<CameraInputDemo>("Camera"));
		Engine.Run(1f);
		// The path is paused, so the camera stays at the origin until Up is pressed.
		Assert.Equal(default, demo.transform.position);
		Assert.Equal(new[] { "Box ", "Welcome to this customized input example" }, GUI.drawn);
		demo.ShowInformation("Press Up");
		Engine.Run(Time.deltaTime);
		Assert.Equal("Press Up", GUI.drawn[1]);
		Input.Press("up");
		Engine.Run(1f);
		// At 5 units a second, one second of 16 frames moves 5 along the 10-unit path.
		Assert.Equal(5f, demo.transform.position.z, 3);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void PathDemoScrubsWithTheArrowKeys()
	{
		PathInputDemo demo = Launch(() => OnPath<PathInputDemo>("Rider"));
		Animator animator = demo.GetComponent<Animator>();
		Input.Press("right");
		Engine.Run(1f);
		Assert.Equal(5f, demo.transform.position.z, 3);
		// Moving toward +z faces 0 degrees; going back faces 180.
		Assert.Equal((5f, 0f), (animator.GetFloat("Speed"), demo.transform.localEulerAngles.y));
		Input.Release("right");
		Engine.Run(Time.deltaTime);
		Assert.Equal(0f, animator.GetFloat("Speed"));
		Input.Press("left");
		Engine.Run(0.5f);
		Assert.Equal(2.5f, demo.transform.position.z, 3);
		Assert.Equal((5f, 180f), (animator.GetFloat("Speed"), demo.transform.localEulerAngles.y));
		Engine.Run(1f);
		// From z 2.5 going left at 5 units a second, the rider reaches the start within the second
		// and stops there.
		Assert.Equal((0f, 0f), (demo.progress, animator.GetFloat("Speed")));
		Input.Release("left");
		Input.Press("right");
		Engine.Run(3f);
		// Three seconds right would pass the 10-unit end. Progress stops at 2, the path's 10 units
		// over 5 a second, and Speed drops to 0.
		Assert.Equal((2f, 0f, 10f), (demo.progress, animator.GetFloat("Speed"), demo.transform.position.z));
	}
}
