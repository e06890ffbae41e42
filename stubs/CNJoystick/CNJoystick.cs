// Stand-in for the CN Controls joystick (CNJoystick): the program that plays the engine's part holds, moves and lifts the stick.
using System;
using UnityEngine;

public class CNJoystick : MonoBehaviour
{
	public event Action<Vector3> JoystickMovedEvent;
	public event Action FingerTouchedEvent;
	public event Action FingerLiftedEvent;

	bool touched;
	Vector3 drag;

	// Finger down: the stick is held, at rest until it is moved.
	public void Touch()
	{
		touched = true;
		drag = Vector3.zero;
		if (FingerTouchedEvent != null)
			FingerTouchedEvent();
	}

	// Deflects the stick (x and y, at most 1 long); a stick not yet held is touched first.
	public void Move(Vector3 dragVector)
	{
		if (!touched)
			Touch();
		drag = dragVector.magnitude > 1 ? dragVector / dragVector.magnitude : dragVector;
	}

	public void Lift()
	{
		touched = false;
		drag = Vector3.zero;
		if (FingerLiftedEvent != null)
			FingerLiftedEvent();
	}

	// As on a device, the deflection is reported every frame while the finger stays down.
	void Update()
	{
		if (touched && JoystickMovedEvent != null)
			JoystickMovedEvent(drag);
	}
}
