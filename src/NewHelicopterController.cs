// Helicopter controller script

using UnityEngine;

public class NewHelicopterController : MonoBehaviour
{
	public Transform helicopterMainRotor;
	public Transform helicopterRearRotor;
	public Transform helicopterBody;
	
	const float RotorSpeed = 55;
	
	
	// Camera script defaults
	public Transform target;
	public float height = 0.0f;
	public float distance = 1.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
 
	void LateUpdate () {
		
		
		// Fixed degrees per frame, not scaled by deltaTime, so rotor spin speed follows frame
		// rate.
		helicopterMainRotor.Rotate(new Vector3(0.0f,0.0f,RotorSpeed));
		helicopterRearRotor.Rotate(new Vector3(RotorSpeed,0.0f,0.0f));
		
		
		// Early out if we don't have a target
		if (!target)
		{
			return;
		}
 		
 		// Calculate the current rotation angles
		float wantedRotationAngle = target.parent.eulerAngles.y;
		float currentRotationAngle = transform.eulerAngles.y;
		
		// Taken before smoothing, so it is how far this object lags the heading this frame.
		float heliRotationAngle = wantedRotationAngle - currentRotationAngle;
				
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.rotation = currentRotation;
		
		
		// Set the height of the camera
		float wantedHeight = target.position.y + height;
		float currentHeight = transform.position.y;
	
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		
		transform.position = target.position;
		
		// Set the position of the camera 
		// on the x-z plane to:
		// distance meters behind the target
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		
		// Wrap into -180..180, e.g. 350 becomes -10, so the tilt goes the short way.
		if(heliRotationAngle > 180){
			heliRotationAngle -= 360;
		}
		
		if(heliRotationAngle < -180){
			heliRotationAngle += 360;
		}
		
		// Roll is half the lag: a 40 degree lag gives -20 degrees of bank.
		helicopterBody.localRotation = Quaternion.Euler(new Vector3(helicopterBody.localRotation.eulerAngles.x, 0.0f, -heliRotationAngle/2));
	}
}
