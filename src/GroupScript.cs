/*
 * Plays this object's Animation two seconds after Start.
 */
using UnityEngine;

public class GroupScript : MonoBehaviour {
	
	[SerializeField]
	private Constant.GroupQuantity quantity;
	
	void Start () {
		Invoke("playAnim",2);
	}
	
	public void playAnim(){
		animation.Play();
	}
	
	public void onMovementStart(){

	}
}
