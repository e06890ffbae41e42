/*
 * Scrolls this object's main texture vertically to give a moving background, driven by one endless
 * coroutine started in Start that applies SPEED each frame. Other objects change the scroll by
 * calling stopParallax, which either slows it to a halt after a delay or stops it once the texture
 * lines up, or by starting SpeedUpParallex, which ramps SPEED negative and then hands over to
 * SpeedDownParallex. Stopping on alignment also starts ShowBossBG, which slides the object down
 * while keeping three named children in place.
 */
using System.Collections;
using UnityEngine;

public class ParallaxHandler : MonoBehaviour
{

    public bool isStar;
    public bool isCustomSpeed;	
		
	public float SPEED = 0.05185f;

	private float yOffset;

	private bool isStopping;

	private bool isSpeedUp;

	private float speedUpTimeDeltaLimit = 15f;

	public EnvironmentControllerScript enviromentController;

	public Vector2 textureOffset;

	public bool StopBGAtOrigonalOffset;

	public bool isSeprateBossBG;

	public Vector3 positionBulletContainer;

	public Vector3 positionEnemySpawner;

	public Vector3 positionSourceContainer;

	// Use this for initialization
	void Start ()
	{
        // The two factors stack: with both flags set, 0.05185 becomes 0.025925 and then about
        // 0.00648, an eighth of the start value.
        SPEED = isStar == true ? (SPEED * .5f) : SPEED;

        SPEED = isCustomSpeed == true ? (SPEED * .25f) : SPEED;

		StartCoroutine (startMovement ());
	}

	public void stopParallax ()
	{
		isStopping = true;
		if (!StopBGAtOrigonalOffset) {
			// Until the invoke fires, the loop shrinks SPEED by 1% each frame, so the scroll eases
			// out instead of halting at once.
			Invoke ("stopMovement", Constant.BOSS_STOPTIME);

		} 
	}

	public void stopMovement ()
	{
		SPEED = 0f;
		// Ends the scroll loop and any running speed-up or speed-down coroutine.
		StopAllCoroutines ();
	}

	IEnumerator startMovement ()
	{
		while (true) {
			yield return new WaitForEndOfFrame ();

			if (isStopping == true) {
				if (StopBGAtOrigonalOffset) {
					// The offset is read back from the material each frame, so this waits until
					// the texture sits within 0.02 of a whole tile before stopping.
					if (textureOffset.y > 0.98 || textureOffset.y < 0.02) {
						stopMovement ();
						// Started after stopMovement, so StopAllCoroutines does not cancel it.
						StartCoroutine (ShowBossBG ());
					}
				} else {
					SPEED = SPEED * 0.99f;
				}
			}
			yOffset = yOffset - SPEED *Time.deltaTime; 
			// Only a negative SPEED, as set by SpeedUpParallex, pushes yOffset above 1 and takes
			// this wrap.
			if (yOffset > 1.0f)
				yOffset = yOffset - 1.0f;
			 
			gameObject.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0, yOffset)); 
			textureOffset = gameObject.renderer.material.GetTextureOffset ("_MainTex");
			yield return Constant._sync(this);

		}
		 

	}

	public IEnumerator ShowBossBG ()
	{
		if (isSeprateBossBG) {
			var container = transform.FindChild ("BulletContainer").gameObject;
			positionBulletContainer = new Vector3 (container.transform.position.x, container.transform.position.y, container.transform.position.z);

			container = transform.FindChild ("EnemySpawner").gameObject;
			positionEnemySpawner = new Vector3 (container.transform.position.x, container.transform.position.y, container.transform.position.z);

			container = transform.FindChild ("SourceContainer").gameObject;
			positionSourceContainer = new Vector3 (container.transform.position.x, container.transform.position.y, container.transform.position.z);

			// The children keep their world positions, recorded above, during the 5 second slide,
			// so they end where they started while the background moves away.
			iTween.MoveTo (gameObject, new Vector3 (transform.position.x, transform.position.y - 1500, transform.position.z), 5f);
			yield return new WaitForSeconds (5f);

			transform.FindChild ("BulletContainer").position = positionBulletContainer;
			transform.FindChild ("EnemySpawner").position = positionEnemySpawner;
			transform.FindChild ("SourceContainer").position = positionSourceContainer;

		} 
	}

	public IEnumerator SpeedUpParallex (float speedUpX)
	{
		float speedLimit = -0.375f;
		// From the default SPEED, the step is (-0.375 - 0.05185) / 20, about -0.0213, so about 20
		// steps of 0.25 s reach the limit.
		float speedDelta = (speedLimit - SPEED) / 20f;
		// Runs 16 times, but only the first pass ramps; later passes find SPEED at the limit and
		// just wait 1 s each.
		for (int i=0; i<=speedUpTimeDeltaLimit; i++) {
			while (SPEED > speedLimit) {
				SPEED = SPEED + speedDelta;
				yield return new WaitForSeconds (0.25f);
			}
			SPEED = speedLimit;
			yield return new WaitForSeconds (1f);
		}

		if (gameObject.activeSelf)
			StartCoroutine (SpeedDownParallex (speedUpX));
	}

	public IEnumerator SpeedDownParallex (float speedDownX)
	{

		float SpeedDownDelta = -0.125f;
		// Subtracting -0.125 raises SPEED; with speedDownX = 3, two steps take -0.375 to -0.25 and
		// then -0.125.
		for (int i=0; i<speedDownX-1; i++) {
			SPEED -= SpeedDownDelta;
			yield return new WaitForSeconds (1f);
		}
		SPEED = -0.125f;
	}
}
