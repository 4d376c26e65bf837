// Stands in for the Unity Sample Assets cross-platform input: reads the engine's Input.
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		public static float GetAxis (string name) {
			return Input.GetAxis (name);
		}

		public static bool GetButtonDown (string name) {
			return Input.GetButtonDown (name);
		}
	}
}
