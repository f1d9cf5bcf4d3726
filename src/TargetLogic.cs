/*
 * Moves and animates one person in a level. Start picks walk or run speed. People not tagged
 * Target patrol by facing targetPoints[0] or [1] and flip to the other point on each "TargetPoint"
 * trigger. Target-tagged people turn toward the level's EscapePoint every frame while walking or
 * running. AlertTarget halts a person who isn't already running. After a random 5 to 9 second wait
 * it sets running at runSpeed.
 */
using UnityEngine;
using System.Collections;
public class TargetLogic : MonoBehaviour {

	public bool idle;
	public bool shouldWalk;
	public bool shouldRun;
	public bool isAlerted;
	public string idleAnimation;
	public string walkAnimation;
	public string runAnimation;
	public string alertAnimation;

	[HideInInspector]
	public float moveSpeed;
	public float walkSpeed;
	public float runSpeed;
	/// <summary>
	/// Starts at 0, so the first GetNewTargetPoint call faces targetPoints[1].
	/// </summary>
	int targetPointIndex;
	public Transform[] targetPoints;
	Transform escapePoint;
	int level = 1;
	// Use this for initialization
	void Start () {
	
		if (shouldWalk) {
			moveSpeed = walkSpeed;
			if(tag != "Target"){
				GetNewTargetPoint();
			}
		}
		// If both flags are set, run speed overwrites walk speed.
		if (shouldRun) {
			moveSpeed = runSpeed;
			if(tag != "Target"){
				GetNewTargetPoint();
			}
		}

		// This reads GameLogic's currentLevelGameObject, so that field must be set before this
		// runs.
		foreach (Transform child in GameObject.Find("ScriptManager").GetComponent<GameLogic>().currentLevelGameObject.transform) {
			if(child.name == "EscapePoint")
			{
				escapePoint = child;
			}
		}
	}

	void Update()
	{
		AnimateCharacter();
		if (tag == "Target" && shouldRun) {
			Debug.Log("Running towards target");
			transform.LookAt(escapePoint);
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
		}
		if (tag == "Target" && shouldWalk) {
			transform.LookAt(escapePoint);
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
		}
		// Non-targets move along their current facing; without walk or run, moveSpeed stays 0 and
		// they stand still.
		if (tag != "Target") {
			transform.position += transform.forward * moveSpeed * Time.deltaTime;		
		}
	}

	public IEnumerator AlertTarget()
	{
		// People already running keep moving; everyone else stops in place with the alert pose.
		if (!shouldRun) {
			isAlerted = true;
			// Only Untagged people re-aim at a patrol point, which they face when they run later.
			if(tag == "Untagged"){
				GetNewTargetPoint();
			}
			moveSpeed = 0;
		}
		idle = false;
		shouldWalk = false;
		// Random.Range with ints excludes the maximum, so the wait is 5 to 9 whole seconds.
		yield return new WaitForSeconds (Random.Range (5, 10));
		shouldRun = true;
		moveSpeed = runSpeed;
	}

	void AnimateCharacter()
	{
		// The first flag that is set wins: idle, then walk, then run, then alert.
		if (idle) {
			GetComponent<Animation>().CrossFade(idleAnimation, 0.5f);
		}
		else if(shouldWalk){
			GetComponent<Animation>().CrossFade(walkAnimation, 0.5f);
		}
		else if(shouldRun){
			GetComponent<Animation>().CrossFade(runAnimation, 0.5f);
		}
		else if (isAlerted) {
			GetComponent<Animation>().CrossFade(alertAnimation, 0.5f);		
		}
	}

	void GetNewTargetPoint()
	{
		// Toggles the index between 0 and 1, so a patrol needs at least two targetPoints.
		if (targetPointIndex == 0) {
			targetPointIndex = 1;		
		}
		else if(targetPointIndex == 1){
			targetPointIndex = 0;
		}
		transform.LookAt (targetPoints [targetPointIndex]);
	}
	
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("Triggered");
		if (other.gameObject.tag == "TargetPoint") {
			GetNewTargetPoint();
		}
	}
}
