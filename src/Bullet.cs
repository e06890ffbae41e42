using UnityEngine;

/// <summary>
/// Holds per-bullet values; damage here is separate from BulletScript damage.
/// </summary>
public class Bullet : MonoBehaviour {
	
	private int bulletId;
	private int spriteId;
	private float speed;
	private float damage;
	
	public Bullet() {}
	
	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {}
	
	public void setProperties(){
		
	}
}
