using UnityEngine;

public class Loading : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Waits until scene 2 is fully streamed before leaving the loading scene.
		if (Application.GetStreamProgressForLevel (2) == 1) {
			// Time scale is reset here because pausing sets it to 0, and that value carries over
			// between scenes, as does the physics step that bullet time shortens.
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			// Level 0 loads scene 5 instead of scene 2.
			if(PlayerPrefs.GetInt("levelSelected") == 0)
			{
				Application.LoadLevel(5);
			}
			else{
				Application.LoadLevel (2);
			}

		} 
	}
}
