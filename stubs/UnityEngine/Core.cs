// Stand-in for the rest of UnityEngine that the game's scripts use: values, time, the log, the
// application, PlayerPrefs, and the audio, animation, camera and GUI components as plain state,
// since nothing is drawn or heard here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color {

		public float r, g, b;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color black { get { return new Color (0, 0, 0); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f); } }
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class HideInInspectorAttribute : Attribute { }

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) { }
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		/// <summary>
		/// Counts scaled time, so a time scale of 0 holds it.
		/// </summary>
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}

		/// <summary>
		/// Nothing is drawn here.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Random {

		static readonly System.Random source = new System.Random ();

		public static int Range (int min, int max) {
			return source.Next (min, max);
		}
	}

	public static class Application {

		/// <summary>
		/// A setting: Unity's default until the host sets it.
		/// </summary>
		public static string bundleIdentifier = "com.Company.ProductName";

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		/// <summary>
		/// Ends the run; the prefs are saved first, as Unity does on quitting.
		/// </summary>
		public static void Quit () {
			PlayerPrefs.Save ();
			Console.WriteLine ("Application.Quit");
			Console.Out.Flush ();
			Environment.Exit (0);
		}

		public static void LoadLevel (int index) {
			SceneManager.LoadScene (index);
		}

		/// <summary>
		/// 1 for a scene that the host provides: it is all there at once.
		/// </summary>
		public static float GetStreamProgressForLevel (int levelIndex) {
			return levelIndex < Engine.scenes.Length ? 1 : 0;
		}
	}

	/// <summary>
	/// Kept in a plain text file, one key a line (key, type and value, tab-separated), so that the
	/// prefs outlive a run as on a phone.
	/// </summary>
	public static class PlayerPrefs {

		static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		/// <summary>
		/// PlayerPrefs.txt in the working directory unless set; setting it reads that file.
		/// </summary>
		public static string path {
			get { return file; }
			set {
				file = value;
				values = null;
			}
		}

		static Dictionary<string, object> Values {
			get { return values ?? (values = Read ()); }
		}

		static Dictionary<string, object> Read () {
			Dictionary<string, object> read = new Dictionary<string, object> ();
			if (File.Exists (file))
				foreach (string line in File.ReadAllLines (file)) {
					string[] part = line.Split (new[] { '\t' }, 3);
					read [part [0]] = part [1] == "int" ? int.Parse (part [2]) : part [1] == "float" ? float.Parse (part [2], CultureInfo.InvariantCulture) : (object)part [2];
				}
			return read;
		}

		public static void Save () {
			File.WriteAllLines (file, Values.Select (v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + Convert.ToString (v.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey (string key) {
			return Values.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return Values.TryGetValue (key, out object v) && v is int i ? i : 0;
		}

		public static float GetFloat (string key) {
			return Values.TryGetValue (key, out object v) && v is float f ? f : 0;
		}

		public static string GetString (string key) {
			return Values.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetInt (string key, int value) {
			Values [key] = value;
		}

		public static void SetFloat (string key, float value) {
			Values [key] = value;
		}

		public static void SetString (string key, string value) {
			Values [key] = value;
		}
	}

	public static class RenderSettings {
		public static Material skybox;
		public static Color ambientLight;
	}

	public class Material : Object { }

	public class Texture2D : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}

		/// <summary>
		/// A one-shot leaves isPlaying as it is, as in Unity.
		/// </summary>
		public void PlayOneShot (AudioClip clip) { }
	}

	public enum QueueMode { CompleteOthers, PlayNow }

	/// <summary>
	/// No clip is played here: the calls are taken and do nothing.
	/// </summary>
	public class Animation : Behaviour {

		public void CrossFade (string animation, float fadeLength) { }

		public void PlayQueued (string animation, QueueMode queue = QueueMode.CompleteOthers) { }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class GUITexture : Behaviour {

		public Rect pixelInset;

		public bool HitTest (Vector2 screenPosition) {
			return pixelInset.Contains (screenPosition);
		}
	}
}
