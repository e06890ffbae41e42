/*
 * Moves and tilts the player object from joystick drags, and eases its tilt back while no finger
 * is down. Start reads the boss flag from the scene's LevelActivationScript and, on boss levels,
 * caches View's ViewCenter child as the pivot for rotating View. OnEnable subscribes to the three
 * joystick events and OnDisable removes them. The touch events flip isTouching, which decides
 * whether Update's easing runs. The drag handler reads the global Constant.IS_BOSS_LEVEL and
 * Constant.IsSeaLevel flags to choose between moving this object, shifting the camera pivot and
 * rotating View.
 */
using UnityEngine;
using AssemblyCSharp;

public class JoystickMovement : MonoBehaviour
{
    public CNJoystick _Joystick;
    /// <summary>
    /// RotationResetSpeed is the number of degrees per second that Update's easing moves;
    /// RotationYOffsetForTurning is the yaw held while isTurning is set.
    /// </summary>
    public float RotationResetSpeed = 20f,RotationYOffsetForTurning;
    public Vector2 SpeedVector,RotationOffset;
    public float RotationSpeed;
    /// <summary>
    /// The local positions of these transforms bound movement on each axis; a step toward a bound
    /// is taken only while the object is still inside it.
    /// </summary>
    public Transform LowerBound,UpperBound;
    public bool isTurning;
    bool isTouching;
    public GameObject View,MainCamera,MainCameraPivot;
    
    /// <summary>
    /// Assigned only on boss levels, and the handler reads it only under Constant.IS_BOSS_LEVEL, so
    /// both must come from the same boss setting.
    /// </summary>
    Transform RotationPoint;
    GameObject BossObject;
    Quaternion InitialRotation;

	// Use this for initialization
	void Start ()
	{
		InitialRotation=transform.localRotation;
		LevelActivationScript levelActivationscript = FindObjectOfType<LevelActivationScript>();
	  
		   
		       // FindObjectOfType returns null when the scene has no LevelActivationScript, and
		       // this line then throws.
		       if (levelActivationscript.IsBossLevel)
		       {
			 RotationPoint = View.transform.FindChild("ViewCenter");
			Constant.IS_BOSS_LEVEL = true;
		}
		else
		{
			Constant.IS_BOSS_LEVEL = false;
			
		}
	
	}
	
	void OnEnable()
	{
		_Joystick.JoystickMovedEvent += JoystickMovedEventHandler;
		_Joystick.FingerTouchedEvent += TouchStarted;
		_Joystick.FingerLiftedEvent += TouchEnded;
	}
	
	void OnDisable()
	{
		_Joystick.JoystickMovedEvent -= JoystickMovedEventHandler;
		_Joystick.FingerTouchedEvent -= TouchStarted;
		_Joystick.FingerLiftedEvent -= TouchEnded;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Easing runs only while no finger is on the joystick, because during a drag the handler
		// sets the rotation directly on each event.
		if (!isTouching)
		{
			if (isTurning)
			{
				Vector3 _localRotation = this.transform.localRotation.eulerAngles;
				
				_localRotation.z = 0;
				
				// eulerAngles reports 0 to 360, so values under 180 are a positive tilt eased down
				// toward 0 and larger ones a negative tilt eased up toward 360. At speed 20 and a
				// 0.02 s frame, 10 becomes 9.6 and 355 becomes 355.4; dropping below 0 or passing
				// 360 snaps to 0.
				if (_localRotation.x < 180) // Positive Normal
				{
					_localRotation.x -= Time.deltaTime * RotationResetSpeed;
					
					if(_localRotation.x < 0)
					{
						_localRotation.x = 0;
					}
				}
				else // Negative Normal
				{
					_localRotation.x += Time.deltaTime * RotationResetSpeed;
					
					if (_localRotation.x > 360f)
					{
						_localRotation.x = 0;
					}
				}

			
					// While turning, yaw is held at the turning offset instead of easing to 0;
					// roll is cleared in both branches.
					_localRotation.y = RotationYOffsetForTurning;


				this.transform.localRotation = Quaternion.Euler(_localRotation);
				
				}else
			{
				Vector3 _localRotation = this.transform.localRotation.eulerAngles;
				
				_localRotation.z = 0;
				
				if (_localRotation.x < 180) // Positive Normal
				{
					_localRotation.x -= Time.deltaTime * RotationResetSpeed;
					
					if(_localRotation.x < 0)
					{
						_localRotation.x = 0;
					}
				}
					else // Negative Normal
				{
					_localRotation.x += Time.deltaTime * RotationResetSpeed;
					
					if (_localRotation.x > 360f)
					{
						_localRotation.x = 0;
					}
				}
				
				// Yaw eases to 0 by the same rule as pitch.
				if (_localRotation.y < 180) // Positive Normal
				{
					_localRotation.y -= Time.deltaTime * RotationResetSpeed;
					
					if (_localRotation.y < 0)
					{
						_localRotation.y = 0;
					}
				}
				else // Negative Normal
				{
					_localRotation.y += Time.deltaTime * RotationResetSpeed;
					
					if(_localRotation.y > 360f)
					{
						_localRotation.y = 0;
					}
				}

				
				
				
				this.transform.localRotation = Quaternion.Euler(_localRotation);
			}
			
			

			
		
		}
		
	
	}

