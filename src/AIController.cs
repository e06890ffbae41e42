using System;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Runs an enemy's fire timer. It counts toward a shot while the player is within
/// distanceThreshold, or at any range once this enemy has taken damage.
/// </summary>
public class AIController : MonoBehaviour
{
    public GameObject tankObject;
    public ShipController tankController;
    public GameObject turret;

    public float maxTime;
    public float minTime;

    public bool canTriggerOnHit;
    public bool canCallForHelp;
    public int batchIdForHelp = 1;
    public int minHealthForHelp;
    public bool canGoForHelp;
    public int batchId = 0;
    public bool helperIsDifferentBatch = false;
    public bool callHelpAfterDeath = false;

    private NavMeshAgent agent;
    private Vector3 defaultLocation;

    private float reloadTime = 5f;
    private float lastTime;
    private bool countedInTrigger;

    public bool IsBoss;
    public RocketController[] BossRocketControllers;
    private float[] LastTime;

    public float TimeFromReload;

    public bool IsTank = true;

    public float distanceThreshold = 80.0f;

    private Transform player;
    private HealthController hc;

    // Use this for initialization
    void Start ()
    {
        agent = tankObject.GetComponent<NavMeshAgent> ();

        defaultLocation = tankObject.transform.position;

        // reloadTime is drawn again between minTime and maxTime after every shot, so the gap
        // between shots keeps changing.
        reloadTime = UnityEngine.Random.Range (minTime, maxTime);

        // Starting the timer TimeFromReload below reloadTime makes the first shot come
        // TimeFromReload seconds after counting begins. With 2 it fires after 2 s, whatever
        // reloadTime was drawn.
        lastTime = reloadTime - TimeFromReload;


        LastTime = new float[BossRocketControllers.Length];

        for (int i = 0; i < BossRocketControllers.Length; i++)
        {
            // Each boss rocket slot starts 4 s further behind the one before. With reloadTime 5
            // the entries are 5, 1, -3 and so on.
            LastTime [i] = reloadTime - (4 * i);
        }

        player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER).transform;

        hc = tankObject.GetComponent<HealthController>();
    }

    void MoveToDefaultLocation()
    {
        // Without an agent, or with it disabled, the enemy stays where it is.
        if (agent && agent.enabled)
        {
            agent.SetDestination(defaultLocation);
        }
    }

    void OnTriggerExit(Collider other)
    {
        //-------------------------------Reset Position when Exits Boundary------------------------

        if(other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            Debug.Log("trigger exit");
            MoveToDefaultLocation();
        }
    }

	// Update is called once per frame
	void Update()
    {

        // Taking damage (health below TotalHealth) removes the distance condition, so a hit enemy
        // keeps counting from any range. A frame that OnTriggerStay has counted is not counted again.
        if (!countedInTrigger && (Vector3.Distance(transform.position, player.position) < distanceThreshold || (hc.health < hc.TotalHealth)))
        {
            lastTime += Time.deltaTime;

            if (lastTime > reloadTime)
            {
                lastTime = 0;
                if(IsTank)
                    tankController.fireRocket();

                reloadTime = UnityEngine.Random.Range(minTime, maxTime);
            }
        }
        countedInTrigger = false;
	}

    /// <summary>
    /// This adds to the same lastTime that Update advances, so while the player stays inside the
    /// trigger this path moves the shared timer on and Update skips that frame.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (!IsBoss)
        {
            if (other.CompareTag("Player"))
            {
                Debug.Log("ReloadTime = " + reloadTime);
                lastTime += Time.deltaTime;
                countedInTrigger = true;

                //-------------------------------GoTo Player's Location---------------------------------

                if (lastTime > reloadTime)
                {
                    // The agent only heads for the player once the reload has elapsed, the same
                    // test the shot below uses.
                    if (agent && agent.enabled)
                        agent.SetDestination(other.transform.position);
                }

                //-------------------------------Spawn Bullet---------------------------------
                if (other.CompareTag(Constants.TANK3D_TAG_PLAYER)
                    && lastTime > reloadTime)
                {
                    lastTime = 0;

                    if(IsTank)
                        tankController.fireRocket();

                    reloadTime = UnityEngine.Random.Range(minTime, maxTime);
                }
            }
        }     
    }

}
