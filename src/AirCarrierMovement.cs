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
    /// Loops forever: moves forward until 10 units from where the leg began, then turns about its
    /// up axis until its heading differs from before the turn by 180 degrees.
    /// </summary>
    IEnumerator Move()
    {
        float legLength = 10;
        float rotationAngle = 180;

        Vector3 initialPosition = transform.position;

        float moveSpeed = 1;
        float rotationSpeed = 5;

        while(true)
        {
            // Distance is measured from where the last turn ended (the spawn position at first).
            while (Vector3.Distance(initialPosition, transform.position) < legLength)
            {
                transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime, Space.Self);
                yield return new WaitForEndOfFrame();
            }

            float angleTurned = 0;

            while(angleTurned < rotationAngle)
            {
                float step = Mathf.Min(rotationSpeed * Time.deltaTime, rotationAngle - angleTurned);
                transform.Rotate(Vector3.up, step, Space.Self);
                angleTurned += step;
                yield return new WaitForEndOfFrame();
            }
            initialPosition = transform.position;
        }
    }
}
