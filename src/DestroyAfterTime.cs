using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
	private float lifeTimer = 0f;
	public float LifeTime = 30f;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		lifeTimer += Time.deltaTime;
		// Strictly greater, so the object goes on the first frame past LifeTime. Scaled time stops
		// counting when timeScale is 0.
		if (lifeTimer > LifeTime) {
			Destroy (gameObject);
		}
	}
}
