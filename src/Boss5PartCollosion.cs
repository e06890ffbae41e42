/*
 * Gives one boss part its own health and handles hits on it. Health comes from the current level's
 * enemy health and is also added to the shared Constant.BossHealth. Bullets can't destroy the part
 * until it has once dropped below half health, which sends Retreat to eventTarget and disables its
 * collider. Destruction plays a pooled animation, stops the part's cannon and raises the static
 * onPartDestroyedEvent. The animation's frame events then swap in the destroyed sprite and strip
 * the gun components. Head parts take no damage while any claw child is active.
 */
using UnityEngine;
using System.Collections;
using DTO;

public class Boss5PartCollosion : MonoBehaviour
{
    /// <summary>
    /// Static, so subscribers stay attached across instances until they remove themselves or
    /// resetEvents clears them.
    /// </summary>
    public static event System.Action onPartDestroyedEvent;

    public float BASE_HEALTH;
    public UnitMetaInfo mMetaIfo;
    private bool isDestroyed;

    [Range(0.0f,1.0f)]
    public float healthPercentage = 0.1f;

    public bool selfHasSprite = true;

    private float MAX_HEALTH = 100f;
    private float CurrentHealth = 100f;

    public bool isHead;

    [SerializeField]
    private GameObject Claw;
    private int clawCount = 2;

    public HitAnimationHandler hitAnimationPrefab;
    public tk2dSpriteAnimator deathAnimation;
    public Vector3 blastOffset;

    private bool hasRetreated;

    public GameObject eventTarget; // this item is the target

    // that events are triggered on
    public GameObject[] disableObjects;

    public bool shouldSetDestroyedSprite = true;

    private Color clrOrig;

    public tk2dSprite[] overrideSprites;

    public bool shouldShakeRigidBody = false;

    /// <summary>
    /// Changes sign every frame, so the shake moves 0.001 one way and then back, with no drift.
    /// </summary>
    private float moveOff = 0.001f;

    void Start()
    {
        tk2dSprite sprite = GetComponent<tk2dSprite>();

        if (sprite != null)
        {
            clrOrig = sprite.color;
        }

        if (!selfHasSprite)
        {
            clrOrig = Color.white;
        }

        ObjectPool.CreatePool<tk2dSpriteAnimator>(deathAnimation);

        // The chained assignment computes the part's health once, stores it and adds it to the
        // boss total. For example, episode 2, level 3 gives index (2−1)·10+3 = 13, and
        // healthPercentage 0.1 gives getEnemyHealth(13)·5. The tutorial uses index 1 and halves
        // the result.
        if (Constant.IS_CURRENTLY_PLAYING_TUTORIAL)
        {
            Constant.BossHealth += CurrentHealth = Constant.getEnemyHealth(1) * 50 * healthPercentage / 2f;
        }
        else
        {
            Constant.BossHealth += CurrentHealth = Constant.getEnemyHealth(((Constant.CURRENT_EP-1) * 10) +Constant.CURRENT_LVL)*50 * healthPercentage ;
        }
        // The starting health is kept for the half-health test and for the score.
        MAX_HEALTH = CurrentHealth;
    }

    void Update()
    {
        // Stops a resting body from sleeping, so trigger checks keep running while the part is
        // still.
        if (this.gameObject.rigidbody != null)
        {
            this.gameObject.rigidbody.WakeUp();
        }
        if (shouldShakeRigidBody)
        {
            transform.Translate(moveOff,0f,0f);
            moveOff *= -1;
        }

    }

    /// <summary>
    /// Deals 1 damage to the player on every physics step that the player stays inside the trigger.
    /// </summary>
    public void OnTriggerStay(Collider colObject)
    {
        if (colObject.gameObject.tag.Equals(Constant.TAG_PLAYER))
        {
            Debug.Log("colliding with player TANK PARTTT");
            PlayerCollisionScript player = colObject.gameObject.GetComponent<PlayerCollisionScript>();
            player.damagePlayer(1);
        }
    }

