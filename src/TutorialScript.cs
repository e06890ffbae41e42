using UnityEngine;

/// <summary>
/// Counts the tutorial's kills that EnemyScript reports for the enemies carrying an arrow and text:
/// the first destroyed is the bonus, the ones after it are units.
/// </summary>
public class TutorialScript : MonoBehaviour {

	public bool isBonusDestroyed;
	public int unitsDestroyed;

	public void onDestroyBonus()
	{
		isBonusDestroyed = true;
	}

	public void onDestroyUnits()
	{
		unitsDestroyed++;
	}
}
