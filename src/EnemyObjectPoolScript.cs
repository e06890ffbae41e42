using UnityEngine;

/// <summary>
/// Sits on an object that holds spawned enemies (a ground spawn point of the scenery). Recycle
/// takes the enemies it holds off it, so the point is free again, and returns each to its pool;
/// what no pool spawned is destroyed.
/// </summary>
public class EnemyObjectPoolScript : MonoBehaviour {

	public void Recycle()
	{
		foreach (EnemyScript enemy in GetComponentsInChildren<EnemyScript>(true))
		{
			enemy.transform.parent = null;
			enemy.Recycle();
		}
	}
}
