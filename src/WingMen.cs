/*
 * Switches a wingman's two cannons on and off together with the wingman itself. Enable arms both
 * cannons before activating the object, and Disable clears them before deactivating it.
 */
using UnityEngine;

public class WingMen : MonoBehaviour {

    public Cannon cannonLeft;
    public Cannon cannonRight;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Enable()
    {
        cannonLeft.triggerOn();
        cannonRight.triggerOn();
        gameObject.SetActive(true);
    }

    public void Disable()
    {
        cannonLeft.triggerOff();
        cannonRight.triggerOff();
        gameObject.SetActive(false);
    }
}
