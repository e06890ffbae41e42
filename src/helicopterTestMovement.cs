/*
 * Slides the object in its own local space from inspector flags each frame. When IsDestroy is set,
 * it also shows Fire, drives the object ahead and left at a higher speed, and runs a timed
 * rotor-speed sequence on RotorRotationScript.
 */
using UnityEngine;
using System.Collections;

public class helicopterTestMovement : MonoBehaviour {

	public float Speed = 20.0f;

	public bool IsBack;
	public bool IsAhead;
	public bool IsLeft;
	public bool IsRight;
	public bool IsDestroy;
	public bool IsDamaged;

	public GameObject Fire;
	public GameObject Splinters;

	public RotorRotation RotorRotationScript;

	private bool IsAnimatingRotorMalfunction;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// If both flags in a pair are set, only the first one acts: Back wins over Ahead, and Left
		// wins over Right.
		if(IsBack)
		{
			MoveBack();
		}
		else if(IsAhead)
		{
			MoveAhead();
		}
		
		if(IsLeft)
		{
			StrafeLeft();
		}
		else if(IsRight)
		{
			StrafeRight();
		}

		if(IsDamaged)
		{
		
		}

		// This runs every frame while IsDestroy stays set. The guard keeps only one sequence
		// running, and a new one starts once the previous sequence ends.
		if(IsDestroy)
		{
			Speed = 60f;

			Fire.SetActive(true);
			StrafeLeft();
			MoveAhead();
			if(!IsAnimatingRotorMalfunction)
			{
				StartCoroutine(RotorMalfunction());
			}
		}

	}

	/// <summary>
	/// Holds the rotor speed at 500, then 100, then -500, for one second each.
	/// </summary>
	IEnumerator RotorMalfunction()
	{
		IsAnimatingRotorMalfunction = true;
		RotorRotationScript.RotorRotationSpeed = 500;
		yield return new WaitForSeconds(1);
		RotorRotationScript.RotorRotationSpeed = 100;
		yield return new WaitForSeconds(1);
		RotorRotationScript.RotorRotationSpeed = -500;
		yield return new WaitForSeconds(1);
		IsAnimatingRotorMalfunction = false;
	}

	void MoveAhead()
	{
		// Multiplying by Time.deltaTime makes Speed mean units per second. Ahead moves along local
		// down, and Back moves along local up.
		transform.Translate(Vector3.down * Speed * Time.deltaTime, Space.Self);
	}


	void MoveBack()
	{
		transform.Translate(Vector3.up * Speed * Time.deltaTime, Space.Self);
	}


	void StrafeLeft()
	{
		transform.Translate(Vector3.left * Speed * Time.deltaTime, Space.Self);
	}

	void StrafeRight()
	{
		transform.Translate(Vector3.right * Speed * Time.deltaTime, Space.Self);
	}
}
