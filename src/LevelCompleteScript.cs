using UnityEngine;

/// <summary>
/// The level-complete screen: its weapon offer (a LevelCompleteStoreScript below it) takes the
/// player to the store through here.
/// </summary>
public class LevelCompleteScript : UIManagerComponent {

	/// <summary>
	/// Leaves for the store the way the weapon offer does.
	/// </summary>
	public void onStorePressed()
	{
		GetComponentInChildren<LevelCompleteStoreScript>().onStorePressed();
	}

	/// <summary>
	/// Gives the player's helicopter full health again, so that nothing ends the mission while the
	/// next scene loads.
	/// </summary>
	public void relifeUnit()
	{
		GameObject.FindGameObjectWithTag(Constant.TAG_PLAYER).GetComponent<PlayerCollisionScript>().resetHealth();
	}
}
