using UnityEngine;
using System.Collections;

/// <summary>
/// Returns a spawned particle effect to its pool after DisperseTime seconds.
/// </summary>
public class PaticleDisperseScript : MonoBehaviour {

	
	public float DisperseTime=2f;
	
	// Use this for initialization
	void Start () 
	{
		// The timer starts in Start, which runs once per component instance, so a reused instance
		// only waits again if the pool calls Start anew.
		StartCoroutine(Disperse());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator Disperse()
	{
		yield return new WaitForSeconds(DisperseTime);
		this.Recycle<PaticleDisperseScript>();
	}
}
