/*
 * Turns trigger contacts with pickups into upgrades for playerUnit, playing the pickup sound and
 * telling the pickup it was taken, with a one-second pause between accepted pickups.
 */
using UnityEngine;
using System.Collections;

public class Apache : MonoBehaviour {
	
	public PlayerEntity playerUnit;
	private int health = 100;
	private bool pickupBuffer = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider colObject){
		// While pickupBufferController's one-second window runs, every contact returns here before
		// health is touched.
		if (pickupBuffer)
			return;
		
		health--;
		PickUpScript pickUp = colObject.GetComponent<PickUpScript>();
		
		//if the object is pickup
		if (pickUp != null) {
			Constant.getSoundManager().playSound(Constant.Sounds.PLAYERPICKUPSOUND);
			playerUnit.pickUpUpgrade(pickUp.mPickUp);
			pickUp.pickUpReceived();
			StartCoroutine(pickupBufferController());
		}
	}
	
	private IEnumerator pickupBufferController() {
		pickupBuffer = true;
		yield return new WaitForSeconds(1);
		pickupBuffer = false;
	}
}
