using UnityEngine;

/// <summary>
/// Fires the cannon on its object in bursts while enabled: triggered on for fireTime seconds, then
/// off for pauseTime seconds, over and over.
/// </summary>
public class TimeTriggerController : MonoBehaviour
{
	public float fireTime = 2f;
	public float pauseTime = 2f;

	private Cannon cannon;
	private bool firing;
	private float timer;

	void Start ()
	{
		cannon = GetComponent<Cannon> ();
	}

	void Update ()
	{
		timer -= Time.deltaTime;
		if (timer > 0)
			return;
		firing = !firing;
		if (firing) {
			cannon.triggerOn ();
			timer = fireTime;
		} else {
			cannon.triggerOff ();
			timer = pauseTime;
		}
	}
}
