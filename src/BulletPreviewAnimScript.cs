/*
 * Moves the object up by offset units per second in every frame. After startDelay, it snaps back
 * to resetTarget every time seconds, so with offset 100 and time 1 each loop travels 100 units.
 */
using UnityEngine;
using System.Collections;

public class BulletPreviewAnimScript : MonoBehaviour
{
    public float startDelay;
    public Transform resetTarget;
    public float offset = 100;
    public float time = 1;

    Vector3 cache;

    void Start()
    {
        StartCoroutine(anim());
    }

    IEnumerator anim()
    {
        yield return new WaitForSeconds(startDelay);
        while (true)
        {
            transform.position = resetTarget.position;
            yield return new WaitForSeconds(time);
        }
    }
		
    // Update is called once per frame
    void Update()
    {
        transform.Translate(0, offset * Time.deltaTime, 0);
    }
}
