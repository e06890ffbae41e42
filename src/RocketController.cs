using UnityEngine;

/// <summary>
/// A rocket: flies straight ahead at speed units a second and is gone after lifeTime seconds. The
/// first thing it hits, other than the unit that fired it, takes its damage: the player's
/// helicopter, or any unit with health.
/// </summary>
public class RocketController : MonoBehaviour
{
	public float speed = 60f;
	public float damage = 20f;
	public float lifeTime = 4f;
	public Transform shooter;

	void Start ()
	{
		Destroy (gameObject, lifeTime);
	}

	void Update ()
	{
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.transform.root == shooter)
			return;
		PlayerCollisionScript player = other.GetComponent<PlayerCollisionScript> ();
		HealthController unit = other.GetComponent<HealthController> ();
		if (player != null)
			player.damagePlayer (damage);
		else if (unit != null)
			unit.TakeDamage (damage);
		else
			return;
		Destroy (gameObject);
	}
}
