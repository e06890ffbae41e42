/*
 * Moves a pooled secondary shot. setAngleAndShoot turns a speed and angle into a fixed per-frame
 * step, and shoot applies that step until the shot leaves bounds and is recycled. followShot
 * re-aims sideways at a target every frame. Setting MetaInfo also swaps the sprite by name.
 */
using UnityEngine;
using System.Collections;
using DTO;
using ExtentionMethods;

public class SecondryEmo : Entity 
{

    private const float X_SPEED = 15.0f;
    private const float Y_SPEED = 10.0f;
    private GameObject TargetPlane;

    private BulletMetaInfo metaInfo;

	void Start () {
        fire();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setAngleAndShoot(float pSpeed, float pAngle)
    {
        // For example, speed 10 at 90 degrees gives a step of about (0, 10) per frame, and 0
        // degrees gives (10, 0).
        float angleToRadian = pAngle * Mathf.Deg2Rad;
        float stepX = pSpeed * Mathf.Cos(angleToRadian);
        float stepY = pSpeed * Mathf.Sin(angleToRadian);
        StartCoroutine(shoot(stepX, stepY));
    }
    public void startFollowShot(GameObject pTarget)
    {
        TargetPlane = pTarget;
        StartCoroutine(followShot());
    }
   
    /// <summary>
    /// The step is applied once per frame without deltaTime, so the shot's speed follows the frame
    /// rate.
    /// </summary>
    private IEnumerator shoot(float pX, float pY)
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            gameObject.transform.Translate(new Vector3(pX, pY, 0));
            if (isOutOfBound())
            {
                ObjectPoolExtensions.Recycle<SecondryEmo>(this);
            }
        }
    }
    private IEnumerator followShot()
    {
        while (true)
        {
            calculateProjectile();
            yield return new WaitForEndOfFrame();
            gameObject.transform.Translate(new Vector3(this.SpeedX, this.SpeedY , 0));
      
        }
    }

    public BulletMetaInfo MetaInfo
    {
        get { return metaInfo; }
        set { 
            metaInfo = value;
            setSpriteID(metaInfo.spriteName);
        }
    }

    public void setSpriteID(string spriteName)
    {
        this.GetComponent<tk2dSprite>().spriteId = this.GetComponent<tk2dSprite>().GetSpriteIdByName(spriteName);
    }

    private void calculateProjectile()
    {
        // The sideways speed is cos(angle) * 15 while the upward speed stays at 10, so a following
        // shot always climbs as it steers.
        float angle = Constant.getAngle(TargetPlane.transform.localPosition, new Vector2(getX(), getY()));
        this.SpeedX = Mathf.Cos(angle) * SecondryEmo.X_SPEED;
        this.SpeedY = SecondryEmo.Y_SPEED;
    }

    /// <summary>
    /// A shot flies straight ahead from the cannon it was put under. The factory's template and the
    /// shots that the cannon aims itself have no cannon above them and are left alone.
    /// </summary>
    public void fire()
    {
        if (transform.parent == null)
            return;
        // Stopping any earlier movement coroutine keeps a reused pooled shot from running two
        // movement loops at once.
        StopAllCoroutines();
        setAngleAndShoot(Y_SPEED, 90.0f);
    }
}
