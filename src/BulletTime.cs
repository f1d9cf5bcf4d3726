/*
 * Fire1 toggles slow motion between time scale 1 and 0.1, and a timer limits how long it lasts.
 */
using UnityEngine;

public class BulletTime : MonoBehaviour {
	
	public float currentSlowMo;
	float slowTimeAllowed = 2.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Fire1")) {
			if(Time.timeScale == 1.0f)
			{
				currentSlowMo = 0f;
				Time.timeScale = 0.1f;
				// Scaling the physics step with time scale keeps physics steps per real second
				// unchanged: 0.02 × 0.1 = 0.002.
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
			}
			else {
				Time.timeScale = 1.0f;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
			}
		}
		if (Time.timeScale == 0.1f) {
			// Time.deltaTime is scaled here, so the 2.0 limit is about 20 real seconds at scale
			// 0.1.
			currentSlowMo += Time.deltaTime;
		}
		if (currentSlowMo > slowTimeAllowed) {
			currentSlowMo = 0f;
			Time.timeScale = 1.0f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
	}
}
