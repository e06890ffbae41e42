using UnityEngine;

/// <summary>
/// The camera holder of the joystick missions (tagged "CameraHolder"). LevelStarted is set when the
/// level starts and cleared by PauseScript when it pauses; AmosArray holds the aim points, the
/// bombs fire along the third.
/// </summary>
public class NewCameraController : MonoBehaviour {

	public bool LevelStarted;
	public Transform[] AmosArray;

	void Start()
	{
		LevelStarted = true;
	}
}
