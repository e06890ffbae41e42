using UnityEngine;

/// <summary>
/// Spins the rotor about its local z axis at RotorRotationSpeed degrees a second; a negative speed
/// turns it backwards.
/// </summary>
public class RotorRotation : MonoBehaviour
{
	public float RotorRotationSpeed = 1000f;

	void Update ()
	{
		transform.Rotate (0, 0, RotorRotationSpeed * Time.deltaTime);
	}
}
