using UnityEngine;

/// <summary>
/// The gun of a 3D tank or ship: fireRocket launches a rocket from the muzzle along its facing.
/// </summary>
public class ShipController : MonoBehaviour
{
	public RocketController rocketPrefab;
	public Transform muzzle;

	public void fireRocket ()
	{
		RocketController rocket = (RocketController)Instantiate (rocketPrefab, muzzle.position, muzzle.rotation);
		rocket.shooter = transform.root;
	}
}
