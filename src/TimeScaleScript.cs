using UnityEngine;

public class TimeScaleScript : MonoBehaviour {
	
	public bool flag=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame while enabled, so it overrides any other timeScale change,
		// pauseGame's included.
		if(flag)
			Time.timeScale=1;
		else
			Time.timeScale=0;
	}
}
