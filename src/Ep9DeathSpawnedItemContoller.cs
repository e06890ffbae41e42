/*
 * Makes an item fly from a spawner's position back to the place where it was laid out, pulse its
 * alpha, then arm its Cannon and destroy itself. parentPosition must be set before Start runs. The
 * item tweens back over one second, starts fading at 0.6 seconds with intensity 4, enables its
 * Cannon 2 seconds later, and is destroyed 0.3 seconds after that, 2.9 seconds after Start in all.
 */
using UnityEngine;
using System.Collections;

public class Ep9DeathSpawnedItemContoller : MonoBehaviour {


    private Vector3 ownPostion;
    public Vector3 parentPosition;

    void Start()
    {
        ownPostion = transform.position;
        transform.position = parentPosition;

        iTween.MoveTo(gameObject, iTween.Hash( "position" , ownPostion , "time" , 1f , "easeType" , iTween.EaseType.easeInOutSine));
        StartCoroutine(coroutine());
    }

    private IEnumerator coroutine()
    {
        yield return new WaitForSeconds(0.6f);
        gameObject.AddComponent<FadeInAndOutAnimation>().intensity = 4;
        yield return new WaitForSeconds(2);
        GetComponent<Cannon>().enabled = true;

        yield return new WaitForSeconds(0.3f);
        Destroy(gameObject);
    }
}
