using UnityEngine;

/// <summary>
/// The rotating background of one level of a joystick mission: it turns by RotationSpeed degrees
/// a second until PauseParallax stops it.
/// </summary>
public class ParallaxControllerRotating : MonoBehaviour {

	public Vector3 RotationSpeed = new Vector3(0, 12, 0);
	private bool isPaused;

	void Update()
	{
		if (!isPaused)
			transform.Rotate(RotationSpeed * Time.deltaTime);
	}

	public void PauseParallax()
	{
		isPaused = true;
	}
}
