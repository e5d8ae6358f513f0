// Stand-in for Unity Standard Assets' cross-platform input (no Unity on this machine): the host sets the
// virtual joystick axes by name.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public class Joystick : MonoBehaviour { }

	public static class CrossPlatformInputManager
	{
		static Dictionary<string, float> axes = new();
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
		public static void SetAxis(string name, float value) => axes[name] = value;
	}
}
