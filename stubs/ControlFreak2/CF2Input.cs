// Stand-in for the Control Freak 2 touch-input kit (can't be had here): hands on to the engine's Input.
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetKeyUp (KeyCode key)
		{
			return Input.GetKeyUp (key);
		}
	}
}
