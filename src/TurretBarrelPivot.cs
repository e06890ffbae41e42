/*
 * Aims the turret barrel at the player every frame. Off sea levels it then zeroes local Y and Z,
 * so the barrel only pitches about its X axis.
 */
using UnityEngine;
using AssemblyCSharp;

public class TurretBarrelPivot : MonoBehaviour {

	PlayerEntity Player;
	// Use this for initialization
	void Start () {
		Player = FindObjectOfType<PlayerEntity>();
	}
	
	// Update is called once per frame
	void Update () {

		if(Constant.IsSeaLevel){
			transform.LookAt(Player.transform.position, transform.up);
		} else{
			transform.LookAt(Player.transform.position, transform.right);

			transform.localRotation = Quaternion.Euler(
				transform.localRotation.eulerAngles.SetY(0.0f).SetZ(0.0f)
				);
		}
	}
}
