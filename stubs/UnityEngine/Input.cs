// Stand-in for UnityEngine's Input: the keys, buttons and touches that the host presses for the
// coming frame.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {

		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static readonly HashSet<string> buttons = new HashSet<string> ();
		public static readonly List<Touch> touches = new List<Touch> ();

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetButtonDown (string buttonName) {
			return buttons.Contains (buttonName);
		}

		public static int touchCount {
			get { return touches.Count; }
		}

		/// <summary>
		/// As in the engine, asking for a touch past the last one throws.
		/// </summary>
		public static Touch GetTouch (int index) {
			if (index < 0 || index >= touches.Count) throw new System.ArgumentException ("Index out of bounds.");
			return touches [index];
		}

		internal static void Clear () {
			keys.Clear ();
			buttons.Clear ();
			touches.Clear ();
		}
	}
}
