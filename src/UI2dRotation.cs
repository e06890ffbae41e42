using UnityEngine;

public class UI2dRotation : MonoBehaviour {

    public float RotationSpeed;
    public Vector3 RotationAxis;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        // Frame-rate independent: RotationSpeed is degrees per second around RotationAxis, scaled
        // by the axis length.
        transform.Rotate(RotationAxis * RotationSpeed * Time.deltaTime);
	}
}
