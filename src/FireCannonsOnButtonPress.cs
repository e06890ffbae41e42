using UnityEngine;

/// <summary>
/// A fire button: each press (its tk2d UI item sends OnClick here) turns its cannons' triggers on,
/// or off again.
/// </summary>
public class FireCannonsOnButtonPress : MonoBehaviour
{
	public Cannon[] cannons;

	public void OnClick ()
	{
		foreach (Cannon cannon in cannons) {
			if (cannon.isTriggerOn)
				cannon.triggerOff ();
			else
				cannon.triggerOn ();
		}
	}
}
