/*
 * Gives an asteroid health that only player bullets which are not lasers can lower; each such
 * bullet is recycled on contact and subtracts its DAMAGE. While health stays above zero, each hit
 * spawns a hit effect. At zero or below, the death explosion is spawned once, with isDead and the
 * disabled collider blocking repeat deaths. HandleAnimationEvent then hides the asteroid partway
 * through the explosion and recycles the explosion when it ends.
 */
using UnityEngine;

public class AsteroidCollosionOnly : MonoBehaviour
{

    public float health = 100;
    private bool isDead;
    private float CurrentHealth;

    public Vector3 blastScale;
    public tk2dSpriteAnimator deathAnimationPrefab;
    public HitAnimationHandler hitAnimationPrefab;

    // Use this for initialization
    void Start()
    {
        CurrentHealth = health;
    }

    //Collision Detector
    public void OnTriggerEnter(Collider colObject)
    {
        // After death the collider is off, so any trigger calls still arriving are ignored here.
        if (!collider.enabled)
            return;

        print("Bullet hit asteroids"+colObject.name);

        PlayerBullet bullet = colObject.gameObject.GetComponent<PlayerBullet>();
        //ignore the bullet if it is by enemy, we dont want any friendly fire
        if (bullet != null && !bullet.isLaser && bullet.isPlayerBullet)
        {
            //recycle the bullet gameobject
            colObject.gameObject.GetComponent<PlayerBullet>().Recycle();
			CurrentHealth -= bullet.DAMAGE;
			if (CurrentHealth <= 0)
			{
				// isDead keeps a second lethal hit in the same frame from spawning another
				// explosion.
				if (deathAnimationPrefab != null && !isDead)
				{
					isDead = true;
					collider.enabled = false;
					tk2dSpriteAnimator spawned = ObjectPool.Spawn(deathAnimationPrefab, transform.position).gameObject.GetComponent<tk2dSpriteAnimator>();
					spawned.transform.localScale = blastScale;
                    spawned.SetFrame(0);
					spawned.PlayFrom(0);
					spawned.AnimationEventTriggered = HandleAnimationEvent;
					Constant.getSoundManager ().playSound (Constant.Sounds.ENEMYDIE);
				}
			}
            else
            {
                if (hitAnimationPrefab != null)
                {
                    //instantiate animation
                    GameObject spawned;
                    // Secondary laser hits are parented to the asteroid at its centre so they move
                    // with it; other hits are left at the bullet's position.
                    if(bullet.isSecondaryLazer)
                    {
                        spawned = ObjectPool.Spawn(hitAnimationPrefab, transform.position).gameObject;
                        spawned.transform.parent = transform;
                        spawned.GetComponent<HitAnimationHandler>().isLaserHit = true;
                    }
                    else
                    {
                        spawned = ObjectPool.Spawn(hitAnimationPrefab, colObject.transform.position).gameObject;
                        spawned.GetComponent<HitAnimationHandler>().isLaserHit = false;
                    }
                    // Moves the effect 0.5 units along its own negative z.
                    spawned.transform.Translate(0, 0, -0.5f);
                }
            }
        }
    }

    void HandleAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
    {
        tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);

        // This handler belongs to the asteroid, so renderer here is the asteroid's own renderer:
        // the rock disappears while the explosion keeps playing.
        if (frame.eventInfo.Equals("DisbleRenderOfParent"))
        {
            renderer.enabled = false;
        }
        else if (frame.eventInfo.Equals("AnimationEnded"))
        {
            animator.Recycle();
        }
    }

    /// <summary>
    /// Same death sequence as a lethal hit, but without health, bullet or blastScale, so the
    /// explosion keeps the prefab's scale.
    /// </summary>
    void DestroyAsteroid()
    {
        if (deathAnimationPrefab != null && !isDead)
        {
            isDead = true;
            collider.enabled = false;
            tk2dSpriteAnimator spawned = ObjectPool.Spawn(deathAnimationPrefab, transform.position).gameObject.GetComponent<tk2dSpriteAnimator>();
            spawned.SetFrame(0);
            spawned.PlayFrom(0);
            spawned.AnimationEventTriggered = HandleAnimationEvent;
			Constant.getSoundManager ().playSound (Constant.Sounds.ENEMYDIE);
        }
    }
}
