/*
 * Moves one part of a splitting boss between local positions in response to messages. The part
 * starts at retreatPosition, and CombinePhase1 and CombinePhase2 bring it first to a waiting spot
 * and then to its combined spot. Retreat sends it back and, when the tween ends, re-enables
 * colliders on the root boss. FightAlone sets it wandering under a RandomMovement.
 */
using UnityEngine;
using System.Collections;

public class Boss5CenterPartController : MonoBehaviour {

    public Vector3 combinedPosition;

    public Vector3 combinedWaitingPosition;

    public Vector3 retreatPosition;

    public GameObject movementSource;

    public Boss5Script rootBoos;

    public iTween.EaseType easeType;

    public iTween.EaseType easeType2;

    private bool hasRetreated;

    public bool shouldBroadcastRetreat = true;

    void Start()
    {
        transform.localPosition = retreatPosition;
    }

    /// <summary>
    /// Both combine phases are local one-second tweens. Phase 1 uses easeType and phase 2 uses
    /// easeType2.
    /// </summary>
    void CombinePhase1()
    {
        Hashtable ht = new Hashtable();
        ht.Add("position", combinedWaitingPosition);
        ht.Add("time", 1f);
        ht.Add("easetype", easeType);
        ht.Add("islocal", true);
        iTween.MoveTo(this.gameObject, ht);
    }

    void CombinePhase2()
    {

        Hashtable ht = new Hashtable();
        ht.Add("position", combinedPosition);
        ht.Add("time", 1f);
        ht.Add("easetype", easeType2);
        ht.Add("islocal", true);
        iTween.MoveTo(this.gameObject, ht);
    }

    /// <summary>
    /// hasRetreated makes this body run once. That guard matters because the BroadcastMessage below
    /// also reaches this object's own Retreat.
    /// </summary>
    void Retreat()
    {
        if (!hasRetreated)
        {           
            hasRetreated = true;
            // Removes the RandomMovement that FightAlone adds, leaving only the retreat tween to
            // move the part.
            RandomMovement randomMovement = this.gameObject.GetComponent<RandomMovement>();
            if (randomMovement != null)
            {
                Destroy(randomMovement);
            }

            Hashtable ht = new Hashtable();
            ht.Add("position", retreatPosition);
            ht.Add("time", 2f);
            ht.Add("easetype", easeType);
            ht.Add("islocal", true);
            ht.Add("oncomplete", "enableColliders");

            iTween.MoveTo(this.gameObject, ht);
            BroadcastMessage("Retreat", SendMessageOptions.DontRequireReceiver);
            // Unlike the broadcast, this SendMessage requires a receiver on the object named
            // Boss5.
            if(shouldBroadcastRetreat)
            GameObject.Find("Boss5").SendMessage("PartRetreating");
        }
    }

    void enableColliders()
    {
        rootBoos.enableColliders();
    }

    /// <summary>
    /// Makes the part hittable, hands its movement to a looping RandomMovement driven by
    /// movementSource, and tweens it to its local origin over one second.
    /// </summary>
    public void FightAlone()
    {
        SendMessage("JoinParts", SendMessageOptions.DontRequireReceiver);
        if (collider != null)
        {
            collider.enabled = true;
        }

        RandomMovement randomMovement = this.gameObject.AddComponent<RandomMovement>();
        randomMovement.source = movementSource;
        randomMovement.overrideUpdateCallBack = true;
        randomMovement.loop = true;
        randomMovement.time = 1.0f;
        randomMovement.delay = 0f;
        randomMovement.startFromFirstPoint = false;

        Hashtable ht = new Hashtable();
        ht.Add("position", new Vector3(0f,0f,0f));
        ht.Add("time", 1f);
        ht.Add("easetype", easeType);
        ht.Add("islocal", true);      

        iTween.MoveTo(this.gameObject, ht);
    }
}
