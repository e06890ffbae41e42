/*
 * Fires one of two bomb shapes from the pool. startLineShot shows the line sprite, stretches and
 * rotates it by pAngle, then moves it 22 units per frame along its local up axis until it is out
 * of bounds. startRadiusShot shows the circle sprite and grows it by 1 unit per frame. Both shapes
 * recycle themselves into the pool when they finish.
 */
using UnityEngine;
using System.Collections;

public class PlayerBomb : Entity
{
    private const int ID_CIRCLE = 2;
    private const int ID_LINE = 5;
    private const float X_SPEED = 15.0f;
    private const float Y_SPEED = 10.0f;
    private const float SCALE_STEP = 1.0f;
    private float MAX_SCALE = 30.0f;

    private float LINEBOMB_SPEED = 22.0f;
    private GameObject TargetPlane;
    private Vector3 RadiusScale;
    private tk2dSprite mBombSprite;
    private float BombDamage;
    private float BombRadius;
    void Start()
    {
    }
    void Update()
    {
    }
    public void startLineShot(float pAngle)
    {
        gameObject.GetComponent<tk2dSprite>().spriteId = ID_LINE;
        // The line is 798 units long in x; the Y_SPEED constant of 10 is used here as its
        // thickness.
        gameObject.transform.localScale = new Vector3(798,Y_SPEED , 1);
        setRotation(pAngle);
        StartCoroutine(ShootLineBomb());
    }
    public void startRadiusShot()
    {
        gameObject.GetComponent<tk2dSprite>().spriteId = ID_CIRCLE;
        gameObject.transform.localScale = new Vector3(1,1,1);
        StartCoroutine(ShootRadiusBomb());
    }
    public IEnumerator ShootRadiusBomb()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();

            RadiusScale = gameObject.transform.localScale;
            gameObject.transform.localScale = new Vector3(RadiusScale.x + SCALE_STEP, RadiusScale.y + SCALE_STEP, 1);

            // The check uses the scale read before growing. Starting from 1, it first passes on
            // the 31st frame, when the read scale is 31.
            if ( RadiusScale.x > MAX_SCALE)
            {
                ObjectPoolExtensions.Recycle<PlayerBomb>(this);
            }
        }
    }
    private IEnumerator ShootLineBomb()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            gameObject.transform.Translate(new Vector3(0, LINEBOMB_SPEED, 0));
            if (isOutOfBound())
            {
                ObjectPoolExtensions.Recycle<PlayerBomb>(this);
            }
        }
    }
}
