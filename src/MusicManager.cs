using UnityEngine;

/// <summary>
/// Persistent menu music. Gameplay scenes pause it, and the menus and result screens resume it.
/// </summary>
public class MusicManager : MonoBehaviour {

	static MusicManager instance = null;

	void Awake () {
		// Because I don't trust scene changes
		if (instance) {
			// The copy that arrives with a reloaded main menu is removed, so one track plays on.
			DestroyImmediate (gameObject);
			return;
		}

		// Keep this object alive
		DontDestroyOnLoad (gameObject);
		instance = this;
	}

	// Because I don't trust scene changes
	void OnDestroy () {
		if (instance == this) instance = null;
	}

	public void pauseMusic () {
		GetComponent<AudioSource> ().Pause ();
	}

	public void resumeMusic () {
		// Music that is already playing is left alone rather than started over.
		if (!GetComponent<AudioSource> ().isPlaying) {
			GetComponent<AudioSource> ().Play ();
		}
	}
}
