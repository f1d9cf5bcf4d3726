/*
 * Manages the practice pause menu and ads. Start pauses the music and requests an interstitial ad
 * after 8 seconds. Escape or the pause button shows the pause canvas, disables player input and
 * sets time scale to 0. Resume restores scale 1 and input. The main menu resets the scale before
 * leaving.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PracticeUIManager : MonoBehaviour {
	public GameObject player;
	public GameObject pauseCanvas;

	// Use this for initialization
	void Start () {
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();
		StartCoroutine (showAd ());
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)){
			// When the pause canvas is already showing, Escape does nothing.
			if(!pauseCanvas.gameObject.activeInHierarchy){
				pauseCanvas.gameObject.SetActive(true);
				player.GetComponent<FPSInputControllerMobile>().enabled = false;
				// WaitForSeconds uses scaled time, so showAd's 8 second wait stalls while the game
				// is paused.
				Time.timeScale = 0;
				GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
				GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
			}
		}
	}

	public void pauseClicked()
	{
		pauseCanvas.gameObject.SetActive(true);
		player.GetComponent<FPSInputControllerMobile>().enabled = false;
		Time.timeScale = 0;
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
	}

	public void resumeClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		pauseCanvas.gameObject.SetActive(false);
		Time.timeScale = 1;
		player.GetComponent<FPSInputControllerMobile>().enabled = true;
	}

	public void mainMenuClicked()
	{
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		// Time scale carries over between scenes, so it is reset to 1 before loading the menu.
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}

	IEnumerator showAd()
	{
		yield return new WaitForSeconds (8);
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}
}
