using UnityEngine;

/// <summary>
/// The death of an enemy without an animation of its own: it stops being hit, shrinks away over
/// duration seconds with the enemy-death sound, and is then handed to its AnimationEnded receiver
/// (OrignalAnimationEnded), which recycles it.
/// </summary>
public class DeathAnimation : MonoBehaviour {

	public float duration = 0.5f;

	public void AnimateDeath()
	{
		collider.enabled = false;
		Constant.getSoundManager().playSound(Constant.Sounds.ENEMYDIE);
		iTween.ScaleTo(gameObject, Vector3.zero, duration);
		Invoke("deathEnded", duration);
	}

	void deathEnded()
	{
		SendMessage("AnimationEnded");
	}
}
