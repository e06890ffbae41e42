using UnityEngine;

/// <summary>
/// A boss that enters along its path, then fights with its guns. Each gun is a part the player can
/// shoot down (TankPartCollision); when all the guns that joined are down it blows up and the
/// level completes. The difficulty decides how many guns join.
/// </summary>
public class BossScript : BaseBossScript
{
	public bool isBoss = true;

	public Cannon[] guns;

	/// <summary>
	/// Two guns join at levels 1 and 2 and one more every two levels, up to all of them.
	/// </summary>
	public void startBoss(bool BossFlag, int BossDifficultyLevel, int UnitDifficultyLevel)
	{
		BossGunCount = Mathf.Min(1 + (BossDifficultyLevel + 1) / 2, guns.Length);
		customSetActive(guns, BossGunCount, guns.Length, false);
		TankPartCollision.onPartDestroyedEvent += onDestoryPart;
	}

	/// <summary>
	/// Sent by the mover when the boss reaches the end of its path.
	/// </summary>
	void AnimationEnded()
	{
		setGunTrigger(guns, true);
	}

	void onDestoryPart()
	{
		BossGunCount--;
		if (BossGunCount == 0)
		{
			blowUp();
		}
	}

	void OnDestroy()
	{
		TankPartCollision.onPartDestroyedEvent -= onDestoryPart;
	}
}
