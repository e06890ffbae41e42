using UnityEngine;

public class BulletGroundCollision : MonoBehaviour {

	public GameObject particleBoom;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		Instantiate(particleBoom);
		// Destroys the incoming object, not this ground; the explosion uses the prefab's own
		// position.
		Destroy(collision.gameObject);
	}
}
