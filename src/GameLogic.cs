/*
 * Starts the level chosen in PlayerPrefs "levelSelected" by activating the matching "Level_N"
 * child and moving the player to its SpawnPoint. Other methods read currentLevelGameObject, so
 * they depend on Start having found a level. CheckTargets waits 2 seconds, then counts the
 * Target-tagged children under the level's "People" object. When none remain it loads scene 3
 * after a further 3 seconds. Lose loads scene 4 after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class GameLogic : MonoBehaviour {

	public GameObject player;
	public GameObject levelsContainer;
	[HideInInspector]
	public GameObject currentLevelGameObject;
	int level;
	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt ("levelSelected");
		foreach (Transform child in levelsContainer.transform) {
			// For example, level 4 matches the child named "Level_4", and only that child is
			// activated.
			if (child.name == "Level_"+level) {
				child.gameObject.SetActive(true);
				currentLevelGameObject = child.gameObject;
			}
		}

		foreach (Transform child in currentLevelGameObject.transform) {
			if (child.name == "SpawnPoint") {
				// The spawn point's world position is written into the player's local position.
				player.transform.localPosition = child.position;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public IEnumerator WinGame()
	{
		yield return new WaitForSeconds (3f);
		UnityEngine.SceneManagement.SceneManager.LoadScene (3);
	}

	public void Lose()
	{
		Debug.Log ("Lose Game Function");
		// Only level 12 plays this object's AudioSource on a loss.
		if (level == 12) { 
			GetComponent<AudioSource>().Play();
		}
		StartCoroutine (LoseGame ());
	}

	public IEnumerator LoseGame()
	{
		yield return new WaitForSeconds (3f);
		UnityEngine.SceneManagement.SceneManager.LoadScene (4);
	}

	public void CheckTargets()
	{
		Debug.Log ("In the func");
		StartCoroutine (GetResult ());
	}

	IEnumerator GetResult()
	{
		yield return new WaitForSeconds (2f);
		GameObject[] targets = new GameObject[5];
		int count = 0;
		Debug.Log ("Still in the func");
		foreach (Transform child in currentLevelGameObject.transform) {
			Debug.Log("into the foreach");
			if(child.name == "People")
			{
				Debug.Log("int people");
				foreach(Transform anotherchild in child.transform)
				{
					Debug.Log("into the nested foreach");
					// Only children tagged Target are counted, so untagged people under "People"
					// don't block the win.
					if(anotherchild.tag == "Target")
					{
						Debug.Log(anotherchild.name);
						targets[count] = anotherchild.gameObject;
						count++;
					}
				}
			}
		}
		// A count of zero means every Target under People is gone, and the win scene follows.
		if (count == 0) {
			Debug.Log("No targets left");
			StartCoroutine(WinGame());
		}
		else if(count > 0)
		{
			Debug.Log("Bohat saaray targets");
		}
	}

	public void AlertPeople()
	{
		foreach (Transform child in currentLevelGameObject.transform) {
			if(child.name == "People")
			{
				foreach(Transform innerChild in child.transform)
				{
					// Every child of People needs a TargetLogic, and its AlertTarget coroutine
					// runs on this object.
					StartCoroutine(innerChild.GetComponent<TargetLogic>().AlertTarget());
				}
			}
		}
	}

}
