using UnityEngine;

/// <summary>
/// A boss part that the player's bullets wear down. When its health runs out its gun stops, the
/// part is hidden and onPartDestroyedEvent is raised once. It takes hits only while its collider
/// is enabled (the engine reports no others), so a boss exposes its parts by enabling their
/// colliders.
/// </summary>
public class TankPartCollision : MonoBehaviour
{
	public static event System.Action onPartDestroyedEvent;

	public float health = 100f;

	public void OnTriggerEnter(Collider colObject)
	{
		PlayerBullet bullet = colObject.gameObject.GetComponent<PlayerBullet>();
		if (bullet == null || !bullet.isPlayerBullet)
		{
			return;
		}
		// A laser is not used up by a hit.
		if (!bullet.isLaser)
		{
			bullet.Recycle();
		}
		health -= bullet.DAMAGE;
		if (health <= 0)
		{
			Cannon gun = GetComponent<Cannon>();
			if (gun != null)
			{
				gun.triggerOff();
			}
			gameObject.SetActive(false);
			partDestroyed();
		}
	}

	protected virtual void partDestroyed()
	{
		if (onPartDestroyedEvent != null)
		{
			onPartDestroyedEvent();
		}
	}
}
