/*
 * Drives the main menu and the contract selection panel by switching the two panel objects on and
 * off, filling the contract details from PlayerPrefs and loading scene index 1 to play. The
 * selectedLevel field is shared state. PlayPressed and LevelSelected refresh the details from it,
 * SetButtons reads it to pick which button shows, and SelectLevelButtonPressed writes it to the
 * "levelSelected" pref. Sound, ads and popups are reached by finding scene objects by name on
 * every call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuUIManager : MonoBehaviour {

	public GameObject mainMenu;
	public GameObject selectLevel;
	public Text contractNumber_txt,contractDesc_txt,hintDesc_txt;
	public Image contractImage;
	public Sprite[] contractImgSprites;
	public GameObject selectLevelButton,unavailableButton;
	/// <summary>
	/// Starts at 1 so the first Play shows contract 1. Contract numbers are 1-based, so element
	/// num-1 of contractImgSprites belongs to contract num.
	/// </summary>
	int selectedLevel=1;

	// Use this for initialization
	void Start () {
		mainMenu.gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// On the main menu, Escape asks whether to quit. On the level panel, it returns to the
			// main menu instead.
			if(mainMenu.activeInHierarchy)
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().displayApplicationQuitPopup ();
			if(selectLevel.activeInHierarchy){
				selectLevel.gameObject.SetActive (false);
				mainMenu.gameObject.SetActive (true);
			}
		}
	}

	public void MoreGamesPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showMoreApps ();
	}

	public void AppOfTheDayPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// A video ad plays if any of the three providers reports one ready. Otherwise an
		// interstitial is requested and a "Sorry" popup explains that nothing is available.
		if (GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>()._isChartboostHasRewardedVideo() || GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().isLeadboltVideoAvailable() || GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().isUnityAdsVideoAvailable()) {
			GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showVideoAd ();

		} else {
			GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Sorry";
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "No Game Available. Please try again later!";
		}
	}

	public void RateUsPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showRateUs ();
	}
	public void PlayPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		mainMenu.gameObject.SetActive (false);
		selectLevel.gameObject.SetActive (true);
		// Passes the last chosen contract, so reopening the panel keeps the previous choice.
		SetContractDescriptions (selectedLevel);
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void LevelSelected(int num)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		selectedLevel = num;
		SetContractDescriptions (num);
	}


	void SetContractDescriptions(int num)
	{
		// num must be between 1 and the sprite count. For example, num 3 reads element 2, and num
		// 0 would be out of range. Text comes from keys such as "Level3Desc" and "Level3Hint", and
		// a missing key yields an empty string.
		contractImage.sprite = contractImgSprites [num-1];
		contractNumber_txt.text = "CONTRACT NUMBER: "+num;
		contractDesc_txt.text = PlayerPrefs.GetString ("Level" + num +"Desc");
		hintDesc_txt.text = PlayerPrefs.GetString ("Level" + num +"Hint");
		// SetButtons reads selectedLevel, not num, which is why LevelSelected assigns
		// selectedLevel before calling here.
		SetButtons ();
	}

	void SetButtons()
	{
		// The key uses a lowercase "level", as in "level3Locked". A value of 0, which is also what
		// an absent key returns, counts as unlocked and shows the select button.
		if (PlayerPrefs.GetInt ("level"+selectedLevel+"Locked") == 0) {
			selectLevelButton.gameObject.SetActive (true);
			unavailableButton.gameObject.SetActive (false);
		} else {
			selectLevelButton.gameObject.SetActive (false);
			unavailableButton.gameObject.SetActive (true);
		}
	}
				
	public void UnavailableButtonPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
		GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Sorry";
		GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "This contract is unavailable. Please complete previous contracts to unlock this contract.";
	}

	public void SelectLevelButtonPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		PlayerPrefs.SetInt ("levelSelected", selectedLevel);
		// Writes the prefs to disk before the scene change.
		PlayerPrefs.Save ();
		SceneManager.LoadScene (1);
	}

	public void PracticePressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Loading sends level 0 to the practice range.
		PlayerPrefs.SetInt ("levelSelected", 0);
		PlayerPrefs.Save ();
		SceneManager.LoadScene (1);
	}
}
