using UnityEngine;
using System.Collections;

/// <summary>
/// What every boss shares: switching its guns, its blasts, and the end of the level once it is
/// destroyed. A subclass declares its own startBoss and isBoss.
/// </summary>
public class BaseBossScript : MonoBehaviour
{
	public PlayerControlScript Root;

	// Played at the boss's position plus blastOffset by each playBlast.
	public tk2dSpriteAnimator blastAnimation;

	protected int BossGunCount;
	protected Vector3 blastOffset;

	private static readonly Vector3[] blasts = { new Vector3(60, 50, 0), new Vector3(-70, 40, 0), new Vector3(-40, -60, 0), new Vector3(50, -70, 0) };

	/// <summary>
	/// Inactive and destroyed guns are skipped, so a gun the difficulty switched off or the player
	/// shot down stays silent.
	/// </summary>
	protected void setGunTrigger(Cannon gun, bool flag)
	{
		if (gun == null || !gun.gameObject.activeSelf)
		{
			return;
		}
		if (flag)
		{
			gun.triggerOn();
		}
		else
		{
			gun.triggerOff();
		}
	}

	protected void setGunTrigger(Cannon[] guns, bool flag)
	{
		foreach (Cannon gun in guns)
		{
			setGunTrigger(gun, flag);
		}
	}

	protected void customSetActive(Cannon[] guns, bool flag)
	{
		customSetActive(guns, 0, guns.Length, flag);
	}

	/// <summary>
	/// Sets guns from index from up to, not including, index to.
	/// </summary>
	protected void customSetActive(Cannon[] guns, int from, int to, bool flag)
	{
		for (int i = from; i < to && i < guns.Length; i++)
		{
			guns[i].gameObject.SetActive(flag);
		}
	}

	protected IEnumerator wakeRigidBody()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			rigidbody.WakeUp();
		}
	}

	protected void playBlast()
	{
		ObjectPool.CreatePool<tk2dSpriteAnimator>(blastAnimation);
		tk2dSpriteAnimator blast = ObjectPool.Spawn(blastAnimation, transform.position + blastOffset);
		blast.AnimationEventTriggered = onBlastEvent;
		blast.PlayFrom(0f);
	}

	/// <summary>
	/// A big blast also shakes the camera.
	/// </summary>
	protected void playBlast(bool shake)
	{
		playBlast();
		GameObject cam = GameObject.Find("tk2dCamera");
		if (shake && cam != null)
		{
			iTween.ShakePosition(cam, new Vector3(2f, 2f, 0f), 0.5f);
		}
	}

	void onBlastEvent(tk2dSpriteAnimator blast, tk2dSpriteAnimationClip clip, int frameNo)
	{
		if (clip.GetFrame(frameNo).eventInfo.Equals("AnimationEnded"))
		{
			blast.Recycle();
		}
	}

	/// <summary>
	/// Four blasts 0.2 s apart, then the boss is hidden; the level completes 2 s after the start.
	/// </summary>
	protected void blowUp()
	{
		StartCoroutine(blowUpBlasts());
		Invoke("onLevelComplete", 2f);
	}

	IEnumerator blowUpBlasts()
	{
		foreach (Vector3 offset in blasts)
		{
			yield return new WaitForSeconds(0.2f);
			blastOffset = offset;
			playBlast();
		}
		yield return new WaitForSeconds(1.8f);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Invoked by name once the boss is destroyed. In survival the waves start again; otherwise the
	/// player flies off and the win screen follows.
	/// </summary>
	void onLevelComplete()
	{
		if (Constant.isSurvival)
		{
			FindObjectOfType<EnemyContaierHandler>().bossDestroyed();
		}
		else
		{
			FindObjectOfType<PlayerLevelEndingAnimation>().playAnimation(this);
		}
	}

	public void showLevelCompleteDialoge()
	{
		if (Root == null)
		{
			Root = GameObject.Find("Root").GetComponent<PlayerControlScript>();
		}
		Root.showLevelFailCompleteScreen();
	}
}
