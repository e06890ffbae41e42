using UnityEngine;

/// <summary>
/// The spawner of a mission that LevelActivationScript switches on: the wave spawner of
/// EnemyContaierHandler, with its queues, pauseSpawning and level file. Its level is the spawner
/// itself: the air queue LevelActivationScript hands it from the mission's prefab becomes its own,
/// until its Start replaces it with the queue it fills from the mission's level file.
/// </summary>
public class EnemySpawnHandler : EnemyContaierHandler {

	public EnemyContaierHandler level
	{
		get { return this; }
	}
}
