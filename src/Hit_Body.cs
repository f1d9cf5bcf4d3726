using UnityEngine;

/// <summary>
/// On a character's collider; RootObject is the character. A shot that hits it kills the character.
/// </summary>
public class Hit_Body : MonoBehaviour {

	public GameObject RootObject;

	public void Hit () {
		// The character goes at the end of the frame, so it no longer counts as a target when
		// GameLogic counts 2 s later.
		Destroy (RootObject);
		GameObject scriptManager = GameObject.Find ("ScriptManager");
		if (scriptManager.GetComponent<GameLogic> ()) {
			scriptManager.GetComponent<GameLogic> ().AlertPeople ();
			scriptManager.GetComponent<GameLogic> ().CheckTargets ();
		}
		else {
			// The practice range has no GameLogic; it counts the kill.
			scriptManager.GetComponent<PracticeModeLogic> ().enemiesKilled++;
		}
	}
}
