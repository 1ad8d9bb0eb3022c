/*
 * Keeps an object waiting on its spline until the up arrow is pressed, and shows infoText in a box
 * while it waits; ShowInformation changes that text.
 */
using DG.Tweening;
using SWS;
using UnityEngine;

public class CameraInputDemo : MonoBehaviour
{
	private splineMove myMove;

	public string infoText = "Welcome to this customized input example";

	private void Start()
	{
		// StartMove followed by Pause(0f) sets up the tween but holds it at the path start.
		myMove = base.gameObject.GetComponent<splineMove>();
		myMove.StartMove();
		myMove.Pause(0f);
	}

	private void Update()
	{
		if (myMove.tween == null || myMove.tween.IsPlaying())
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.UpArrow))
		{
			myMove.Resume();
		}
	}

	private void OnGUI()
	{
		if (myMove.tween == null || !myMove.tween.IsPlaying())
		{
			GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150f, 100f), string.Empty);
			GUI.Label(new Rect(Screen.width - 130, Screen.height / 2 + 10, 110f, 90f), infoText);
		}
	}

	public void ShowInformation(string text)
	{
		infoText = text;
	}
}
