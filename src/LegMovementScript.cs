/*
 * After delayInStart seconds, rocks the object about its local z axis by chaining iTween RotateTo
 * calls through oncomplete. The first turn covers half of magnitude in half of time, and each Move
 * call then swings the full magnitude the other way. With magnitude 20 from z = 0, that gives 10,
 * then -10, then 10.
 */
using UnityEngine;
using System.Collections;

public class LegMovementScript : MonoBehaviour
{
    public float magnitude = 1.0f;
    public float time = 1.0f;
    public float delayInStart;
    public iTween.EaseType EaseType = iTween.EaseType.linear;

    bool comingBack;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(startMovement());
    }

    IEnumerator startMovement()
    {
        yield return new WaitForSeconds(delayInStart);
        Hashtable hash = new Hashtable();
        hash.Add("rotation", new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z + magnitude / 2));
        hash.Add("time", time / 2);
        hash.Add("easetype", EaseType);
        hash.Add("oncomplete", "Move");
        hash.Add("islocal", true);
        iTween.RotateTo(gameObject, hash);

        // Set only after the first tween starts; by the time Move runs, the first swing is toward
        // negative z.
        comingBack = true;
    }
    void Move()
    {
        Hashtable hash = new Hashtable();
        if (comingBack)
        {
            // The target is built from the current local angles, which is the previous end of the
            // swing when the tween that calls Move has just finished.
            hash.Add("rotation", new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z - magnitude));
        }
        else
        {
            hash.Add("rotation", new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z + magnitude));
        }
        hash.Add("time", time);
        hash.Add("easetype", EaseType);
        hash.Add("oncomplete", "Move");
        hash.Add("islocal", true);
        iTween.RotateTo(gameObject, hash);
        comingBack = !comingBack;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
