/*
 * One button on the level select screen. init compares this button's own level with the player's
 * current level to show exactly one of three state objects: current, played or locked. A tap takes
 * one of three paths. On the first tap before the full tutorial, it sets the tutorial flag and
 * loads the level without touching fuel. If the workshop tutorial is done and fuel is short, it
 * shows the energy warning. Otherwise it spends fuel, logs analytics, slides the Flare object and
 * loads IntermediateScene one second later.
 */
using UnityEngine;
using System.Diagnostics;

public class LevelButtonController : MonoBehaviour
{

    public int level = 1;
    public string message = "Kill 2 Dragons.";
    public int reward = 10;
    public bool isSniperLevel = true;
    public int xp;
    public GameObject playedState;
    public GameObject currentState;
    public GameObject lockedState;

    private LevelButtonsInitializer initHandler;
    private UIManager _UIManager;

    public void init(int levelCurrent, LevelButtonsInitializer initalizer)
    {
        initHandler = initalizer;
        _UIManager = FindObjectOfType<UIManager>();

        UnityEngine.Debug.Log("Level:" + levelCurrent);
        // With level 5 current: a button for level 5 shows current, level 3 shows played, and
        // level 7 shows locked.
        if (level == levelCurrent)
        {
            currentState.SetActive(true);
            playedState.SetActive(false);
            lockedState.SetActive(false);
        }
        else if (level < levelCurrent)
        {
            currentState.SetActive(false);
            playedState.SetActive(true);
            lockedState.SetActive(false);
        }
        else
        {
            currentState.SetActive(false);
            playedState.SetActive(false);
            lockedState.SetActive(true);
        }
    }
    public void OnLevelSelected()
    {
        TapdaqAdManagerU4.HideMainmenuCP();
        if (!PlayerPreferenceManager.GetHasBeenThroughCompleteTutorial())
        {
            PlayerPreferenceManager.SetHasBeenThroughCompleteTutorial(true);
            Constant.CURRENT_LVL = level;
            // Invoke finds the method by name, so this string must match LoadEpisode exactly; the
            // one second delay lets the flare tween play first.
            Invoke("LoadEpisode", 1.0f);
        }
        else if (PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial() && !FuelManager.HasEnoughFuelToPlay())
        {
            FindObjectOfType<UIManager>().ShowEnergyWarning();
        }

        else
        {
            Constant.CURRENT_LVL = level;

            FindObjectOfType<WorkshopUIManager>().ShowPlayButton(true);

            GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "Mission" + level.ToString());

            // Fuel is spent at selection, before the scene loads, and only on this path.
            FuelManager.UseFuel();

            GameObject Flare = GameObject.Find("Flare");

            if (Flare != null)
            {
                LeanTween.moveLocalX(Flare.gameObject, -65f, 0.2f).setDelay(0.3f);
            }
            Invoke("LoadEpisode", 1.0f);
        }

    }


    public void LoadEpisode()
    {
        Application.LoadLevel("IntermediateScene");
    }
}
