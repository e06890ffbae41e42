/*
 * Runs the first-play tutorial: Start checks a stored preference and, when the tutorial has not
 * been played, hides the runway and plays an intro fade before the first step. PerformTutorialStep
 * shows each step at most once, tracked in status by the step's integer value: it pauses the game,
 * points an arrow at a target and slides in a text panel placed at a child of positionSource named
 * after the step. The OK button or the bomb and coin buttons call executeStepCompletion, which
 * resumes the game and may chain the next step, from PICKUP_GET to USE_COINBOMB to USE_BOMB.
 * Finishing BOSS_COMING records that the tutorial was played, and runwayAnim ends by asking
 * PlayerControlScript for the result screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialHandler : MonoBehaviour
{
	public GameObject TutorialTextPanel;

	public GameObject TutorialArrow;

	public TextMesh TutorialText;

	public int tutorialSteps;


	/// <summary>
	/// Indexed by the step's integer value, so the entries must follow the order of
	/// GameData.TutorialStep; empty entries show no text.
	/// </summary>
	string[] tutorialTextList = new string[] {
		string.Empty,
		"\tTouch on screen to control " +System.Environment.NewLine +" plane. Move right or left "+System.Environment.NewLine+"to avoid bullets",
		"\tYou are engaged by UFOs. "+System.Environment.NewLine+" Aim Hit and Destroy them. ",
		"\tGet the power ups rewards ",
		"\tUse Coins Converter to "+System.Environment.NewLine+" avoid bullets. ",
		"\tUse Bombs to clear the mess ",
		" Danger Ahead Captian! "+System.Environment.NewLine+" Alien spaceship has tracked you. "+System.Environment.NewLine+" Destroy the spaceship.",
		string.Empty,
		"Tap on plane." + System.Environment.NewLine + "Drag it left right to Control"
	};

	private GameData.TutorialStep currentStep;

	private GameObject currentTargetObj;

	public GameObject positionSource;


	public GameObject coinsButton;

	public GameObject bombButton;

	public GameObject tutorialUI;

	/// <summary>
	/// Indexed by (int)step, so every step value used must be below 10.
	/// </summary>
	public bool[] status = new bool[10];

	public tk2dSprite StartShadow;

	public GameObject telePortAnim;

	public GameObject runway;

	public GameObject playerObject;

	public GameObject playerMoveIndicatins;

	private bool isStepActive;

	// Use this for initialization
	void Start ()
	{
		Constant.IS_TUTORIAL_ACTIVE = !PreferenceManager.getHasTutorialPlayed ();
		if (Constant.IS_TUTORIAL_ACTIVE) {
			runway.SetActive (false);
			StartCoroutine (showStartEffects ());

		} else {
			runway.SetActive (true);
			GetComponent<FadeInAllSprites> ().resetToOrignal ();

		}


	}

	IEnumerator showStartEffects ()
	{
		StartShadow.gameObject.SetActive (true);


		Color clr = StartShadow.color;
		clr.a = 1;
		while (clr.a > 0) {
			// At 0.75 alpha per second, the shadow fades from fully opaque in about 1.33 seconds.
			clr.a -= Time.deltaTime * .75f;
			StartShadow.color = clr;
			yield return null;
		}
		telePortAnim.SetActive (true);
		yield return new WaitForSeconds (1);

		GetComponent<FadeInAllSprites> ().enabled = true;

		yield return new WaitForSeconds (2);

		GetComponent<FadeOutAllSprites> ().enabled = true;



		// No target is passed, so the first step shows no pulsing arrow; it waits 3 seconds before
		// showing.
		StartCoroutine (PerformTutorialStep (GameData.TutorialStep.PLAYER_MOVE, null, 3));
	}

	public GameObject OkButton;

	public IEnumerator PerformTutorialStep (GameData.TutorialStep tutorialStep, GameObject targetGameObject, float executionDelay)
	{

		if (status [(int)tutorialStep] == false) {
			// Marked done at once, so a second call while this one waits out its delay does
			// nothing.
			status [(int)tutorialStep] = true;

			currentStep = tutorialStep;


			if (targetGameObject != null) {
				currentTargetObj = targetGameObject;
				// Parenting to the target makes the localPosition offsets below relative to that
				// target.
				TutorialArrow.transform.parent = targetGameObject.transform;

			}
			OkButton.SetActive(true);
			switch (tutorialStep) {
			case GameData.TutorialStep.BASE_LINE:

				break;
			case GameData.TutorialStep.ENEMY_ATTACK:
				yield return new WaitForSeconds (1);
				TutorialArrow.transform.localPosition = new Vector3 (-100f, 0, 0);

				break;
			case GameData.TutorialStep.PICKUP_GET:
				TutorialArrow.transform.localPosition = new Vector3 (-100f, 0, 0);
				break;
			case GameData.TutorialStep.PLAYER_DAMAGED:
				

				break;
			case GameData.TutorialStep.USE_BOMB:
				TutorialArrow.transform.localPosition = new Vector3 (100f, 0, 0);
					// Bomb steps hide OK because onOkbuttonPressed ignores them; only their own
					// buttons finish them.
					OkButton.SetActive(false);
				break;
			case GameData.TutorialStep.USE_COINBOMB:
				TutorialArrow.transform.localPosition = new Vector3 (100f, 0, 0);
				// Flips the arrow to point the other way for the coin button; this runs at most
				// once, since status blocks repeats.
				TutorialArrow.transform.Rotate (0, 0, 180f);
					OkButton.SetActive(false);
				break;

			case GameData.TutorialStep.PLAYER_MOVE:
				break;


			}

			yield return new WaitForSeconds (executionDelay);


			status [(int)tutorialStep] = true;

			if (currentStep != GameData.TutorialStep.BOSS_COMING) {
				TutorialArrow.SetActive (true);
			}


			if (targetGameObject != null) {
				TutorialArrow.transform.localScale = new Vector3 (1, 1, 1);
				// Estimated time makes LeanTween use real time, so the pulse keeps running while
				// the game is paused below.
				LeanTween.scale (TutorialArrow, new Vector3 (0.8f, 0.6f, 1), 0.5f).setLoopPingPong ().setLoopCount (5).useEstimatedTime = true;
			}

			if (currentStep == GameData.TutorialStep.PLAYER_MOVE) {
				playerMoveIndicatins.SetActive (true);
				LeanTween.scale (playerMoveIndicatins, new Vector3 (0.8f, 0.8f, 1), 0.5f).setLoopPingPong ().setLoopCount (8).setUseEstimatedTime (true).setOnComplete (hideMoveIndications);
			}



			Constant.pauseGame ();
			isStepActive = true;
			TutorialTextPanel.SetActive (true);
			// positionSource must have a child named exactly like the step, or FindChild gives
			// nothing to read a position from.
			Vector3 pos = positionSource.transform.FindChild (tutorialStep.ToString ()).localPosition;
			// The panel starts 200 units left of its spot and slides in over 0.3 seconds.
			TutorialTextPanel.transform.localPosition = new Vector3 (pos.x - 200, pos.y, pos.z);
			TutorialTextPanel.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
			LeanTween.moveLocal (TutorialTextPanel, pos, .3f).setUseEstimatedTime (true);

			TutorialText.text = tutorialTextList [(int)currentStep];

		}

	}

	void hideMoveIndications ()
	{
		playerMoveIndicatins.SetActive (false);
	}

	void resumeGame ()
	{
		Constant.resumeGame ();
	}

	void onOkbuttonPressed(){
		if (currentStep == GameData.TutorialStep.USE_COINBOMB || currentStep == GameData.TutorialStep.USE_BOMB) {
						return;
				}
		executeStepCompletion ();
	}
	void executeStepCompletion ()
	{
		// Undoes the pause that PerformTutorialStep set when the step was shown.
		Constant.resumeGame ();
		TutorialTextPanel.SetActive (false);
		TutorialArrow.SetActive (false);


		switch (currentStep) {

		case GameData.TutorialStep.BASE_LINE:

			break;
		case GameData.TutorialStep.ENEMY_ATTACK:
			currentStep = GameData.TutorialStep.NONE;
			TutorialArrow.transform.parent = tutorialUI.transform;

			break;
		case GameData.TutorialStep.PICKUP_GET:
			// Chains the coin step with a 10 second delay; USE_COINBOMB in turn chains USE_BOMB
			// with 7.
			StartCoroutine (PerformTutorialStep (GameData.TutorialStep.USE_COINBOMB, coinsButton, 10));
			TutorialArrow.transform.parent = tutorialUI.transform;
			break;
		case GameData.TutorialStep.PLAYER_DAMAGED:

			break;
		case GameData.TutorialStep.USE_BOMB:
			currentStep = GameData.TutorialStep.NONE;
			TutorialArrow.transform.parent = tutorialUI.transform;
			break;
		case GameData.TutorialStep.USE_COINBOMB:
			StartCoroutine (PerformTutorialStep (GameData.TutorialStep.USE_BOMB, bombButton, 7));
			TutorialArrow.transform.parent = tutorialUI.transform;
			break;

		case GameData.TutorialStep.BOSS_COMING:
			Constant.IS_TUTORIAL_ACTIVE = false;
			// Stored so Start skips the tutorial on later runs.
			PreferenceManager.setTutorialPlayed ();

			break;



		}


		// Cleared after any chained step has started; that step sets it again only once its delay
		// ends and its panel shows.
		isStepActive = false;
		currentTargetObj = null;


	}
	public void BombButtonPressed ()
	{
		if (currentStep == GameData.TutorialStep.USE_BOMB) {
			executeStepCompletion ();
		}

	}

	public void coinBombButtonPressed ()
	{
		if (currentStep == GameData.TutorialStep.USE_COINBOMB) {
			executeStepCompletion ();
		}


	}

	public GameData.TutorialStep getCurrentTutorialStep ()
	{
		// Callers see NONE unless a step's panel is on screen.
		if (isStepActive) {
			return currentStep;
		}
		return GameData.TutorialStep.NONE;
	}

	public void showPlaneLAndAnimtion ()
	{
		StartCoroutine (runwayAnim ());
	}

	public IEnumerator runwayAnim ()
	{
		yield return new WaitForSeconds (5);
		// The Animator is stopped first so it does not override the runway's position and scale
		// tweens.
		runway.GetComponent<Animator> ().enabled = false;
		LeanTween.moveLocal (GameObject.FindGameObjectWithTag ("Player"), new Vector3 (240f, 440f),1);
		LeanTween.scale (runway, new Vector3 (2, 2, 1), 2);
		// The runway jumps 1000 units up before it is shown, then moves to local y -3000 over 3
		// seconds.
		runway.transform.position = new Vector2(runway.transform.position.x, runway.transform.position.y + 1000);

		runway.SetActive (true);
		LeanTween.moveLocalY (runway, -3000 , 3f);
			yield return new WaitForSeconds (3);
		// Runs once the 3 second wait matches the runway tween, ending the mission through the
		// control script.
		root.showLevelFailCompleteScreen ();
	}

	public PlayerControlScript root;



}
