/*
 * Drives the gameplay HUD alongside GameLogic on the same object. Start pauses the music and picks
 * lighting from the level number. It loads that level's countdown from "Level{N}Time" and fills in
 * the contract panel. Each frame the countdown shows a hurry warning once under 15 seconds and
 * calls Lose at zero. The zoom slider sets the Gun's zoom state, and Raycast calls the crosshair
 * methods. Pausing sets time scale to 0, and resume restores scale 1 and the 0.02 physics step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIManager: MonoBehaviour {

	public GameObject player;
	public Slider zoomSlider;
	public GameObject rifle;
	public GameObject crosshairZoom;
	public GameObject canvas;
	GameObject[] spotLights;
	public Material daySkybox;
	public Material nightSkybox;
	public GameObject hurryUpImg;
	float timer;
	float timeSpent;
	bool warningShown;
	public GameObject[] UIControls;
	public GameObject pauseCanvas;
	public Texture2D greenCrosshair;
	public Texture2D redCrosshair;

	[Header("Contract Details")]
	public GameObject contractDetails;
	public Image contractImage;
	public Sprite[] contractSprites;
	public Text contractNumber_txt;
	public Text contractDesc_txt;
	public Text contractHint_txt;

	void Start()
	{
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();
		int level = PlayerPrefs.GetInt ("levelSelected");
		// Only these levels switch to day lighting; the others keep the scene's night setup.
		if (level == 1 || level == 3 || level == 6 || level == 9 || level == 11 || level == 14 || level == 17) {
			SetDayEnvironment();
		}
		// PlayerPrefs returns 0 for a missing key, which would end the level on the first frame.
		timer = PlayerPrefs.GetFloat("Level" + level + "Time");
		GetContractDetails ();
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && !pauseCanvas.gameObject.activeInHierarchy) {
			pauseClicked();
		}

		timer -= Time.deltaTime;
		// For example, with a starting timer of 90 the warning shows 75 seconds in, at 15 seconds
		// left.
		if(timer<15)
		{
			if(!warningShown)
			{
				ShowWarning();
			}
			// Lose is called again on every frame once the timer reaches zero, because the
			// countdown keeps running.
			if(timer<=0)
			{
				PlayerPrefs.SetString("FailedText", "YOU RAN OUT OF TIME");
				PlayerPrefs.Save();
				GetComponent<GameLogic>().Lose();
			}
		}
	}

	public void OnSliderValueChanged()
	{
		// Slider 0 turns zoom off and 1 turns it on at IndexZoom 0. Values 2 to 6 set IndexZoom to
		// the value minus one without changing Zooming, and non-integer values match no branch.
		if (zoomSlider.value == 0) {
			rifle.GetComponent<Gun>().Zooming = false;
		}
		else if(zoomSlider.value == 1)
		{
			rifle.GetComponent<Gun>().Zooming = true;
			rifle.GetComponent<Gun>().IndexZoom = 0;
		}
		else if(zoomSlider.value == 2)
		{
			rifle.GetComponent<Gun>().IndexZoom = 1;
		}
		else if(zoomSlider.value == 3)
		{
			rifle.GetComponent<Gun>().IndexZoom = 2;
		}
		else if(zoomSlider.value == 4)
		{
			rifle.GetComponent<Gun>().IndexZoom = 3;
		}
		else if(zoomSlider.value == 5)
		{
			rifle.GetComponent<Gun>().IndexZoom = 4;
		}
		else if(zoomSlider.value == 6)
		{
			rifle.GetComponent<Gun>().IndexZoom = 5;
		}
		// The player's AudioSource plays on every slider change, including when zoom is turned
		// off.
		player.GetComponent<AudioSource> ().Play ();
	}

	public void EnableZoomCrosshair()
	{
		crosshairZoom.SetActive(true);
	}

	public void DisableZoomCrosshair()
	{
		crosshairZoom.SetActive(false);
	}

	void SetDayEnvironment()
	{

		// Every object tagged SpotLight is turned off for daytime.
		spotLights = GameObject.FindGameObjectsWithTag ("SpotLight");
		for (int i = 0; i<spotLights.Length; i++)
		{
			spotLights[i].gameObject.SetActive(false);
		}
		RenderSettings.skybox = daySkybox;
		RenderSettings.ambientLight = Color.gray;
	}

	void ShowWarning()
	{
		// Setting the flag first keeps the warning from showing again on later frames under 15.
		warningShown = true;
		hurryUpImg.gameObject.SetActive (true);
		StartCoroutine (HideWarning ());
	}

	IEnumerator HideWarning()
	{
		yield return new WaitForSeconds (5);
		hurryUpImg.gameObject.SetActive (false);
	}

	/// <summary>
	/// This is the reverse of EnableGameUI, which DisablePopup calls once its popup is touched.
	/// </summary>
	void DisableGameUI()
	{
		for (int i = 0; i < UIControls.Length; i++) {
			UIControls[i].gameObject.SetActive(false);
		}
	}

	public void EnableGameUI()
	{
		for (int i = 0; i < UIControls.Length; i++) {
			UIControls[i].gameObject.SetActive(true);
		}
	}

	public void pauseClicked()
	{
		pauseCanvas.gameObject.SetActive(true);
		GetComponent<GameLogic>().player.GetComponent<FPSInputControllerMobile>().enabled = false;
		// With time scale at 0, the countdown stops because Time.deltaTime is 0.
		Time.timeScale = 0;
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
		GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showVideoAd();
	}
	
	public void resumeClicked()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		pauseCanvas.gameObject.SetActive(false);
		Time.timeScale = 1;
		// Restores the normal physics step in case bullet time had shortened it.
		Time.fixedDeltaTime = 0.02f;
		GetComponent<GameLogic>().player.GetComponent<FPSInputControllerMobile>().enabled = true;
	}

	public void replayClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Time scale is reset before reloading because it carries over between scenes.
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}

	public void mainMenuClicked()
	{
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}

	public void ChangeToGreenCrosshair()
	{
		rifle.GetComponent<Gun>().CrosshairImg = greenCrosshair;
	}

	public void ChangeToRedCrosshair()
	{
		rifle.GetComponent<Gun>().CrosshairImg = redCrosshair;
	}

	public void Shoot()
	{
		player.GetComponent<GunHanddle> ().Shoot ();
	}

	void GetContractDetails()
	{
		int level = PlayerPrefs.GetInt ("levelSelected");
		// Levels count from 1, so level 1 uses contractSprites[0], and the array needs an entry
		// for every level.
		contractImage.sprite = contractSprites [level-1];
		contractNumber_txt.text = "CONTRACT NUMBER: " + level;
		contractDesc_txt.text = PlayerPrefs.GetString ("Level" + level + "Desc");
		contractHint_txt.text = PlayerPrefs.GetString ("Level" + level + "Hint");
	}

	public void ContinueButtonPressed()
	{
		contractDetails.gameObject.SetActive (false);
		// Player input turns on only once the contract panel is dismissed.
		player.GetComponent<FPSInputControllerMobile> ().enabled = true;
	}

}
