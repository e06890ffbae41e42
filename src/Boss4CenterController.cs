/*
 * Calls triggerOff on every cannon in mGun whenever this object is disabled or destroyed.
 */
using UnityEngine;

public class Boss4CenterController : MonoBehaviour {

    public Cannon[] mGun;
	
    void OnDisable()
    {     
        disbleGuns();
    }

    void OnDestroy()
    {       
        disbleGuns();
    }

    void disbleGuns()
    {      
        foreach (Cannon gun in mGun)
        {
            gun.triggerOff();
        }
    }
}
