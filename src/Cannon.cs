using UnityEngine;

/// <summary>
/// A gun of the player's or an enemy's. While triggered (and enabled and alive) it fires its pattern
/// of bullets, each dealing the gun's damage, every rateOfFire seconds, the first volley startDelay
/// seconds after the trigger. A laser gun shows its laser instead. With a magazine, each volley
/// takes one round: the HUD's ammo dots follow, and when it runs dry the gun reloads for reloadTime
/// seconds under the HUD's reload warning.
/// </summary>
public class Cannon : MonoBehaviour
{
	public PlayerBullet bulletPrefab;
	public float damage = 10f;
	public bool isTriggerOn;
	public float rateOfFire = 0.5f;
	public float startDelay;

	// Angles are in degrees, 0 along +x and 90 straight up. CIRCULAR spreads its five bullets over
	// CircularArcAngle; WAVE sweeps up from angleOfFire by spiralOrWaveRotationSpeed a volley, for
	// twice waveMagnitude volleys, and back; FOLLOW aims at the target (the player for an enemy's
	// gun, an enemy for the player's).
	public Constant.Bullet_Pattern mBulletPattern = Constant.Bullet_Pattern.STRAIGHT;
	public float angleOfFire = 90;
	public float CircularArcAngle = 40;
	public float spiralOrWaveRotationSpeed = 3;
	public float waveMagnitude = 3;
	public Constant.BulletSprite BulletSprite;
	public GameObject laserInstace;

	public int magazineSize;
	public float reloadTime = 2f;

	private const int CIRCULAR_BULLET_COUNT = 5;

	private float nextVolley;
	private int waveCurrentCount;
	private int rounds;
	private float reloading;

	void Start ()
	{
		if (bulletPrefab != null)
			ObjectPool.CreatePool (bulletPrefab);
		rounds = magazineSize;
		nextVolley = startDelay;
	}

	public void triggerOn ()
	{
		if (isTriggerOn)
			return;
		isTriggerOn = true;
		nextVolley = startDelay;
	}

	public void triggerOff ()
	{
		isTriggerOn = false;
	}

	public void resetWaveCurrentCount ()
	{
		waveCurrentCount = 0;
	}

	void Update ()
	{
		if (reloading > 0) {
			reloading -= Time.deltaTime;
			if (reloading <= 0)
				reloaded ();
			return;
		}
		if (!isTriggerOn)
			return;
		nextVolley -= Time.deltaTime;
		if (nextVolley > 0)
			return;
		nextVolley += rateOfFire;
		fireVolley ();
		if (magazineSize > 0)
			useRound ();
	}

	void fireVolley ()
	{
		if (laserInstace != null) {
			laserInstace.SetActive (true);
			return;
		}
		switch (mBulletPattern) {
		case Constant.Bullet_Pattern.CIRCULAR:
			for (int i = 0; i < CIRCULAR_BULLET_COUNT; i++)
				fireBullet (angleOfFire - CircularArcAngle / 2 + i * CircularArcAngle / (CIRCULAR_BULLET_COUNT - 1));
			break;
		case Constant.Bullet_Pattern.WAVE:
			fireBullet (angleOfFire + spiralOrWaveRotationSpeed * Mathf.PingPong (waveCurrentCount++, 2 * waveMagnitude));
			break;
		case Constant.Bullet_Pattern.FOLLOW:
			fireBullet (angleToTarget ());
			break;
		default:
			fireBullet (angleOfFire);
			break;
		}
	}

	void fireBullet (float angle)
	{
		PlayerBullet bullet = ObjectPool.Spawn (bulletPrefab, transform.position);
		tk2dSprite sprite = bullet.GetComponent<tk2dSprite> ();
		if (sprite != null)
			sprite.SetSprite (BulletSprite.ToString ());
		bullet.damage = damage;
		bullet.shoot (angle);
	}

	float angleToTarget ()
	{
		GameObject target = GameObject.FindGameObjectWithTag (bulletPrefab.isPlayerBullet ? Constant.TAGS.ENEMY : Constant.TAGS.PLAYER);
		if (target == null)
			return angleOfFire;
		Vector3 toTarget = target.transform.position - transform.position;
		return Mathf.Atan2 (toTarget.y, toTarget.x) * Mathf.Rad2Deg;
	}

	void useRound ()
	{
		rounds--;
		HUDHandler hud = FindObjectOfType<HUDHandler> ();
		hud.SetAmmo ((float)rounds / magazineSize);
		if (rounds > 0)
			return;
		reloading = reloadTime;
		hud.Reload ();
	}

	void reloaded ()
	{
		rounds = magazineSize;
		HUDHandler hud = FindObjectOfType<HUDHandler> ();
		hud.StopReload ();
		hud.SetAmmo (1f);
	}
}
