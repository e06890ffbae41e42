using System;

/// <summary>
/// One cell of a level file, read by EnemyContaierHandler.loadEnemyFromString: count units of the
/// enemy prefab, spawned delayBetweenEachSpawn seconds apart, each flying the moves script (none
/// when moves is null: the unit stays where it is placed).
/// </summary>
[Serializable]
public class EnemyDefinition
{
	public int count;
	public EnemyScript enemy;
	public Type moves;
	public float delayBetweenEachSpawn;
}
