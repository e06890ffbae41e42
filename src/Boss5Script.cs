using UnityEngine;
using System.Collections;

/// <summary>
/// A boss of parts (Boss5PartCollosion) held by part controllers (Boss5CenterPartController).
/// The parts come together and fire. A part that falls below half health makes its controller
/// retreat; while it does, the boss holds fire and no part can be hit, and when the retreat ends
/// the parts come together again. Once only the centre part is left it fights alone, and when the
/// last part is destroyed the level completes.
/// </summary>
public class Boss5Script : BaseBossScript
{
	public Boss5CenterPartController centerPart;

	public Cannon[] guns;

	private Boss5PartCollosion[] parts;

	public void startBoss(bool BossFlag, int BossDifficultyLevel, int UnitDifficultyLevel)
	{
		parts = GetComponentsInChildren<Boss5PartCollosion>();
		BossGunCount = parts.Length;
		Boss5PartCollosion.onPartDestroyedEvent += onDestoryPart;
		StartCoroutine(combine());
	}

	/// <summary>
	/// The controllers move their parts in from where they wait (CombinePhase1, then
	/// CombinePhase2), after which the parts can be hit and the guns fire.
	/// </summary>
	IEnumerator combine()
	{
		BroadcastMessage("CombinePhase1", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(1f);
		BroadcastMessage("CombinePhase2", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(1f);
		setColliders(true);
		setGunTrigger(guns, true);
	}

	void PartRetreating()
	{
		// A coming together still under way is cut short; the retreat's end starts another.
		StopAllCoroutines();
		setColliders(false);
		setGunTrigger(guns, false);
	}

	/// <summary>
	/// Called when a retreat ends.
	/// </summary>
	public void enableColliders()
	{
		StartCoroutine(combine());
	}

	void setColliders(bool flag)
	{
		foreach (Boss5PartCollosion part in parts)
		{
			if (!part.getDestroyedStatus())
			{
				part.collider.enabled = flag;
			}
		}
	}

	void onDestoryPart()
	{
		BossGunCount--;
		if (BossGunCount == 1 && !centerPart.GetComponent<Boss5PartCollosion>().getDestroyedStatus())
		{
			centerPart.FightAlone();
		}
		if (BossGunCount == 0)
		{
			blowUp();
		}
	}

	void OnDestroy()
	{
		Boss5PartCollosion.onPartDestroyedEvent -= onDestoryPart;
	}
}