    public void OnTriggerEnter(Collider colObject)
    {
        // Hits are ignored while the collider is off, which covers the time after a retreat and
        // after death.
        if (collider.enabled == false)
        {
            return;
        }
        // Only parts with a rigid body take hits.
        if (this.gameObject.rigidbody != null)
        {     
              PlayerBullet bullet = colObject.gameObject.GetComponent<PlayerBullet>();

               if (bullet != null)
               {

                   if (bullet.isPlayerBullet)
                   {

                       if (!bullet.isLaser)
                       {
                           // Lasers are left alive so they can keep hitting; other bullets go back
                           // to the pool.
                           colObject.gameObject.GetComponent<PlayerBullet>().Recycle();
                       }

                       // A head hit does no damage and only checks the claws. Even the hit that
                       // clears isHead deals no damage.
                       if (isHead)
                       {
                           if (areClawsDestoryed())
                           {
                               isHead = false;
                           }
                           return;
                       }

                       // instatiate hit animation
                       if (hitAnimationPrefab != null)
                       {
                           Constant.getSoundManager().playSound(Constant.Sounds.PLAYERHIT);
                           GameObject hAni = ObjectPool.Spawn(hitAnimationPrefab, colObject.transform.position).gameObject;
                           hAni.transform.Translate(0f, 0f, -0.5f);
                       }

                       hitColorFlash();
                       CurrentHealth -= bullet.DAMAGE;

                       // With MAX_HEALTH 100, the first hit that leaves health under 50 only
                       // triggers the retreat, even if it drops health to zero or below. Death
                       // needs a later hit, after hasRetreated is true.
                       if (CurrentHealth <= 0 && !isDestroyed && hasRetreated)
                       {

                           if (deathAnimation != null)
                           {
                               tk2dSpriteAnimator anim = getDeathAnimation();
                               anim.AnimationEventTriggered = HandleAnimationEvent;
                               anim.PlayFrom(0f);
                           }
                           isDestroyed = true;
                           Cannon cannon = gameObject.GetComponent<Cannon>();
                           if (cannon != null)
                           {
                               cannon.triggerOff();
                               if (cannon.laserInstace != null)
                               {
                                   cannon.laserInstace.gameObject.SetActive(false);
                               }

                           }

                           StopAllCoroutines();

                           if (onPartDestroyedEvent != null)
                           {
                               onPartDestroyedEvent();
                           }

                           // Lets other components on this object react before the score is added.
                           gameObject.SendMessage("DestoryingSelfHook", SendMessageOptions.DontRequireReceiver);

                           // Adds one hundredth of the part's starting health to the score.
                           Constant.bossSurvivalScore += MAX_HEALTH / 100f;
                       }
                       else if (CurrentHealth < (MAX_HEALTH - (MAX_HEALTH / 2)) && !hasRetreated)
                       {
                           // The collider is turned off only when there is an eventTarget to tell.
                           hasRetreated = true;
                           if (eventTarget != null)
                           {
                               eventTarget.SendMessage("Retreat");
                               collider.enabled = false;
                           }
                       }

                   }

               }
               else if (colObject.gameObject.tag.Equals("Bomb"))
               {
                   // Reached only by objects tagged Bomb that carry no PlayerBullet.
                   onBombCollisionEffect(colObject);
               }
        }
    }

    /// <summary>
    /// Bomb damage follows the bullet path with some differences: there is no colour flash and no
    /// retreat check, death doesn't wait for hasRetreated, and neither DestoryingSelfHook nor the
    /// score is sent.
    /// </summary>
    public void onBombCollisionEffect(Collider colObject)
    {
        if (isHead)
        {
            if (areClawsDestoryed())
            {
                isHead = false;
            }
            return;
        }

        // instatiate hit animation
        if (hitAnimationPrefab != null)
        {
            Constant.getSoundManager().playSound(Constant.Sounds.PLAYERHIT);
            GameObject hAni = ObjectPool.Spawn(hitAnimationPrefab, colObject.transform.position).gameObject;
            hAni.transform.Translate(0f, 0f, -0.5f);
        }

        CurrentHealth -= Constant.BOMB_DAMAGE;

        if (CurrentHealth <= 0 && !isDestroyed)
        {

            if (deathAnimation != null)
            {
                tk2dSpriteAnimator anim = getDeathAnimation();
                anim.AnimationEventTriggered = HandleAnimationEvent;
                anim.PlayFrom(0f);
            }
            isDestroyed = true;
            Cannon cannon = gameObject.GetComponent<Cannon>();
            if (cannon != null)
            {
                cannon.triggerOff();
                if (cannon.laserInstace != null)
                {
                    cannon.laserInstace.gameObject.SetActive(false);
                }

            }
            StopAllCoroutines();
          
            if (onPartDestroyedEvent != null)
            {
                onPartDestroyedEvent();
            }          
        } 
    }

