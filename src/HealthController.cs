using System;
using UnityEngine;

/// <summary>
/// A unit's health. The HUD's bars show health against TotalHealth; the hit that empties it tells
/// onDeath once, and killCashValue and killGoldValue are what the kill is worth.
/// </summary>
public class HealthController : MonoBehaviour
{
	public float TotalHealth = 100f;
	public float health;
	public int killCashValue;
	public int killGoldValue;

	public event Action<HealthController> onDeath;

	void Start ()
	{
		health = TotalHealth;
	}

	public void TakeDamage (float damage)
	{
		if (health <= 0)
			return;
		health = Mathf.Max (0, health - damage);
		if (health <= 0 && onDeath != null)
			onDeath (this);
	}
}
