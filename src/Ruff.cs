using UnityEngine;

public class Ruff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves one unit down per frame with no deltaTime, so the speed depends on frame rate.
		transform.Translate (new Vector3(0,-1,0));
	
	}
}
