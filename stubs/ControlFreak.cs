// Stand-in for Control Freak's CFInput: with no touch control on screen it reads the engine's Input.
using UnityEngine;

public static class CFInput {
	public static bool GetButtonDown(string buttonName) {
		return Input.GetButtonDown(buttonName);
	}

	public static float GetAxis(string axisName) {
		return Input.GetAxis(axisName);
	}
}
