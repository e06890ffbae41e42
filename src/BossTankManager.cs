using UnityEngine;

/// <summary>
/// Holds the tank of a boss level; LevelActivationScript sets it up for the mission's level.
/// </summary>
public class BossTankManager : MonoBehaviour
{
	public Boss4Script Tank;

	/// <summary>
	/// Activates the tank and starts it at the level's difficulty.
	/// </summary>
	public void SetupTank(int level)
	{
		Tank.gameObject.SetActive(true);
		Tank.startBoss(true, level, 0);
	}
}
