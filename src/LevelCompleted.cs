/*
 * Result screen after a win. Start resumes music and reads the level just played. It unlocks the
 * next level by storing 0 under its "Locked" key, then calls the promotion and ads managers. The
 * buttons play a sound and then load scene 0 or 1, or ask the ads manager for more apps.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleted : MonoBehaviour {

	int levelCleared;
	// Use this for initialization
	void Start () {
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		levelCleared = PlayerPrefs.GetInt ("levelSelected");
		levelCleared++;
		// For example, levelSelected 5 gives levelCleared 6 and writes "level6Locked" = 0.
		PlayerPrefs.SetInt ("level" + levelCleared + "Locked", 0);
		PlayerPrefs.Save ();
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showVideoAd ();
	}

	public void mainMenuClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (0);
	}

	public void replayClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (1);
	}

	public void moreAppsClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps();
	}

	public void nextMissionClicked()
	{
		// Clamping means clearing level 20 (levelCleared 21) selects level 20 again instead of a
		// level past the last.
		if (levelCleared > 20) {
			levelCleared = 20;
		}
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Storing the next level before loading scene 1 is what makes that scene start it.
		PlayerPrefs.SetInt ("levelSelected", levelCleared);
		PlayerPrefs.Save ();
		Application.LoadLevel (1);
	}
}
