using UnityEngine;

public class DisablePopup : MonoBehaviour {

	public GameObject hintText;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Touch 0 on this popup hides the hint and gives the game controls back.
		if (Input.touchCount > 0 && GetComponent<GUITexture>().HitTest (Input.GetTouch (0).position)) {
			hintText.gameObject.SetActive(false);
			GameObject.Find("ScriptManager").GetComponent<UIManager>().EnableGameUI();
			// Deactivating the popup stops its Update, so this runs once.
			gameObject.SetActive(false);
		}
	}

}
