/*
 * Zaps enemies with a jagged LineRenderer bolt. Every half second, TargetLocator scans objects
 * tagged "enemy" below y 800 for a target and falls back to "BossPart" objects when none is held.
 * It starts a Fire burst when no burst is running. Fire hits the target once through
 * onCollideWithPlayer, then redraws the bolt every 0.02 seconds until FireTimeSpan reaches
 * maxFireTimeSpan. Finally it hides the bolt and resets FireTimeSpan to zero.
 */
using UnityEngine;
using System.Collections;

public class Lightening : MonoBehaviour {

	private GameObject target;
    private LineRenderer lineRenderer;
    /// <summary>
    /// Stays at zero between bursts, which is how TargetLocator tells that no burst is running.
    /// </summary>
    private float FireTimeSpan;
    public float maxFireTimeSpan = 0.5f;
	void Start () {
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        StartCoroutine(TargetLocator());
	}

    public IEnumerator TargetLocator()
    {
        while (gameObject.activeSelf)
        {
            GameObject[] tar = GameObject.FindGameObjectsWithTag("enemy");
            for (int i = 0; i < tar.Length; i++)
            {
                if (tar[i].transform.position.y < 800) // only the enemy is on screen we will try to shoot
                {
                    // The target is kept across passes. A candidate replaces it only when the
                    // candidate is above this object and closer than the current target.
                    if (target == null)
                    {
                        target = tar[i];
                    }
                    else
                        if (tar[i].transform.position.y > transform.position.y && Vector3.Distance(transform.position, target.transform.position) > Vector3.Distance(transform.position, tar[i].transform.position))
                        {
                            target = tar[i];
                        }
                }
            }

            // Boss parts are considered only when no enemy target is held.
            if (target == null)
            {
                tar = GameObject.FindGameObjectsWithTag("BossPart");
                for (int i = 0; i < tar.Length; i++)
                {
                    if (tar[i].transform.position.y < 800) // only the enemy is on screen we will try to shoot
                    {
                        if (target == null)
                        {
                            target = tar[i];
                        }
                        else
                            if (tar[i].transform.position.y > transform.position.y && Vector3.Distance(transform.position, target.transform.position) > Vector3.Distance(transform.position, tar[i].transform.position))
                            {
                                target = tar[i];
                            }
                    }
                }
            }

            if (target != null && FireTimeSpan == 0)
            {
                // A new burst starts on a pass that has a target once the earlier burst has ended
                // (it resets FireTimeSpan).
                StartCoroutine(Fire());
            }
         yield return new WaitForSeconds(.5f);
        }
    }

    private IEnumerator Fire()
    {
        lineRenderer.enabled = true;
        if (target.GetComponent<EnemyScript>() != null)
        {
            target.GetComponent<EnemyScript>().onCollideWithPlayer();
        }
        while (FireTimeSpan < maxFireTimeSpan)
        {
            if (target != null)
            {
                lineRenderer.SetPosition(0, this.transform.position);
                // Points 1 to 3 sit at a quarter, a half and three quarters of the way to the
                // target. Each is jittered by ±20 in x and 0 to 30 in y, so the renderer needs at
                // least five positions.
                for (int i = 1; i < 4; ++i)
                {
                    Vector3 pos = Vector3.Lerp(this.transform.position, target.transform.position, i / 4.0f);
                    pos.x += Random.Range(-20.0f, 20.0f);
                    pos.y += Random.Range(0, 30.0f);
                    lineRenderer.SetPosition(i, pos);
                }
                lineRenderer.SetPosition(4, target.transform.position);
            }
            yield return new WaitForSeconds(.02f);
            // Adds the last frame's deltaTime rather than the 0.02 seconds waited, so the number
            // of redraws per burst depends on the frame rate.
            FireTimeSpan += Time.deltaTime;
        }
        lineRenderer.enabled = false;
        FireTimeSpan = 0;
    }

}
