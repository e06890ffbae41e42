/*
 * Rotates the object about z toward the Player-tagged object. It turns from its last angle by at
 * most tolerance degrees per second, with offset added to the applied rotation.
 */
using UnityEngine;
using System.Collections;

public class EnemyRotateFollow : MonoBehaviour {

	private GameObject target;
	public float offset = -90f;
	public float tolerance = 360f;
	private float lastAngle;

	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag("Player").gameObject;	
		lastAngle = Constant.getAngle(target.transform.position,transform.position );
		StartCoroutine("startSetState");
	}
	
	private IEnumerator startSetState()
	{
		float origonal = tolerance;
		// For three physics steps the limit is 5000 degrees per second, so the object snaps toward
		// the target before the normal rate applies.
		tolerance=5000f;
		yield return new WaitForFixedUpdate();
		yield return new WaitForFixedUpdate();
		yield return new WaitForFixedUpdate();
		tolerance = origonal;
	}
	
	
	// Update is called once per frame
	void Update () {
		if(target!=null)
		{
			float angle = Constant.getAngle(target.transform.position,transform.position );
			float newAngle = Mathf.MoveTowardsAngle(lastAngle,  Mathf.Rad2Deg *angle, tolerance*Time.deltaTime);
			transform.localRotation = Quaternion.Euler(0f, 0f, newAngle + offset);
			lastAngle = newAngle;
		}
	}
}
