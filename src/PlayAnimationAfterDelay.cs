/*
 * Plays the object's default legacy Animation once delay seconds have passed after Start.
 */
using UnityEngine;
using System.Collections;

public class PlayAnimationAfterDelay : MonoBehaviour
{

    public float delay;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(playAfterDelay());
    }

    private IEnumerator playAfterDelay()
    {
        yield return new WaitForSeconds(delay);
        animation.Play();
    }
}
