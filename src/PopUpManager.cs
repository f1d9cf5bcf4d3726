using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu's popups: the message popup whose texts its callers fill, the quit question and the
/// rating request.
/// </summary>
public class PopUpManager : MonoBehaviour {

	public GameObject popUp;
	public Text popUpHeadingText;
	public Text popUpMessageText;
	public GameObject quitPopUp;
	public GameObject ratingPopUp;

	public void DisplayPopUp () {
		popUp.gameObject.SetActive (true);
	}

	public void displayApplicationQuitPopup () {
		quitPopUp.gameObject.SetActive (true);
	}

	public void showRatingPopup () {
		ratingPopUp.gameObject.SetActive (true);
	}

	/// <summary>
	/// The close, no and later buttons of every popup.
	/// </summary>
	public void closePopUp () {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		popUp.gameObject.SetActive (false);
		quitPopUp.gameObject.SetActive (false);
		ratingPopUp.gameObject.SetActive (false);
	}

	public void quitYesPressed () {
		Application.Quit ();
	}

	public void rateNowPressed () {
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showRateUs ();
		neverRatePressed ();
	}

	public void neverRatePressed () {
		// RatingManager asks no more once NeverRate is 1.
		PlayerPrefs.SetInt ("NeverRate", 1);
		PlayerPrefs.Save ();
		closePopUp ();
	}
}
