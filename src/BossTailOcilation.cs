/*
 * Swings the object back and forth in local space, chaining iTween moves through the oncomplete
 * callback. Start moves half the amplitude in half the time to reach one end, and each Move call
 * then crosses the full amplitude the other way. For example, with magnitude 1 from x = 0 the path
 * is 0.5, -0.5, 0.5, and so on.
 */
using UnityEngine;
using System.Collections;

public class BossTailOcilation : MonoBehaviour {

    public float magnitude = 1.0f;
    public float magnitudeVertical;
    public float time = 1.0f;
    public iTween.EaseType EaseType = iTween.EaseType.linear;

    bool comingBack;

    // Use this for initialization
    void Start () {
        Hashtable hash = new Hashtable();
        hash.Add("position", new Vector3(transform.localPosition.x + magnitude / 2, transform.localPosition.y + magnitudeVertical / 2, transform.localPosition.z));
        hash.Add("time", time / 2);
        hash.Add("easetype", EaseType);
        hash.Add("oncomplete", "Move");
        // "islocal" keeps the swing relative to the parent, so the tail goes along with its boss.
        hash.Add("islocal", true);
        iTween.MoveTo(gameObject, hash);
        comingBack =  true;
    }
    void Move()
    {
        Hashtable hash = new Hashtable();
        // Start leaves comingBack true, so the first full swing goes in the negative direction,
        // back across the starting point.
        if (comingBack)
        {
            // Each target is taken from the current position, which is the previous end point once
            // the last tween has finished.
            hash.Add("position", new Vector3(transform.localPosition.x - magnitude, transform.localPosition.y - magnitudeVertical, transform.localPosition.z));
        }
        else
        {
            hash.Add("position", new Vector3(transform.localPosition.x + magnitude, transform.localPosition.y + magnitudeVertical, transform.localPosition.z));
        }
        hash.Add("time", time);
        hash.Add("easetype", EaseType);
        hash.Add("oncomplete", "Move");
        hash.Add("islocal", true);
        iTween.MoveTo(gameObject, hash);
        comingBack = !comingBack;
    }

// Update is called once per frame
void Update () {

    }
}
