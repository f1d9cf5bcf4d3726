/*
 * Plays a one-off firing sequence when the object starts. It queues a raise clip, three shooting
 * clips and a lower clip on the Animation component. A chain of coroutines then spawns the muzzle
 * object at shellOut and plays fireSound three times. Each coroutine starts the next only after
 * its own 0.7 second wait, so the shots come at about 0.7, 1.4 and 2.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class AnimationLogic : MonoBehaviour {

	public GameObject muzzle;
	public Transform shellOut;
	public AudioClip fireSound;
	public GameObject blood;
	// Use this for initialization
	void Start () {
		 // PlayNow starts GunOn at once, and each later PlayQueued call waits behind the clip
		 // queued before it.
		 GetComponent<Animation>().PlayQueued("GunOn", QueueMode.PlayNow);
		GetComponent<Animation>().PlayQueued("ShootStraight");
		GetComponent<Animation>().PlayQueued("ShootStraight");
		GetComponent<Animation>().PlayQueued("ShootStraight");
		GetComponent<Animation>().PlayQueued("GunOff");
		StartCoroutine (FirstShot ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator FirstShot()
	{
		yield return new WaitForSeconds (0.7f);
		Instantiate (muzzle, shellOut.transform.position, Quaternion.identity);
		GetComponent<AudioSource> ().PlayOneShot (fireSound);
		// Only the first shot turns on the blood object.
		blood.gameObject.SetActive (true);
		StartCoroutine (SecondShot ());
	}

	IEnumerator SecondShot()
	{
		yield return new WaitForSeconds (0.7f);
		Instantiate (muzzle, shellOut.transform.position, Quaternion.identity);
		GetComponent<AudioSource> ().PlayOneShot (fireSound);
		StartCoroutine (ThirdShot ());
	}

	IEnumerator ThirdShot()
	{
		yield return new WaitForSeconds (0.7f);
		Instantiate (muzzle, shellOut.transform.position, Quaternion.identity);
		GetComponent<AudioSource> ().PlayOneShot (fireSound);
	}
}
