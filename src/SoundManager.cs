using UnityEngine;

/// <summary>
/// The button click, on the persistent "SoundManager" object. Its AudioSource holds the click clip.
/// </summary>
public class SoundManager : MonoBehaviour {

	public void playSound () {
		GetComponent<AudioSource> ().Play ();
	}
}
