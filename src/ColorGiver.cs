/*
 * Tints this object's material to match the cannon the player has selected, read once at Start.
 */
using UnityEngine;

public class ColorGiver : MonoBehaviour {

	// Use this for initialization
	void Start () {
		WorkshopUIManager.CannonType type = PlayerPreferenceManager.GetSelectedCannon();
		// YELLOW gives white and ORANGE gives yellow; a type not listed here leaves the color
		// unchanged.
		switch (type)
		{
		case WorkshopUIManager.CannonType.YELLOW:
			renderer.material.color = Color.white;
			break;
		case WorkshopUIManager.CannonType.ORANGE:
			renderer.material.color = Color.yellow;
			break;
		case WorkshopUIManager.CannonType.RED:
			renderer.material.color = Color.red;
			break;
		case WorkshopUIManager.CannonType.BLUE:
			renderer.material.color = Color.blue;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
