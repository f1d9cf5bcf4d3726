// Stand-in for UnityEngine's objects (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform), enough to run the game's scripts outside Unity: only the members that the scripts
// and the example call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>
		/// A destroyed object tests false, as Unity's do.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.doomed.Add ((GameObject)obj);
		}

		public static void DestroyImmediate (Object obj) {
			Engine.Kill ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.SetActive (source.activeSelf);
			foreach (Component c in source.components)
				if (!(c is Transform)) copy.Attach ((Component)c.MemberwiseClone ());
			return copy;
		}
	}

	public class GameObject : Object {

		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Awake and OnEnable, or OnDisable, go to the behaviours whose objects this turns on or off.
		/// </summary>
		public void SetActive (bool value) {
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activated (this, value);
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (string type) {
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			Attach (component);
			return component;
		}

		internal void Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			if (component is Behaviour b) {
				b.awoken = b.started = false;
				if (!Engine.loading && activeInHierarchy) Engine.Wake (b);
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {

		internal bool awoken, started;
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Send (this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {

		/// <summary>
		/// Runs the routine to its first yield; the engine goes on with it after each wait.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Routine r = new Routine { owner = this, body = routine };
			if (r.Advance ()) Engine.routines.Add (r);
		}
	}

	/// <summary>
	/// Positions add up through the parents, without rotation or scale. A child faces where its
	/// parent faces until it is turned itself.
	/// </summary>
	public class Transform : Component, IEnumerable {

		readonly List<Transform> children = new List<Transform> ();
		Transform up;
		Vector3? facing;
		public Vector3 localPosition;

		public Transform parent {
			get { return up; }
			set {
				if (up != null) up.children.Remove (this);
				up = value;
				if (up != null) up.children.Add (this);
			}
		}

		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 forward {
			get { return facing ?? (up == null ? new Vector3 (0, 0, 1) : up.forward); }
		}

		public Vector3 localEulerAngles {
			set {
				double pitch = value.x * System.Math.PI / 180, yaw = value.y * System.Math.PI / 180;
				facing = new Vector3 ((float)(System.Math.Sin (yaw) * System.Math.Cos (pitch)), (float)-System.Math.Sin (pitch), (float)(System.Math.Cos (yaw) * System.Math.Cos (pitch)));
			}
		}

		public void LookAt (Transform target) {
			Vector3 to = target.position - position;
			if (to.magnitude > 0) facing = to.normalized;
		}

		/// <summary>
		/// The children, inactive ones too.
		/// </summary>
		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}
	}
}
