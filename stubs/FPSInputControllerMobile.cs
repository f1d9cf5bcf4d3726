// Stand-in for Unity's mobile first-person controller (Standard Assets), which the scripts only switch
// on and off; the example turns the player only while it is on.
using UnityEngine;

public class FPSInputControllerMobile : MonoBehaviour { }
