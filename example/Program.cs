// The example: it does the Unity player's part for the game's scripts on the engine stand-in. It loads
// scene 0 (Scenes.cs builds the scenes), runs frames of 1/50 s and reads one command a line, in place
// of touches and clicks, until quit or the end of the input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	const float Frame = 0.02f;

	public static void Main () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.SetOut (new Collapsing (Console.Out));
		Start (PlayerPrefs.path);
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Do (line);
			Console.Out.Flush ();
		}
		Console.Out.Flush ();
	}

	/// <summary>
	/// A fresh start of the game with its prefs in that file: scene 0 is loaded and started.
	/// </summary>
	public static void Start (string prefs) {
		Engine.Reset ();
		PlayerPrefs.path = prefs;
		Engine.scenes = new Action[] { Scenes.MainMenu, Scenes.Loading, Scenes.Contract, Scenes.LevelCompleted, Scenes.LevelFailed, Scenes.Practice };
		SceneManager.LoadScene (0);
		// The ad manager asks for its first ads 0.03 s after it starts.
		Run (0.1f);
	}

	/// <summary>
	/// Carries out one command; all but show, inspect and prefs end with a frame, or with wait's frames.
	/// </summary>
	public static void Do (string line) {
		string[] word = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (word.FirstOrDefault ()) {
			case null:
				return;
			case "click":
				Component target = Find (word [1]);
				target.GetType ().GetMethod (word [2]).Invoke (target, word.Skip (3).Select (n => (object)int.Parse (n)).ToArray ());
				break;
			case "key":
				Input.keys.Add ((KeyCode)Enum.Parse (typeof (KeyCode), word [1]));
				break;
			case "button":
				Input.buttons.Add (word [1]);
				break;
			case "touch":
				Input.touches.Add (new Touch { position = new Vector2 (float.Parse (word [1]), float.Parse (word [2])) });
				break;
			case "slide":
				UIManager ui = (UIManager)Find ("UIManager");
				ui.zoomSlider.value = float.Parse (word [1]);
				ui.OnSliderValueChanged ();
				break;
			case "aim":
				GameObject player = GameObject.Find ("Player");
				if (player.GetComponent<FPSInputControllerMobile> ().enabled) player.transform.LookAt (GameObject.Find (word [1]).transform);
				else Console.WriteLine ("The player has no control now.");
				break;
			case "wait":
				Run (float.Parse (word [1]));
				return;
			case "show":
				Console.WriteLine ("scene " + SceneManager.GetActiveScene ().buildIndex + ", time scale " + Time.timeScale);
				foreach (GameObject root in Engine.objects.Where (o => o.transform.parent == null).ToList ()) Show (root, "  ");
				return;
			case "inspect":
				Inspect (Find (word [1]));
				return;
			case "prefs":
				Console.WriteLine (word [1] + " = " + Pref (word [1]));
				return;
			default:
				Console.WriteLine ("Unknown command: " + word [0]);
				return;
			}
			Run (Frame);
		}
		catch (Exception e) {
			Exception cause = e is TargetInvocationException ? e.InnerException : e;
			Console.WriteLine (cause.GetType ().Name + ": " + cause.Message);
		}
	}

	static void Run (float seconds) {
		for (int i = 0; i < Math.Round (seconds / Frame); i++) Engine.Step (Frame);
	}

	/// <summary>
	/// The first active component of that class, as a UI button wired to it would reach.
	/// </summary>
	static Component Find (string type) {
		Component found = Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent (type)).FirstOrDefault (c => c != null);
		return found ?? throw new ArgumentException ("no active " + type);
	}

	static void Show (GameObject go, string indent) {
		if (!go.activeSelf) return;
		Text text = go.GetComponent<Text> ();
		Image image = go.GetComponent<Image> ();
		Console.WriteLine (indent + go.name + (text ? " \"" + text.text + "\"" : "") + (image ? " [" + Format (image.sprite) + "]" : ""));
		foreach (Transform child in go.transform) Show (child.gameObject, indent + "  ");
	}

	static void Inspect (Component c) {
		Console.WriteLine (c.name + (c.gameObject.activeInHierarchy ? ", active" : ", inactive") + (c is Behaviour b ? (b.enabled ? ", enabled" : ", disabled") : "") + ", at " + c.transform.position);
		foreach (FieldInfo field in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
			Console.WriteLine ("  " + field.Name + " = " + Format (field.GetValue (c)));
	}

	static string Format (object value) {
		if (value is UnityEngine.Object o) return o ? o.name : "null";
		if (value is Array a) return a.GetType ().GetElementType ().Name + "[" + a.Length + "]";
		return value == null ? "null" : Convert.ToString (value);
	}

	/// <summary>
	/// PlayerPrefs answer by type, so the value is the type's that is set.
	/// </summary>
	static object Pref (string key) {
		if (!PlayerPrefs.HasKey (key)) return "(not set)";
		if (PlayerPrefs.GetString (key) != "") return PlayerPrefs.GetString (key);
		if (PlayerPrefs.GetFloat (key) != 0) return PlayerPrefs.GetFloat (key);
		return PlayerPrefs.GetInt (key);
	}

	/// <summary>
	/// Prints a line repeated frame after frame once, with its count, as Unity's console collapses it.
	/// </summary>
	class Collapsing : TextWriter {

		readonly TextWriter output;
		readonly StringBuilder line = new StringBuilder ();
		string last;
		int count;

		public Collapsing (TextWriter output) {
			this.output = output;
		}

		public override Encoding Encoding { get { return output.Encoding; } }

		public override void Write (char value) {
			if (value == '\r') return;
			if (value != '\n') {
				line.Append (value);
				return;
			}
			if (line.ToString () != last) {
				Flush ();
				last = line.ToString ();
			}
			count++;
			line.Clear ();
		}

		public override void Flush () {
			if (last != null) output.WriteLine (count > 1 ? last + " (x" + count + ")" : last);
			last = null;
			count = 0;
			output.Flush ();
		}
	}
}
