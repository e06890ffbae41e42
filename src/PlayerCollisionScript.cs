using UnityEngine;

/// <summary>
/// What hits the player's helicopter. Enemy bullets and enemies that fly into it take its health,
/// which is kept in its HealthController (the HUD's bar shows it); bullets turned into coins are
/// captured, to be saved when the mission is won. When the health runs out the helicopter blows up
/// and, failDelay seconds later, the mission ends as failed.
/// </summary>
public class PlayerCollisionScript : MonoBehaviour
{
	public float contactDamage = 50f;
	public GameObject blast;
	public float failDelay = 2f;
	public int capturedCoins;

	private HealthController healthController;

	void Start ()
	{
		resetHealth ();
	}

	HealthController Health {
		get {
			if (healthController == null)
				healthController = GetComponent<HealthController> ();
			return healthController;
		}
	}

	public void OnTriggerEnter (Collider other)
	{
		PlayerBullet bullet = other.GetComponent<PlayerBullet> ();
		if (bullet != null) {
			if (bullet.isPlayerBullet)
				return;
			if (bullet.isCoin)
				capturedCoins += bullet.coinValue;
			else
				damagePlayer (bullet.DAMAGE);
			// Lasers stay and keep hitting.
			if (!bullet.isLaser)
				bullet.Recycle ();
			return;
		}
		EnemyScript enemy = other.GetComponent<EnemyScript> ();
		if (enemy != null) {
			damagePlayer (contactDamage);
			enemy.onCollideWithPlayer ();
		}
	}

	/// <summary>
	/// God mode takes no damage, nor does a helicopter already down.
	/// </summary>
	public void damagePlayer (float damage)
	{
		if (Health.health <= 0 || PlayerPreferenceManager.GetGodMode ())
			return;
		Health.health = Mathf.Max (0, Health.health - damage);
		if (Health.health <= 0)
			blowUp ();
	}

	void blowUp ()
	{
		collider.enabled = false;
		GetComponent<PlayerEntity> ().mCannon.triggerOff ();
		blast.SetActive (true);
		Constant.getSoundManager ().playSound (Constant.Sounds.PLAYERDIE);
		Invoke ("missionFailed", failDelay);
	}

	void missionFailed ()
	{
		FindObjectOfType<PlayerControlScript> ().showLevelFailCompleteScreen ();
	}

	/// <summary>
	/// Full health again, as much as the selected helicopter has, and the helicopter can be hit.
	/// </summary>
	public void resetHealth ()
	{
		Health.TotalHealth = PlayerPreferenceManager.GetPlayerHealth ();
		Health.health = Health.TotalHealth;
		collider.enabled = true;
		blast.SetActive (false);
	}

	public float getCurrentHealth ()
	{
		return Health.health;
	}

	public float getMaxHealth ()
	{
		return Health.TotalHealth;
	}

	public void saveCapturedCoins ()
	{
		PlayerPreferenceManager.AddGold (capturedCoins);
		capturedCoins = 0;
	}
}
