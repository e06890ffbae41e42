/*
 * Drives a repeating secondary-weapon volley. triggerOn arms the cannon and schedules Fire for one
 * second later, and Fire then reschedules itself every 0.1 seconds for as long as isTriggerOn
 * stays true. The shot template comes from the object tagged as the bullet factory, and its
 * pattern decides how each volley is spawned from the object pool and aimed. triggerOff only
 * clears the flag, so an already scheduled Fire still runs once and then stops rescheduling.
 */
using UnityEngine;
using DTO;
using ExtentionMethods;

public class CannonSecondryEmo : MonoBehaviour
{
    public SecondryEmo Emo;
    private BulletFactory mFactory;
    public GameObject leftCannon;
    public GameObject RightCannon;
    public bool isTriggerOn = false;
    public Constant.Bullet_Pattern mBulletPattern = Constant.Bullet_Pattern.FOLLOW;
    // Use this for initialization
    void Start()
    {
        // Start looks the factory up, and the overload of triggerOn that takes arguments looks it
        // up again, so the reference is set even when triggerOn runs before Start.
        mFactory = GameObject.FindGameObjectWithTag(Constant.TAGS.BULLET_FACTORY).GetComponent<BulletFactory>();
    }

    public void triggerOn(Constant.Bullet_Pattern pBulletPattern, int pPlayerBulletId)
    {
        mFactory = GameObject.FindGameObjectWithTag(Constant.TAGS.BULLET_FACTORY).GetComponent<BulletFactory>();
        // The player bullet id picks the shot template, and the pattern used by Fire is read from
        // that template's MetaInfo.
        Emo = mFactory.getSecondryEmo(pPlayerBulletId);
        mBulletPattern = Emo.MetaInfo.pattern;
        isTriggerOn = true;
        Invoke("Fire", 1.0f);
    }

    /// <summary>
    /// This overload reuses the Emo and pattern set earlier, so Emo must already hold a template
    /// before the first Fire.
    /// </summary>
    public void triggerOn()
    {
        isTriggerOn = true;
        Invoke("Fire", 1.0f);
    }

    public void triggerOff()
    {
        isTriggerOn = false;
    }

    private void Fire()
    {
        // STRAIGHT, CIRCULAR and FOLLOW volleys are aimed by their own methods; any other pattern
        // spawns two shots at the parent's local position, one parented under each cannon.
        if (mBulletPattern == Constant.Bullet_Pattern.STRAIGHT)
            straightDoubleFire();
        else if (mBulletPattern == Constant.Bullet_Pattern.CIRCULAR)
            circularFire();
        else if (mBulletPattern == Constant.Bullet_Pattern.FOLLOW)
            followFire();
        else
        {
            SecondryEmo shot = ObjectPool.Spawn<SecondryEmo>(Emo, (gameObject.transform.parent.localPosition));
            shot.transform.parent = leftCannon.transform;
            shot.fire();
            shot = ObjectPool.Spawn<SecondryEmo>(Emo, (gameObject.transform.parent.localPosition));
            shot.transform.parent = RightCannon.transform;
            shot.fire();
        }
        // Fire queues its next call only after the volley is spawned, so each chain has at most
        // one pending call. Calling triggerOn again while a chain is running starts a second
        // chain.
        if (isTriggerOn)
        {

            Invoke("Fire", 0.1f);
        }
    }

    private void straightFire()
    {
        SecondryEmo shot = ObjectPool.Spawn<SecondryEmo>(Emo, (gameObject.transform.parent.localPosition));
        shot.setAngleAndShoot(10, 90.0f);
    }
    private void circularFire()
    {
        float TOTAL_BULLET_COUNT = 20.0f;
        // 360 / 20 gives 18 degrees, so shot i leaves at i * 18 degrees (0, 18, ... 342). This
        // forms a full ring of 20 shots, each with speed 20.
        float DTHETA = 360.0f / TOTAL_BULLET_COUNT;
        for (int i = 0; i < TOTAL_BULLET_COUNT; ++i)
        {
            SecondryEmo shot = ObjectPool.Spawn<SecondryEmo>(Emo, (gameObject.transform.parent.localPosition));
            shot.setAngleAndShoot(20, i * DTHETA);
        }
    }
    private void followFire()
    {
        // Takes whichever object tagged "enemy" the lookup returns first, and the shot steers
        // toward it on every frame.
        GameObject target = GameObject.FindGameObjectWithTag("enemy").gameObject;
        SecondryEmo shot = ObjectPool.Spawn<SecondryEmo>(Emo, (gameObject.transform.parent.localPosition));
        shot.startFollowShot(target);
    }

    private void straightDoubleFire()
    {
        Vector3 pos = gameObject.transform.parent.localPosition;
        // Two shots go straight up (90 degrees) at speed 10, one 10 units left of the parent's
        // local position and one 5 units right of it.
        SecondryEmo shot = ObjectPool.Spawn<SecondryEmo>(Emo, new Vector3(pos.x - 10, pos.y, pos.z));
        shot.setAngleAndShoot(10, 90);

        shot = ObjectPool.Spawn<SecondryEmo>(Emo, new Vector3(pos.x + 5, pos.y, pos.z));
        shot.setAngleAndShoot(10, 90);
    }
}
