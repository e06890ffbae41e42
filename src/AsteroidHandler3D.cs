using UnityEngine;

/// <summary>
/// Holds the asteroid field of episode 4 (object "AsteroidController"): resetAsteroids replaces the
/// field, broken or not, with a whole one from AsteroidsPrefab, as at the start.
/// </summary>
public class AsteroidHandler3D : MonoBehaviour {

	public GameObject AsteroidsPrefab;
	private GameObject asteroids;

	void Start()
	{
		resetAsteroids();
	}

	public void resetAsteroids()
	{
		if (asteroids != null)
			Destroy(asteroids);
		asteroids = (GameObject)Instantiate(AsteroidsPrefab);
		asteroids.transform.parent = transform;
		asteroids.transform.localPosition = Vector3.zero;
	}
}
