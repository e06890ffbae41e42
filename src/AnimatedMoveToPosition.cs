/*
 * When the object is enabled and shouldAnimate is set, it waits delay seconds and then tweens its
 * local position to positionTarget with iTween. When shouldResetOnDisable is set, disabling snaps
 * it back to the local position it had in Awake. If shouldAnimate is off but shouldResetOnDisable
 * is on, it jumps straight to the target without a tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimatedMoveToPosition : MonoBehaviour
{
    public Vector3 positionTarget;
    public float time = 1;
    public float delay = 0.1f;
    public bool shouldResetOnDisable;
    public bool shouldAnimate = true;

    public iTween.EaseType easetype = iTween.EaseType.linear;

    private Vector3 positionOrignal;

    void Awake()
    {
        // Captured once in Awake, before any OnEnable, so the restore point stays the scene
        // position even after many enable and disable cycles.
        positionOrignal = transform.localPosition;
    }

    void OnEnable()
    {
        if (shouldAnimate)
            StartCoroutine(startAfterDelay());
        else if (shouldResetOnDisable)
            transform.localPosition = positionTarget;
    }

    void OnDisable()
    {
        if (shouldResetOnDisable)
            transform.localPosition = positionOrignal;
    }

    IEnumerator startAfterDelay()
    {
        yield return new WaitForSeconds(delay);
        iTween.MoveTo(gameObject, iTween.Hash("position", positionTarget, "time", time, "islocal", true, "easetype", easetype));
    }
}
