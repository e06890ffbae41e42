/*
 * Pauses the game from a button, the Escape key or a content callback, all of which go through
 * onPauseClicked.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
    
	private bool isPaused = false;
	[SerializeField]
	private GameObject PausePanel;
    public UIManager _UIManager;
	// Use this for initialization
	void Start () {
        
	}

	public void onPauseClicked()
	{
        // Pausing is refused until the full tutorial has been completed.
        if (!PlayerPreferenceManager.GetHasBeenThroughCompleteTutorial())
        {
            return;
        }
        if (!Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE) {
            Constant.pauseGame();
            Time.timeScale = Constant.GAME_TIMESCALE;
            // Clearing LevelStarted also blocks the Escape check in Update until something sets it
            // again.
            GameObject.FindGameObjectWithTag("CameraHolder").GetComponent<NewCameraController>().LevelStarted = false;
            _UIManager.GotoPause();
        }
        
	}

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape) && !Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE && PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial() && FindObjectOfType<NewCameraController>().LevelStarted && !Constant.isPaused()) {
            onPauseClicked();
        }
	}



	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// The request id is not read; any call pauses.
	/// </summary>
	public void onWillDisplayContent(int reqId)
	{
		onPauseClicked ();
	}
}
