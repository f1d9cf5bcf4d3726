/*
 * Runs the practice round by checking kills and ammo each frame. When enemiesKilled equals 5, the
 * player's input is disabled and the camera switches to gunView. The sniper is hidden, level 1 is
 * unlocked and the popup appears. If the Gun runs out of both Clip and AmmoIn before that, the
 * round is lost and scene 4 loads after 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PracticeModeLogic : MonoBehaviour {

	public GameObject player;
	public GameObject sniper;
	[HideInInspector]
	public int enemiesKilled;
	int enemiesToKill = 5;
	public GameObject popUp;
	public Text killCounter;
	/// <summary>
	/// Set to false on a win so that an empty gun afterwards no longer counts as a loss.
	/// </summary>
	bool doNotEndGame = true;
	public GameObject FPSCamera;
	public GameObject gunView;
	// Use this for initialization
	void Start () {
		player.transform.localEulerAngles = new Vector3 (0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		killCounter.text = enemiesKilled + "/" + enemiesToKill + " SNIPED";
		// This is an equality test, so the win fires only when the count is exactly 5.
		if (enemiesKilled == enemiesToKill) {
			doNotEndGame = false;
			player.GetComponent<FPSInputControllerMobile>().enabled = false;
			FPSCamera.GetComponent<Camera>().enabled = false;
			gunView.GetComponent<Camera>().enabled = true;
			sniper.gameObject.SetActive(false);
			PlayerPrefs.SetInt("level1Locked",0);
			PlayerPrefs.Save();
			popUp.gameObject.SetActive(true);
		}
		// A new LoseGame coroutine starts on every frame this holds, and the first to finish loads
		// scene 4.
		if (sniper.GetComponent<Gun> ().Clip == 0 && sniper.GetComponent<Gun> ().AmmoIn == 0 && doNotEndGame) {
			StartCoroutine(LoseGame());
		}
	}

	public void GotoMainMenuPressed()
	{
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		Application.LoadLevel (0);
	}

	public void PlayNextLevelPressed()
	{
		// Sets level 1 as the one to play before loading scene 1.
		PlayerPrefs.SetInt ("levelSelected", 1);
		PlayerPrefs.Save ();
		Application.LoadLevel (1);
	}

	IEnumerator LoseGame()
	{
		yield return new WaitForSeconds (2f);
		Application.LoadLevel (4);
	}

}
