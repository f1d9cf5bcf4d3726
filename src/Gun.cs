using UnityEngine;

/// <summary>
/// The rifle. UIManager sets its zoom and crosshair; a shot spends a round of AmmoIn and hits the
/// nearest collider along the aim.
/// </summary>
public class Gun : MonoBehaviour {

	public bool Zooming;
	public int IndexZoom;
	public Camera NormalCamera;
	public float FOVNormal = 60;
	// One zoomed field of view for each slider position from 1 to 6.
	public float[] ZoomFOVLists;
	public Texture2D CrosshairImg;
	// Spare clips, and the rounds that each holds.
	public int Clip;
	public int ClipSize;
	public int AmmoIn;

	// Update is called once per frame
	void Update () {
		NormalCamera.fieldOfView = Zooming ? ZoomFOVLists [IndexZoom] : FOVNormal;
	}

	public void Shoot () {
		// An empty gun reloads from a spare clip. With neither rounds nor clips it does not fire.
		if (AmmoIn == 0 && Clip > 0) {
			Clip--;
			AmmoIn = ClipSize;
		}
		if (AmmoIn == 0) {
			return;
		}
		AmmoIn--;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit, 1000) && hit.collider.GetComponent<Hit_Body> ()) {
			hit.collider.GetComponent<Hit_Body> ().Hit ();
		}
	}
}
