/*
 * Turns single-finger drags into relative player movement, optionally slides a background layer
 * with the touch x position, and shows the result screen at the end of a mission. Each touch start
 * stores a baseline; each move sends the difference from the last position to the player and
 * resets the baseline. showLevelFailCompleteScreen decides win or loss from the player's health,
 * pauses the game and passes rewards to the UI once, guarded by isLevelCompleteFailShown, except
 * that a tutorial loss refills health and resumes play. Static bulletParent holds the background's
 * BulletContainer while a mission runs.
 */
using UnityEngine;
using AssemblyCSharp;

public class PlayerControlScript : TouchHandler
{

	private const int 		MOVEMENT_TYPE = 1;

	private const float 	MOVE_SPEED = 100f;

	private const float 	TOUCH_MOVEUP = 75f;

	private float 			touchX;
	 
	private float 			touchY;
	 
	private float 			offsetX;
	 
	private float 			offsetY;

	private GameObject 		touchedGameObject;
	[SerializeField]
	private PlayerEntity		Player;
    public GameObject LevelCompleteFail;
    public GameObject LevelCompleteFailSurvival;
	public bool isWon;
    public bool isLevelCompleteFailShown;

	public bool shouldMoveBG;

	public GameObject background;

	public Transform levelCompleteFailSpawnLocationOverride;

	public float bgMovementOffset = 10f;

	void Start ()
	{
		NoHit = true;
        // Shared counters in Constant are zeroed here, so each mission starts its tallies from
        // nothing.
        Constant.GroundEnemyCount = 0f;
        Constant.EnemyDeathCount = 0f;
        Constant.enemySurvivalScore = 0f;
        Constant.bossSurvivalScore = 0f;
        Constant.BossHealth = 0f;
    
        Input.multiTouchEnabled = false;
        GameObject wormhole = GameObject.Find("WormHole");

        if (wormhole != null)
        {
            // Grows the WormHole object to unit scale over 240 seconds, if the scene has one.
            iTween.ScaleTo(wormhole, new Vector3(1f, 1f, 1f), 240f);
        }
        if (shouldMoveBG)
        {
            // Static, so other objects can reach the container without a reference;
            // showLevelFailCompleteScreen clears it.
            bulletParent = background.transform.FindChild("BulletContainer");
        }
    }
    public static Transform bulletParent;
	public UIManager _UIManager;

	void Update ()
	{
		// Set every frame before the pause check, so Constant.GAME_TIMESCALE takes effect even
		// while paused.
		Time.timeScale = Constant.GAME_TIMESCALE;
		if (Constant.isPaused ())
			return;
        Player.transform.Translate(moveOff, 0, 0);
        // The sign flips each frame, so the player shifts 0.001 right, then left, with no net
        // drift.
        moveOff *= -1;
	}
    float moveOff = 0.001f;
	protected override void OnTouchStart (Vector3 tapPosition, ScreenTouchType touchType)
	{
		if (Constant.isPaused ())
			return;
		// The touch position becomes the baseline that movePlayer measures its first delta from.
		touchedGameObject = GetTouchedGameObj (tapPosition);
		touchX = tapPosition.x;
		touchY = tapPosition.y;
		if (touchedGameObject != null && touchedGameObject.tag.Equals (Constant.TAG_PLAYER))
			Player.setMovement (0, TOUCH_MOVEUP);

		playerIsControlling = true;

	}

	protected override void OnTouchMoved (Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType)
	{
		if (Constant.isPaused ())
			return;

		touchedGameObject = null;

		movePlayer (tapPosition);

		if (shouldMoveBG) {
			moveBackground (tapPosition);
		}
	}

	protected override void OnTouchEnd (Vector3 tapPosition, float duration, ScreenTouchType touchType)
	{
		if (Constant.isPaused ())
			return;


		touchedGameObject = null;

		playerIsControlling = false;
	}

	public bool NoHit = true;

