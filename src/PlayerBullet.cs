using System.Collections;
using UnityEngine;
using DTO;

/// <summary>
/// A pooled bullet of the player's or of an enemy's gun. It flies in a straight line from shoot (or
/// homes on a target from startFollowShot) and goes back to its pool when lifeTime runs out. A
/// player's bullet that is not a laser stops at the first enemy it hits; an enemy's bullet is taken
/// by the player it hits, as damage or, once turned into a coin, as coinValue coins.
/// </summary>
public class PlayerBullet : BulletScript
{
	public bool isPlayerBullet = true;
	public bool isLaser;
	public bool isSecondaryLazer;
	public bool canConvertToCoin = true;
	public bool isCoin;
	public int coinValue;
	public BulletMetaInfo MetaInfo;
	public float speed = 600f;
	public float lifeTime = 3f;

	private Vector3 velocity;
	private float age;
	private bool hasHit;

	public float DAMAGE {
		get { return damage; }
	}

	public bool IsEnemyBullet {
		get { return !isPlayerBullet; }
		set { isPlayerBullet = !value; }
	}

	/// <summary>
	/// Sends the bullet off at speed along angle (degrees, 0 along +x, 90 straight up).
	/// </summary>
	public void shoot (float angle)
	{
		StopAllCoroutines ();
		isCoin = false;
		hasHit = false;
		age = 0;
		velocity = direction (angle) * speed;
		transform.rotation = Quaternion.Euler (0, 0, angle - 90);
	}

	/// <summary>
	/// Homes on the target: the heading turns toward it by up to turnRate degrees a second, and
	/// followSpeed is per frame of a 30 frames a second device, like the other shots' speeds. The
	/// bullet does not expire while its target is there.
	/// </summary>
	public void startFollowShot (GameObject target, float followSpeed, float turnRate)
	{
		StartCoroutine (followShot (target, followSpeed * 30f, turnRate));
	}

	private IEnumerator followShot (GameObject target, float followSpeed, float turnRate)
	{
		float heading = Mathf.Atan2 (velocity.y, velocity.x) * Mathf.Rad2Deg;
		while (target != null) {
			Vector3 toTarget = target.transform.position - transform.position;
			heading = Mathf.MoveTowardsAngle (heading, Mathf.Atan2 (toTarget.y, toTarget.x) * Mathf.Rad2Deg, turnRate * Time.deltaTime);
			velocity = direction (heading) * followSpeed;
			age = 0;
			yield return null;
		}
	}

	private static Vector3 direction (float angle)
	{
		return new Vector3 (Mathf.Cos (angle * Mathf.Deg2Rad), Mathf.Sin (angle * Mathf.Deg2Rad), 0);
	}

	void Update ()
	{
		transform.position += velocity * Time.deltaTime;
		age += Time.deltaTime;
		if (age > lifeTime)
			this.Recycle ();
	}

	// The enemy takes the damage in its own trigger handler, so the bullet leaves only at the end
	// of the frame. A 3D enemy's health takes it here.
	void OnTriggerEnter (Collider other)
	{
		bool unit3D = other.CompareTag (Constants.TANK3D_TAG_ENEMY);
		if (isPlayerBullet && unit3D)
			other.GetComponent<HealthController> ().TakeDamage (damage);
		if (isPlayerBullet && !isLaser && (unit3D || other.GetComponent<EnemyScript> () != null))
			hasHit = true;
	}

	void LateUpdate ()
	{
		if (hasHit) {
			hasHit = false;
			this.Recycle ();
		}
	}
}
