using UnityEngine;

/// <summary>
/// The damage a shot deals to what it hits. Bullets (PlayerBullet derives from this), bombs and
/// secondary shots carry one; the enemies read it when they are hit.
/// </summary>
public class BulletScript : MonoBehaviour
{
	public float damage = 10f;
}
