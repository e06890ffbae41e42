/*
 * Pulses a tk2d sprite's grey level: brightness falls from 1 toward limit, then climbs back, at
 * speed units per second, giving a repeating glare.
 */
using UnityEngine;


public class LogoGlare : MonoBehaviour {

	private tk2dSprite spr;
	private Color clr;
	public float speed = 1;
	
	[Range(0f, 1f)]
	public float limit = 0.5f;
	float clrVal = 1f;
	
	float offset = -1f;

	// Use this for initialization
	void Start () {
		spr = GetComponent<tk2dSprite>();
		clr = spr.color;
	}
	
	// Update is called once per frame
	void Update () {

		// The clamp runs before the step, so one frame may overshoot before reversing.
		if (clrVal > 1f)
		{
			clrVal = 1f;
			offset = -1f;
		}
		else
		if (clrVal < limit)
		{
			clrVal = limit;
			offset = 1f;
		}


		clrVal += Time.deltaTime * speed * offset;
		clr.r = clrVal;
		clr.g = clrVal;
		clr.b = clrVal;

		spr.color = clr;

	}
}