	void moveBackground (Vector3 posVect)
	{

		// Maps the touch x to the range -1 to 1; the middle half of the screen becomes 0 and the
		// outer parts are pulled toward zero by 0.5, giving -0.5 to 0.5. At 90% of the width: (0.9
		// - 0.5) * 2 = 0.8, then 0.3.
		float xPos = (posVect.x / Screen.width - 0.5f) * 2f;
		if (xPos > 0.5f) {
			xPos -= 0.5f;

		} else if (xPos < -0.5f) {
			xPos += 0.5f;
		} else {
			xPos = 0;
		}
		print (xPos);



		Vector3 newpos = background.transform.localPosition;

		// With Screen.width 480 and the default bgMovementOffset, an xPos of 0.3 gives a target x
		// of 0.3 * 10 * 480 = 1440.
		newpos.x = xPos * bgMovementOffset * Screen.width;

		// Lerping by deltaTime * 3 each move event eases toward the target rather than jumping to
		// it.
		background.transform.localPosition = Vector3.Lerp (background.transform.localPosition, newpos, Time.deltaTime * 3f);
	}

	bool playerIsControlling;

	void movePlayer (Vector3 posVect)
	{
 
		float pointX = 0, pointY = 0;

			pointX = posVect.x;
			pointY = posVect.y;
	 
		offsetX = pointX - touchX;
		offsetY = pointY - touchY;
		 
		// The player gets only the movement since the previous touch event, so the drag works from
		// any start point.
		Player.setMovement (offsetX, offsetY);
		touchX = pointX;
		touchY = pointY;
	}

	public void showLevelFailCompleteScreen ()
	{
		bulletParent = null;
		// The mission is won unless the player's helicopter has gone down.
		isWon = Player.GetComponent<PlayerCollisionScript>().getCurrentHealth() > 0;
        if (Constant.isSurvival)
        {
            if (!isLevelCompleteFailShown)
            {
                Debug.Log("IN-IN-IN-IN-IN-IN-IN");
                isLevelCompleteFailShown = true;
                Constant.pauseGame();
                // Arguments are the mission score, three zeros, then the XP, gold and cash rewards
                // and the win or lose context, all chosen by isWon.
                _UIManager.GotoFailComplete(RewardSystem.GetInstance().GetMissionScore(isWon),
                                            0,
                                            0,
                                            0,
                                            RewardSystem.GetInstance().GetXPReward(isWon),
                                            RewardSystem.GetInstance().GetGoldReward(isWon),
                                            RewardSystem.GetInstance().GetCashReward(isWon),
                                            isWon ? FailCompleteUIManager.WinFailContext.WIN_CONTEXT : FailCompleteUIManager.WinFailContext.LOSE_CONTEXT);
            }

        }
            else if (!isLevelCompleteFailShown) {
            isLevelCompleteFailShown = true;
			Constant.pauseGame ();
			// During the tutorial a loss refills health instead of showing the result screen, and
			// only the first such loss, since the flag is cleared; a win shows it. The refilled
			// helicopter flies and fires on.
			if (Constant.IS_CURRENTLY_PLAYING_TUTORIAL && !isWon) {
				Relife();
				Constant.IS_CURRENTLY_PLAYING_TUTORIAL = false;
				isLevelCompleteFailShown = false;
				Player.mCannon.triggerOn();
				Constant.resumeGame ();
				return;
			}
            _UIManager.GotoFailComplete(RewardSystem.GetInstance().GetMissionScore(isWon),
                                        0,
                                        0,
                                        0,
                                        RewardSystem.GetInstance().GetXPReward(isWon),
                                        RewardSystem.GetInstance().GetGoldReward(isWon),
                                        RewardSystem.GetInstance().GetCashReward(isWon),
                                        isWon ? FailCompleteUIManager.WinFailContext.WIN_CONTEXT : FailCompleteUIManager.WinFailContext.LOSE_CONTEXT);
        }
    }

	public void Relife ()
	{
		Player.gameObject.GetComponent<PlayerCollisionScript>().resetHealth();
	}

	public void disableCollider ()
	{
		// Turns off the player's collider so it no longer registers hits.
		Player.collider.enabled = false;
	}

}
