/*
 * Activates one bullet object in Bullets, chosen by the cannon the player has selected, read once
 * at Start.
 */
using UnityEngine;

public class BulletActivator : MonoBehaviour {

	public GameObject[] Bullets;
	// Use this for initialization
	void Start () {
		WorkshopUIManager.CannonType type = PlayerPreferenceManager.GetSelectedCannon();
		// YELLOW, ORANGE, RED and BLUE use indices 0 to 3, so Bullets needs at least four entries;
		// any other type activates nothing.
		switch (type)
		{
		case WorkshopUIManager.CannonType.YELLOW:
			Bullets[0].SetActive(true);
			break;
		case WorkshopUIManager.CannonType.ORANGE:
			Bullets[1].SetActive(true);
			break;
		case WorkshopUIManager.CannonType.RED:
			Bullets[2].SetActive(true);
			break;
		case WorkshopUIManager.CannonType.BLUE:
			Bullets[3].SetActive(true);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
