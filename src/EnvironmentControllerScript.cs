/*
 * Sets up two scrolling environment patches for the current episode and places ground enemies on
 * their spawn points. Start instantiates both patches as children and subscribes to
 * EnvironmentItem's static spawn event and sea-check delegate. OnDisable and OnDestroy remove
 * those subscriptions again. Each time a patch picks a new layout, it raises the event with that
 * layout's spawn points, and onEnvironmentCreated drains the spawner's ground queue onto free
 * points named "ground". The other public methods let the boss and level flow slow, halt, reset or
 * resume the patches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DTO;
using ExtentionMethods;

public class EnvironmentControllerScript : MonoBehaviour
{

    /// <summary>
    /// The resource name is this prefix, then the episode number, then the postfix. For example,
    /// episode 3 with an empty postfix loads "EnvEpisode3".
    /// </summary>
    private const string PrefabPrefix = "EnvEpisode";

    //environments
    private EnvironmentItem Patch1, Patch2, Patch3, Patch4;

    public EnemyScript Carrier1Prefab;
    public EnemyScript Carrier2Prefab;
    public EnemyScript TowerPrefab;

    public EnemyContaierHandler EnemySpawner;

    private int SlotCount = 0;
    /// <summary>
    /// Counts the early calls to hasMissedInitialSpawning; once it reaches 2, that method returns
    /// true.
    /// </summary>
    public int missCount = 0;
    public bool isFirstTimeSpawn;

    void Start()
    {

        //assigning variables
        SpawnEnvironmentPrefab(Constant.CURRENT_EP);
        // The patches were instantiated just above and have not yet run their own Start, so the
        // layout event from their first selection already reaches this handler.
        EnvironmentItem.onEnvironmentSpawnedEvent += onEnvironmentCreated;
        EnvironmentItem.checkIsSeaEnviroment += isSeaEnviroment;
        if (Carrier1Prefab != null)
            ObjectPool.CreatePool<EnemyScript>(Carrier1Prefab);
        if (Carrier2Prefab != null)
            ObjectPool.CreatePool<EnemyScript>(Carrier2Prefab);
    }

    /// <summary>
    /// started when environment boss appears to disable all the environments
    /// </summary>
    public void stopEnvironmentCreation()
    {
        // Patch1 and Patch2 must have been created by Start. Patch3 and Patch4 may be null and are
        // skipped.
        Patch1.isStopping = true;
        Patch2.isStopping = true;
        if (Patch3 != null)
            Patch3.isStopping = true;
        if (Patch4 != null)
            Patch4.isStopping = true;
        // While isStopping is set, each patch multiplies its speed by 0.99 every frame. After
        // Constant.BOSS_STOPTIME seconds, StopAll halts their movement coroutines outright.
        Invoke("StopAll", Constant.BOSS_STOPTIME);
    }
    /// <summary>
    /// started when level completed, to stop spawining ships 
    /// </summary>
    public void stopEnvironmentSpawining()
    {
        // With stopSpawning set, a patch keeps moving down past its exit height instead of
        // wrapping. As a result, it neither picks new layouts nor raises new spawn events.
        Patch1.stopSpawning = true;
        Patch2.stopSpawning = true;
    }

    public void startEnviromentSpwaining()
    {
        Patch1.stopSpawning = false;
        Patch2.stopSpawning = false;
    }

    /// <summary>
    /// Eveniment called when boss appeare is making controller start the enviroment generation process using couroutine, also called after enviroment died
    /// </summary>
    public void startEnvironmentCreation()
    {
        // Clearing isStopping only ends the per-frame decay and does not restore Y_SPEED. If
        // StopAll has already run, the patches stay still until StartEpisode3Coroutine restarts
        // their movement.
        Patch1.isStopping = false;
        Patch2.isStopping = false;
        if (Patch3 != null)
            Patch3.isStopping = false;
        if (Patch4 != null)
            Patch4.isStopping = false;
    }

    /// <summary>
    /// Help in deactivation of tapes
    /// </summary>
    public void StopAll()
    {
        // These calls end the movement loops that each EnvironmentItem started for itself.
        Patch1.StopAllCoroutines();
        Patch2.StopAllCoroutines();
    }

    /// <summary>
    /// Create a clone and set postion
    /// </summary>
    /// <param name="EpisodeNumber"></param>
    private void SpawnEnvironmentPrefab(int EpisodeNumber)
    {
        // The two patches are placed 800 units apart vertically, one above the other, as local
        // positions under this controller.
        Patch1 = getItem(EpisodeNumber, string.Empty, new Vector3(240, 400, -1));
        Patch2 = getItem(EpisodeNumber, string.Empty, new Vector3(240, 1200, -1));

    }

    public void speedUp(float speedUpX, float speedUpTimeDeltaLimit)
    {
    }

    /// <summary>
    /// resets environment at after boss incounter
    /// </summary>
    public void EnviromentSpawnEp3()
    {
        // Puts both patches back at their starting heights and restarts their movement loops, then
        // sets the controller's own y to 10.
        Patch1.transform.position = new Vector3(240, 400, -1);
        Patch2.transform.position = new Vector3(240, 1200, -1);
        Patch1.StartEpisode3Coroutine();
        Patch2.StartEpisode3Coroutine();
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, 10, gameObject.transform.position.z);
    }

    /// <summary>
    /// Clone prefabs
    /// </summary>
    /// <param name="EpisodeNumber"></param>
    /// <param name="postFix"></param>
    /// <param name="posVect"></param>
    /// <returns></returns>
    private EnvironmentItem getItem(int EpisodeNumber, string postFix, Vector3 posVect)
    {
        // The loaded prefab must carry an EnvironmentItem component. Parenting it under this
        // controller makes the patch move with the controller.
        GameObject environment = Instantiate(Resources.Load(PrefabPrefix + EpisodeNumber + postFix)) as GameObject;
        environment.transform.parent = gameObject.transform;
        environment.transform.localPosition = posVect;
        return environment.GetComponent<EnvironmentItem>();
    }

    void Update()
    {

    }

    public void onEnvironmentCreated(List<GameObject> pointList)
    {
        // Episodes 1, 2, 3 and 5 spawn land units on the new layout. Episode 4 and any other
        // episode spawn nothing.
        switch (Constant.CURRENT_EP)
        {
            case 1:
                SpawnGroundUnits(Constant.Theater.LAND, pointList);
                break;
            case 2:
                SpawnGroundUnits(Constant.Theater.LAND, pointList);
                break;
            case 3:
                SpawnGroundUnits(Constant.Theater.LAND, pointList);
                break;
            case 4:
                break;
            case 5:
                SpawnGroundUnits(Constant.Theater.LAND, pointList);
                break;
            default:
                break;
        }
        SlotCount = 0;
    }

    /// <summary>
    /// Runs two further land spawn passes on the same point list, 0.2 seconds apart.
    /// </summary>
    private IEnumerator keepSpawining(Constant.Theater unitType, List<GameObject> pointList)
    {
        yield return new WaitForSeconds(0.2f);
        SpawnGroundUnits(Constant.Theater.LAND, pointList);
        yield return new WaitForSeconds(0.2f);
        SpawnGroundUnits(Constant.Theater.LAND, pointList);

    }

    /// <summary>
    /// Drains the whole chosen queue, dequeuing every definition, and always returns true. Each
    /// definition puts up to its count of units on the free "ground" points; the rest are dropped.
    /// </summary>
    public bool SpawnGroundUnits(Constant.Theater unitType, List<GameObject> pointList)
    {
        // LAND selects the spawner's ground queue, and any other theater selects the sea queue.
        Queue<EnemyDefinition> targetEnemy = unitType == Constant.Theater.LAND ? EnemySpawner.groundEnemies : EnemySpawner.seaEnemies;
        // Count is read once before dequeuing. For example, with 3 definitions queued, the loop
        // dequeues exactly 3 times.
        int loopMax = targetEnemy.Count;

        for (int i = loopMax; i > 0; i--)
        {
            EnemyDefinition definition = targetEnemy.Dequeue();
            GameObject posPlace = findGOByName(pointList, "ground");
            // After each spawn the search runs again. The inner loop ends when the definition's
            // count is reached or when no childless "ground" point is left (posPlace is null).
            for (int n = 0; n < definition.count && posPlace; n++, posPlace = findGOByName(pointList, "ground"))
            {
                EnemySpawner.spawnUnit(definition, posPlace.transform, new Vector3(0, 0, -1));
                Constant.GroundEnemyCount++;
            }
        }

        return true;
    }

    private int getEnemyCount(Queue<EnemyDefinition> Enemies)
    {
        int count = 0;
        for (int i = 0; i < Enemies.Count; i++)
        {
            EnemyDefinition def = EnemySpawner.groundEnemies.Dequeue();
            count += def.count;
        }

        return count;
    }

    private void spawnCarrier(List<GameObject> pointList)
    {
        // Shares missCount with spawnTower, so the first two calls between the two methods return
        // here and spawn nothing.
        if (!hasMissedInitialSpawning())
            return;

        foreach (GameObject point in pointList)
        {
            if (point.name.Equals(Constant.TAG_CARRIER))
            {
                // An occupied carrier point ends the whole method, so carrier points later in the
                // list are not filled on this pass.
                if (point.transform.childCount != 0)
                    return;

                GameObject spawnObject = ObjectPool.Spawn<EnemyScript>(UnityEngine.Random.Range(0, 10) > 5 ? Carrier1Prefab : Carrier1Prefab).gameObject;
                // A carrier reused from the pool is switched back to visible and collidable, with
                // its death animation hidden, before it is placed.
                spawnObject.collider.enabled = true;
                spawnObject.GetComponent<EnemyScript>().deathAnimation.gameObject.SetActive(false);
                spawnObject.renderer.enabled = true;
                spawnObject.transform.parent = point.transform;
                spawnObject.transform.localPosition = new Vector3(0, 0, -1);
                Constant.GroundEnemyCount++;
            }
        }
    }

    private void spawnTower(List<GameObject> pointList)
    {
        if (!hasMissedInitialSpawning())
            return;

        foreach (GameObject point in pointList)
        {
            if (point.name.Equals(Constant.TAG_TOWER))
            {
                if (point.transform.childCount != 0)
                    return;

                GameObject spawnObject = ObjectPool.Spawn<EnemyScript>(TowerPrefab).gameObject;
                spawnObject.transform.parent = point.transform;
                spawnObject.transform.localPosition = new Vector3(0, 0, -1);
                Constant.GroundEnemyCount++;
            }
        }
    }



    /// <summary>
    /// Patches call this through the static delegate. The environment counts as sea whenever the
    /// spawner still has sea enemies queued.
    /// </summary>
    public bool isSeaEnviroment()
    {
        return EnemySpawner.seaEnemies.Count > 0;
    }

    public bool hasMissedInitialSpawning()
    {
        // The first two calls (missCount 0 and 1) count up and return false. From the third call
        // on, the method returns true without counting further.
        if (missCount < 2)
        {
            missCount++;
            return false;
        }
        return true;
    }

    private void OnDisable()
    {
        // The same handlers are removed on both disable and destroy. Removing a handler that is
        // not subscribed leaves the delegate unchanged.
        EnvironmentItem.onEnvironmentSpawnedEvent -= onEnvironmentCreated;
        EnvironmentItem.checkIsSeaEnviroment -= isSeaEnviroment;
    }
    private void OnDestroy()
    {
        EnvironmentItem.onEnvironmentSpawnedEvent -= onEnvironmentCreated;
        EnvironmentItem.checkIsSeaEnviroment -= isSeaEnviroment;
    }

    public GameObject findGOByName(List<GameObject> pList, string pName)
    {
        foreach (GameObject g in pList)
        {
            // A point qualifies only if its name matches exactly and it has no children, meaning
            // nothing is placed on it yet. Returns null when no point qualifies.
            if (g.name.Equals(pName) && g.transform.childCount == 0)
            {
                return g;
            }
        }

        return null;
    }
}
