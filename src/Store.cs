using UnityEngine;

public class Store : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Finishing a video triggers nothing in this component.
	/// </summary>
	public void userCompletedChartboostVideo()
	{
	}
}
