/*
 * Folds the two gun fins to ±100 degrees on CombinePhase1, passes CombinePhase1 on to both guns on
 * JoinParts, and disables its own collider on Retreat.
 */
using UnityEngine;
using System.Collections;

public class Boss5GunsContoller : MonoBehaviour {

    public GameObject leftGun;
    public GameObject leftGunFin;

    public GameObject rightGun;
    public GameObject rightGunFin;
	
    void CombinePhase1()
    {
        StartCoroutine(closeFins());
    }

    IEnumerator closeFins()
    {
        yield return new WaitForSeconds(1.2f);
        iTween.RotateTo(leftGunFin, new Vector3(0f,0f,-100f), 3f);
        iTween.RotateTo(rightGunFin, new Vector3(0f, 0f, 100f), 3f);

    }

    void CombinePhase2()
    {

    }


    /// <summary>
    /// These SendMessage calls require a receiver, so both gun objects need a CombinePhase1
    /// handler.
    /// </summary>
    void JoinParts()
    {
        leftGun.SendMessage("CombinePhase1");
        rightGun.SendMessage("CombinePhase1");
        rigidbody.WakeUp();
    }

    void Retreat()
    {       
        collider.enabled = false;
    }

}
