using UnityEngine;

public class SpaceObject : MonoBehaviour
{

    public float RoatationSpeed = 1;
    public float YSpeed = 1;

    // Use this for initialization
    void Start()
    {
        // Integer Random.Range excludes its maximum, giving rotation from -50 to 49 degrees per
        // second and drift from -10 to 9 units per second. Inspector values are always
        // overwritten.
        RoatationSpeed = Random.Range(0, 100) - 50;
        YSpeed = Random.Range(0, 20) - 10;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, RoatationSpeed * Time.deltaTime);
        transform.Translate(0, YSpeed * Time.deltaTime, 0);
    }
}
