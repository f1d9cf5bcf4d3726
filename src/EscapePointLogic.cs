using UnityEngine;

public class EscapePointLogic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Only objects tagged "Target" end the contract here. Other walkers pass through.
		if (other.gameObject.tag == "Target") {
			// The reason is saved first so the lose scene can show it.
			PlayerPrefs.SetString("FailedText", "THE TARGET ESCAPED");
			PlayerPrefs.Save();
			GameObject.Find("ScriptManager").GetComponent<GameLogic>().Lose();
		}
	}


}
