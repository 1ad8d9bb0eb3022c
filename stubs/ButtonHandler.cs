// Small working replacement of ButtonHandler from Unity's Standard Assets (CrossPlatformInput): a touch button that
// holds its virtual axis value and its pressed state.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput;

public class ButtonHandler : MonoBehaviour
{
	public float axis;

	public bool pressed;

	public void SetUpState()
	{
		pressed = false;
	}

	public void SetAxisNeutralState()
	{
		axis = 0f;
	}
}
