/*
 * Each frame casts a ray up to 1000 units along the object's forward direction and updates the
 * crosshair. A hit on a Hit_Body whose root is tagged Target turns it red. A hit on anything
 * without Hit_Body turns it green. A non-Target Hit_Body, or no hit, leaves it unchanged.
 */
using UnityEngine;

public class Raycast : MonoBehaviour {

	Vector3 fwd;
	RaycastHit hitted;
	bool test;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		DrawRay ();
	}

	void DrawRay()
	{
		fwd = transform.forward;
		// This line is drawn only in the editor and is 1 unit long, because forward is a unit
		// vector.
		Debug.DrawRay (transform.position, fwd, Color.black);
		if (Physics.Raycast (transform.position, fwd, out hitted, 1000)) {
			if (hitted.collider.GetComponent<Hit_Body>()) {
				if (hitted.collider.GetComponent<Hit_Body>().RootObject.tag == "Target") {
					GameObject.Find("ScriptManager").GetComponent<UIManager>().ChangeToRedCrosshair();
				}
			}
			else if (!hitted.collider.GetComponent<Hit_Body>()) {
				GameObject.Find("ScriptManager").GetComponent<UIManager>().ChangeToGreenCrosshair();
			}
		}
	}
}
