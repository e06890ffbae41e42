/*
 * Makes an object sway along world x by chaining iTween ValueTo tweens of the x value, each
 * started from the previous tween's oncomplete. The first tween covers half the amplitude in half
 * the time, and every later one crosses the full amplitude the other way. With magnitude 80 from x
 * = 0, x goes to 40 in 0.25 s, then to -40 and to 40, taking 0.5 s each.
 */
using UnityEngine;

public class BulletOccilation : MonoBehaviour {

    public float magnitude = 80;
    public float time = 0.5f;
    public iTween.EaseType EaseType = iTween.EaseType.easeInOutSine;

    bool comingBack;

    Vector3 pos;

    // Use this for initialization
    public void Start () {

        pos = transform.position;

        comingBack = true;
        iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x,
                                                 "to", transform.position.x + magnitude / 2, 
                                                 "time", time / 2, 
                                                 "onupdatetarget", gameObject, 
                                                 "onupdate", "tweenOnUpdateCallBack", 
                                                 "oncomplete", "Move", 
                                                 "easetype", EaseType));
    }
    void Move()
    {
        if (comingBack)
        {
            // The starting value is read from the transform, so the sway is centred on where the
            // object was when Start ran.
            iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x,
                                                     "to", transform.position.x - magnitude,
                                                     "time", time, 
                                                     "onupdatetarget", gameObject, 
                                                     "onupdate", "tweenOnUpdateCallBack", 
                                                     "oncomplete", "Move", 
                                                     "easetype", EaseType));
        }
        else
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x,
                                                     "to", transform.position.x + magnitude,
                                                     "time", time,
                                                     "onupdatetarget", gameObject,
                                                     "onupdate", "tweenOnUpdateCallBack",
                                                     "oncomplete", "Move",
                                                     "easetype", EaseType));
        }
        // Flipped after each tween starts, so successive calls alternate direction.
        comingBack = !comingBack;
    }

    /// <summary>
    /// Reads the current position each update and replaces only x, so movement on y and z by other
    /// code is not overwritten.
    /// </summary>
    void tweenOnUpdateCallBack(float newValue)
    {
        pos = transform.position;
        pos.x = newValue;
        transform.position = pos;
    }
}
