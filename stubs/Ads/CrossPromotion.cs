// Stand-in for the cross-promotion ad component: no network is reached and no ad is ever ready, so a
// show only prints what it was asked.
using System;
using UnityEngine;

public class CrossPromotion : MonoBehaviour {

	public void showCPInterstatial () {
		Console.WriteLine ("CrossPromotion: no interstitial ready");
	}
}
