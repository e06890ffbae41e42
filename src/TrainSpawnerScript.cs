using UnityEngine;

/// <summary>
/// Sits on the rail of episode 1's fifth ground layout (tagged "rail"): spawnTrain puts a train on
/// the rail, where it rides with the scenery until it is destroyed.
/// </summary>
public class TrainSpawnerScript : MonoBehaviour {

	public EnemyScript TrainPrefab;

	public void spawnTrain()
	{
		EnemyScript train = (EnemyScript)Instantiate(TrainPrefab);
		train.transform.parent = transform;
		train.transform.localPosition = Vector3.zero;
	}
}
