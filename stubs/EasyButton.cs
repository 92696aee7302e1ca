// Stand-in for EasyTouch's EasyButton: a touch button on the screen. The host's touch screen sets touched;
// the button raises On_ButtonDown on the first frame of a touch and On_ButtonPress on every frame it is
// held, with its object's name, and nothing while its object is inactive.
using System;
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public static event Action<string> On_ButtonDown, On_ButtonPress;
	public bool touched;
	bool held;

	void Update()
	{
		if (touched && !held) On_ButtonDown?.Invoke(gameObject.name);
		if (touched) On_ButtonPress?.Invoke(gameObject.name);
		held = touched;
	}
}