    /// <summary>
    /// Looks only at direct children of Claw. It returns true when there are no children or none of
    /// them is active.
    /// </summary>
    public bool areClawsDestoryed()
    {
        foreach (Transform claw in Claw.transform)
        {
            if (claw.gameObject.activeSelf == true)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Spawns the pooled death animation at this part's position plus blastOffset.
    /// </summary>
    public tk2dSpriteAnimator getDeathAnimation()
    {
        return ObjectPool.Spawn(deathAnimation,
        gameObject.transform.position + blastOffset);
    }



    /// <summary>
    /// Runs for each frame event of the death animation. The DisbleRenderOfParent event switches to
    /// the destroyed sprite, named by adding Des to the current name, and restores clrOrig in case
    /// a red flash was partway through. Whatever the event, any Cannon is removed and gun rotation
    /// stops.
    /// </summary>
    void HandleAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
    {
        tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
        if (frame.eventInfo.Equals("DisbleRenderOfParent"))
        {
            collider.enabled = false;
            if (shouldSetDestroyedSprite)
            {
                tk2dSprite spr = GetComponent<tk2dSprite>();
                spr.SetSprite(spr.CurrentSprite.name + "Des");
                spr.color = clrOrig;
            }

            foreach (GameObject go in disableObjects)
            {
                Destroy(go);
            }

            TimeTriggerController timeCtrl = gameObject.GetComponent<TimeTriggerController>();
            if (timeCtrl != null)
            {
                Destroy(timeCtrl);
            }
        }
        else if (frame.eventInfo.Equals("AnimationEnded"))
        {
            // Deactivates the pooled animation object, not this part.
            animator.gameObject.SetActive(false);
        }

        Cannon cannon = gameObject.GetComponent<Cannon>();
        if (cannon != null)
        {
            Destroy(cannon);
        }

        GunRotationScript gs = gameObject.GetComponent<GunRotationScript>();
        if (gs != null)
        {
            gs.enabled = false;
        }
    }

    /// <summary>
    /// Drops every subscriber of the static event, because the event outlives the objects that
    /// subscribed to it.
    /// </summary>
    public static void resetEvents()
    {
        onPartDestroyedEvent = null;
    }

    public bool getDestroyedStatus()
    {
        return isDestroyed;
    }



    /// <summary>
    /// Stopping all coroutines first cancels any flash already running, so two flashes never write
    /// the colour at once. Parts without their own sprite flash each of their overrideSprites
    /// instead.
    /// </summary>
    private void hitColorFlash()
    {
        this.StopAllCoroutines();

        if (this.selfHasSprite)
        {
            StartCoroutine(colorRedFlash(GetComponent<tk2dSprite>()));
        }
        else
        {
            for (int i = 0; i < overrideSprites.Length; i++)
            {
                StartCoroutine(colorRedFlash(overrideSprites[i]));
            }
        }
    }

    /// <summary>
    /// Blends toward red for about 0.1 seconds, then lerps from clrOrig toward red with a falling
    /// factor so the colour fades back. Color.Lerp clamps factors above 1, and the sprite ends on
    /// clrOrig.
    /// </summary>
    private IEnumerator colorRedFlash(tk2dSprite spr)
    {
        if (spr != null)
        {
            float t = 0;
            while (t < 0.1f)
            {
                spr.color = Color.Lerp(spr.color, Color.red, t * 10f);
                t += Time.deltaTime;
                yield return null;
            }
            while (t > 0)
            {
                spr.color = Color.Lerp(clrOrig, Color.red, (t * 10f));
                t -= Time.deltaTime;
                yield return null;
            }
            spr.color = clrOrig;
        }
    }
}
