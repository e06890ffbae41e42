/*
 * Moves a spawner along a path and releases its child items when AnimationEnded is called. Start
 * adds a RandomMovement whose path source is the child of "SourceContainer" named after
 * movePattern.
 */
using UnityEngine;

public class Ep9DeathSpawnerContoller : MonoBehaviour
{
    public Transform[] objsToActivate;
    public Constant.EnemyMovePattern movePattern;

    private void Start()
    {
        RandomMovement rm = gameObject.AddComponent<RandomMovement>();
        GameObject sourceContaier = GameObject.Find("SourceContainer");
        rm.source = sourceContaier.transform.FindChild(movePattern.ToString()).gameObject;
        rm.delay = 0;
        rm.time = 2;
        rm.startFromFirstPoint = true;
    }

    public void AnimationEnded()
    {
        foreach (Transform t in objsToActivate)
        {
            // Each item is unparented before release, and parentPosition is set before the item is
            // activated. This way the item no longer follows the spawner, and its Start reads the
            // spawner's position.
            t.parent = null;
            t.GetComponent<Ep9DeathSpawnedItemContoller>().parentPosition = transform.position;
            t.gameObject.SetActive(true); 
            t.GetComponent<Ep9DeathSpawnedItemContoller>().enabled = true;
        }
    }
}
