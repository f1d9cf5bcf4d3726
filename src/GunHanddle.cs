using UnityEngine;

/// <summary>
/// On the player: fires the gun that it holds.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public Gun CurrentGun;

	public void Shoot () {
		CurrentGun.Shoot ();
	}
}
