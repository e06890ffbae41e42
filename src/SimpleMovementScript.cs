using UnityEngine;
using System.Collections;

public class SimpleMovementScript : Entity {

	public float Y_SPEED = 7;
	// Use this for initialization
	void Start () {
	
		Invoke ("letsMove", 0f);
	}

	void letsMove(){

		StartCoroutine (startMovement ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator startMovement(){

		while (true) {
		
			// Moves Y_SPEED units down once per frame, unscaled by deltaTime, and recycles the
			// object when it leaves the bounds.
			yield return new WaitForEndOfFrame();
			this.gameObject.transform.Translate(new Vector3(0, -Y_SPEED,0));
			if(isEnemyOutOfBound()){
				this.Recycle();
			}
			
		}
	}
}
