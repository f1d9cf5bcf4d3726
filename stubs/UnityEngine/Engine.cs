// Stand-in for the Unity player's loop, which Unity itself runs and this project's host (the
// example, or a test) drives here in its place: frames, messages, coroutines, triggers, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		/// <summary>
		/// The scenes that the host provides, by build index: each builds its scene's objects.
		/// </summary>
		public static Action[] scenes = new Action[0];
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		internal static int activeScene = -1, pendingScene = -1;
		internal static bool loading;
		internal static double time;

		/// <summary>
		/// One frame of dt seconds: Start, Update, the coroutines that are due, the triggers, then the
		/// destroys and the scene load that the frame asked for.
		/// </summary>
		public static void Step (float dt) {
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			foreach (Behaviour b in Live ())
				if (!b.started) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (Behaviour b in Live ())
				if (b.started && b && b.enabled && b.gameObject.activeInHierarchy) Send (b, "Update");
			foreach (Routine r in routines.ToArray ())
				if (!r.owner || !r.owner.gameObject.activeInHierarchy || (time + 1e-6 >= r.resumeAt && !r.Advance ())) routines.Remove (r);
			Triggers ();
			foreach (GameObject go in doomed.ToArray ()) Kill (go);
			doomed.Clear ();
			Input.Clear ();
			if (pendingScene >= 0) Load ();
		}

		/// <summary>
		/// A fresh start of the game: every object goes, persistent ones too, and time runs again.
		/// </summary>
		public static void Reset () {
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null) Kill (go);
			routines.Clear ();
			Input.Clear ();
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			pendingScene = -1;
		}

		static List<Behaviour> Live () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Behaviour> ()).Where (b => b.awoken && b.enabled).ToList ();
		}

		/// <summary>
		/// A trigger and another collider that begin to overlap each get OnTriggerEnter with the other.
		/// </summary>
		static void Triggers () {
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			Collider[] live = Physics.Live ();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++) {
					Collider a = live [i], b = live [j];
					if ((a.isTrigger || b.isTrigger) && (a.transform.position - b.transform.position).magnitude <= a.radius + b.radius) {
						now.Add ((a, b));
						if (touching.Contains ((a, b))) continue;
						Tell (a.gameObject, "OnTriggerEnter", b);
						Tell (b.gameObject, "OnTriggerEnter", a);
					}
				}
			touching = now;
		}

		/// <summary>
		/// Every object not given to DontDestroyOnLoad goes, then the host builds the scene.
		/// </summary>
		static void Load () {
			activeScene = pendingScene;
			pendingScene = -1;
			foreach (GameObject go in objects.ToArray ())
				if (go && go.transform.parent == null && !go.kept) Kill (go);
			loading = true;
			scenes [activeScene] ();
			loading = false;
			Debug.Log ("Loaded scene " + activeScene);
			foreach (GameObject go in objects.ToArray ())
				foreach (Behaviour b in go.components.OfType<Behaviour> ().ToArray ())
					if (b && !b.awoken && go.activeInHierarchy) Wake (b);
		}

		internal static void Wake (Behaviour b) {
			b.awoken = true;
			Send (b, "Awake");
			if (b && b.enabled && b.gameObject.activeInHierarchy) Send (b, "OnEnable");
		}

		internal static void Activated (GameObject go, bool active) {
			if (loading) return;
			foreach (Behaviour b in go.components.OfType<Behaviour> ().ToArray ()) {
				if (!active && b.awoken && b.enabled) Send (b, "OnDisable");
				else if (active && !b.awoken) Wake (b);
				else if (active && b.enabled) Send (b, "OnEnable");
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Activated (child.gameObject, active);
		}

		internal static void Kill (GameObject go) {
			if (!go) return;
			foreach (Transform child in go.transform) Kill (child.gameObject);
			foreach (Behaviour b in go.components.OfType<Behaviour> ())
				if (b.awoken) {
					if (b.enabled && go.activeInHierarchy) Send (b, "OnDisable");
					Send (b, "OnDestroy");
				}
			go.transform.parent = null;
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove (go);
		}

		static void Tell (GameObject go, string message, object arg) {
			foreach (Behaviour b in go.components.OfType<Behaviour> ().ToArray ())
				if (b.awoken && b.enabled && go.activeInHierarchy) Send (b, message, arg);
		}

		/// <summary>
		/// Calls the behaviour's method of that name, as Unity sends its messages; an exception is
		/// printed and the frame goes on.
		/// </summary>
		internal static void Send (Behaviour b, string message, params object[] args) {
			if (!b) return;
			(Type, string) key = (b.GetType (), message);
			if (!messages.TryGetValue (key, out MethodInfo method))
				messages [key] = method = key.Item1.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (b, args);
			}
			catch (TargetInvocationException e) {
				Report (e.InnerException, key.Item1.Name + "." + message);
			}
		}

		internal static void Report (Exception e, string where) {
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + " (in " + where + ")");
		}
	}

	/// <summary>
	/// A coroutine: it goes on when the scaled time of its WaitForSeconds has passed, and stops with
	/// its object.
	/// </summary>
	class Routine {

		public MonoBehaviour owner;
		public IEnumerator body;
		public double resumeAt;

		public bool Advance () {
			try {
				if (!body.MoveNext ()) return false;
			}
			catch (Exception e) {
				Engine.Report (e, owner.GetType ().Name + " coroutine");
				return false;
			}
			WaitForSeconds wait = body.Current as WaitForSeconds;
			resumeAt = Engine.time + (wait == null ? 0 : wait.seconds);
			return true;
		}
	}
}
