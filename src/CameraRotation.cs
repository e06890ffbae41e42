using UnityEngine;

public class CameraRotation : MonoBehaviour {

    public Transform Target;
    public float Speed=0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Orbits Target around world up at Speed degrees per second; the default of 0 keeps the
        // camera still.
        transform.RotateAround(Target.transform.position, Vector3.up, Speed * Time.deltaTime);
    }
}
