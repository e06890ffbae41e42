/*
 * Spins the object about its z axis at a random 50–200 degrees per second.
 */
using UnityEngine;

public class RandomRotationScript : MonoBehaviour {

	const float MIN_SPEED = 50; 
	const float MAX_SPEED = 200;

	float rotationSpeed;
	Vector3 direction;

	void Start () {
	
		rotationSpeed = Random.Range (MIN_SPEED, MAX_SPEED);
		// Rolls 51–99 pick back (49 of 100 values), so forward is slightly more likely.
		direction = (Random.Range (0, 100) > 50) ? Vector3.back : Vector3.forward;
	}

	void Update () {
		this.transform.Rotate (direction, rotationSpeed * Time.deltaTime);
	}
}
