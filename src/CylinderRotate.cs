using UnityEngine;

public class CylinderRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // 12 degrees per second about the local Y axis, independent of frame rate, so a full turn
        // takes 30 s.
        transform.Rotate(new Vector3(0, 12 * Time.deltaTime, 0));
    }
}
