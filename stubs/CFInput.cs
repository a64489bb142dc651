// Stand-in for CFInput, the input class of the Control Freak touch-controls plugin: its keys answer as
// the engine's Input does.
using UnityEngine;

public static class CFInput
{
	public static bool GetKeyDown(KeyCode key)
	{
		return Input.GetKeyDown(key);
	}
}
