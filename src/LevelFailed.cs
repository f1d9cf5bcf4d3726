/*
 * Result screen after a loss. Start resumes music and shows the reason stored in "FailedText". The
 * buttons play a sound before loading a scene or asking for more apps.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailed : MonoBehaviour {

	int level;
	public Text failedText;
	// Use this for initialization
	void Start () {
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		level = PlayerPrefs.GetInt ("levelSelected");
		// The text is written just before Lose is called, as "THE TARGET ESCAPED" or "YOU RAN OUT
		// OF TIME".
		failedText.text = PlayerPrefs.GetString ("FailedText");
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showVideoAd ();
	}

	public void mainMenuClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (0);
	}

	public void moreAppsClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps();
	}

	public void replayClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (1);
	}
}
