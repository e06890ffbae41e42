using UnityEngine;
using System.Collections;

public class AirCarrierMovement : MonoBehaviour {

    // Use this for initialization
    void Start () {
        StartCoroutine(Move());
    }

    void Update () {
    }
	
    /// <summary>
    /// Loops forever: moves forward until 10 units from the spawn point, then turns about its up
    /// axis until its heading differs from before the turn by 180 degrees.
    /// </summary>
    IEnumerator Move()
    {
        float distanceTravelled = 10;
        float rotationAngle = 180;

        Vector3 initialPosition = transform.position;

        float moveSpeed = 1;
        float rotationSpeed = 5;

        while(true)
        {
            // Distance is always measured from the spawn position, not from where the last turn
            // ended.
            while (Vector3.Distance(initialPosition, transform.position) < distanceTravelled)
            {
                transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime, Space.Self);
                yield return new WaitForEndOfFrame();
            }

            Vector3 lastForward = transform.forward;

            while(Vector3.Angle(lastForward, transform.forward) < rotationAngle)
            {
                transform.Rotate(Vector3.up, rotationSpeed * Time.deltaTime, Space.Self);
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