	void JoystickMovedEventHandler(Vector3 dragVector)
	{
		
	    
	    
		
		Vector3 localPosition = this.transform.localPosition;
		
		// A factor stays 0 when the drag on that axis is 0 or the object has reached the bound it
		// is moving toward.
		float horizontalFactor=0,verticalFactor=0,rotationFactor = 0;
		


		if(Constant.IS_BOSS_LEVEL && Constant.IsSeaLevel)
		{
			// Sea boss levels allow vertical movement only.
			if (dragVector.y < 0) // Negative Vertical
			{
				if (localPosition.y  > LowerBound.localPosition.y)
				{
					verticalFactor += SpeedVector.y * Time.deltaTime * dragVector.y;
				}
			}
			if (dragVector.y > 0) // Positive Vertical
			{
				if (localPosition.y < UpperBound.localPosition.y)
				{
					verticalFactor += SpeedVector.y * Time.deltaTime * dragVector.y;
				}
			}
		}
		else
		{
			if (dragVector.x < 0) // Negative Horizontal
			{
				// The bound is checked before the step, so one step can carry past it; further
				// steps in that direction are then skipped.
				if (localPosition.x  > LowerBound.localPosition.x)
				{
					horizontalFactor += SpeedVector.x * Time.deltaTime * dragVector.x;
				}
			}
			if (dragVector.x > 0) // Positive Horizontal
			{
				if (localPosition .x  < UpperBound.localPosition.x)
				{
					horizontalFactor += SpeedVector.x * Time.deltaTime * dragVector.x;
				}
			}
			
			
			if (dragVector.y < 0) // Negative Vertical
			{
				if (localPosition.y  > LowerBound.localPosition.y)
				{
					verticalFactor += SpeedVector.y * Time.deltaTime * dragVector.y;
				}
			}
			if (dragVector.y > 0) // Positive Vertical
			{
				if (localPosition.y  < UpperBound.localPosition.y)
				{
					verticalFactor += SpeedVector.y * Time.deltaTime * dragVector.y;
				}
			}
		}
	

     	// Tilt is set from the current drag rather than added to the old tilt. A drag of (0.5, 0)
     	// with RotationOffset.y of 30 gives a yaw of 15, plus RotationYOffsetForTurning while
     	// turning, and zero pitch.
     	Vector3 euiterAngles = Vector3.zero;
		
		if (isTurning)
		{
			euiterAngles.y = RotationOffset.y * dragVector.x + RotationYOffsetForTurning;
		}
		else
		{
			euiterAngles.y = RotationOffset.y * dragVector.x;
		}
		
		
		euiterAngles.x = RotationOffset.x * dragVector.y;
		this    .transform.localRotation = Quaternion.Euler(euiterAngles);
		
		
		
		
		
		
		
		// Boss levels move only vertically, shift MainCameraPivot by the same amount and turn View
		// around RotationPoint by RotationSpeed times the horizontal drag; horizontalFactor is not
		// used here.
		if (Constant.IS_BOSS_LEVEL)
		{
			if (!Constant.IsSeaLevel)
			{
				
				rotationFactor = RotationSpeed * Time.deltaTime * dragVector.x;
				localPosition.y = localPosition.y + verticalFactor;
				MainCameraPivot.transform.localPosition=MainCameraPivot.transform.localPosition.IncrementY(verticalFactor);
			
				this.transform.localPosition = localPosition;
				this.View.transform.RotateAround(RotationPoint.position.SetZ(this.transform.position.z), Vector3.forward, rotationFactor);
				
			}
			else
			{
				
				rotationFactor = RotationSpeed * Time.deltaTime * dragVector.x;
				localPosition.y = localPosition.y + verticalFactor;
			MainCameraPivot.transform.localPosition=MainCameraPivot.transform.localPosition.IncrementY(verticalFactor);
			
				
				this.transform.localPosition = localPosition;
				// Sea boss levels spin View about the down axis instead of the forward axis.
				this.View.transform.RotateAround(RotationPoint.position.SetY(this.transform.position.y), Vector3.down, rotationFactor);
				
			}
		}
		else
		{
		  
			
			if (Constant.IsSeaLevel)
			{
				localPosition.x = localPosition.x + horizontalFactor;
				localPosition.y = localPosition.y + verticalFactor;
				this.transform.localPosition = localPosition;
			}
			else
			{
				localPosition.x = localPosition.x + horizontalFactor;
				localPosition.y = localPosition.y + verticalFactor;
				// Off the sea, the coordinates built from localPosition are written to the world
				// position.
				this.transform.position = localPosition;
			}
    	

		}
	}

	void TouchStarted()
	{
		isTouching= true;
	}
	
	void TouchEnded()
	{
		isTouching= false;
	}
}
