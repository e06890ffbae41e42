/*
 * Fires PlayerBomb projectiles from the object pool at the parent's local position, in the pattern
 * set by mBulletPattern: one radius shot, or two line shots. Each trigger schedules a single Fire
 * through Invoke: at once when the prefab and pattern are passed in, one second later otherwise.
 * triggerOff cancels a shot that has not yet gone.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	
	public
		Constant.Bomb_Type mBulletPattern = Constant.Bomb_Type.STRAIGHT;
	public PlayerBomb bulletPrefab;
	
	public bool isTriggerOn;
	
	public void triggerOn(Constant.Bomb_Type pBulletPattern, PlayerBomb pPlayerBullet) {
		bulletPrefab = pPlayerBullet;
		mBulletPattern = pBulletPattern;
		isTriggerOn = true;
		Invoke ("Fire", 0f);
	}

	public void triggerOn() {
		isTriggerOn = true;
		Invoke ("Fire", 1f);
	}
	
	public void triggerOff () {
		isTriggerOn = false;
		CancelInvoke ("Fire");
	}
	
	private void Fire () {
		switch (mBulletPattern) {
		case Constant.Bomb_Type.RADIUS:
			radiusBomb();
			break;

		case Constant.Bomb_Type.STRAIGHT:
			lineBomb();
			break;

		}
		
	}

	
	void radiusBomb()
	{

		PlayerBomb bomb = ObjectPool.Spawn(bulletPrefab, gameObject.transform.parent.localPosition);
		bomb.startRadiusShot();

		print ("******* Firing radius bomb");

	}

	void lineBomb()
	{
		for (int i = 0; i < 2; i++) {
			PlayerBomb bomb = ObjectPool.Spawn(bulletPrefab, gameObject.transform.parent.localPosition);
			// i = 0 and 1 give angles 90 and 270, so the two bombs leave in opposite directions.
			bomb.startLineShot(i*180+90);

			
		}

		print ("******* Firing LINEEEE bomb");
		
	}


}
