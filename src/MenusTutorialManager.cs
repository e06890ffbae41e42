/*
 * Runs the first-run menu tutorial by highlighting one button at a time. Each step turns on an
 * enforcer object, pulses its target with a LeanTween ping-pong scale and sets a panel message.
 * Start loads three completion flags from PlayerPreferenceManager, and if the whole tutorial is
 * not done, GoThroughTutorial picks the first unfinished stage. The workshop steps form a chain
 * (rocket, starter pack, gold, buy, upgrade, level one), and each step cancels the previous pulse
 * and hides the previous enforcer. Apart from the steps that call the next one themselves, they
 * must be triggered in that order for the cancels to match.
 */
using UnityEngine;
using System.Collections;


public class MenusTutorialManager : MonoBehaviour 
{
    public GameObject PlayButton,PlayButtonEnforcer;
    public TextMesh PlayButtonPanelStatement;
    public GameObject PlayButtonIndicator;
    
    public GameObject WorkshopButton, WorkshopButtonEnforcer;
    public TextMesh WorkshopButtonPanelStatement;
    public GameObject WorkshopButtonIndicator;

    public GameObject RocketButton, RocketButtonEnforcer;
    public TextMesh RocketButtonPanelStatement;
    public GameObject RocketButtonIndicator;

    public GameObject StarterPackButton, StarterPackButtonEnforcer;
    public TextMesh StarterPackButtonPanelStatement;
    public GameObject StarterPackButtonIndicator;
    
    public GameObject GoldIncrementEnforcer;
    public TextMesh GoldText,GoldIncrementPanelStatement;
    public GameObject GoldIncrementIndicator;

    public GameObject StarterRocketPackBuyEnforcer;
    public GameObject BuyButton;
    public TextMesh BuyButtonPanelStatement;
    public GameObject BuyButtonIndicator;

    public GameObject StarterRocketPackUpgradeEnforcer;
    public GameObject UpgradeButton;
    public TextMesh UpgradeButtontPanelStatement;
    public GameObject UpgradeButtonIndicator;

    public GameObject BackButtonEnforcer,BackButton;
    public TextMesh BackButtonPanelStatement;
    public GameObject BackButtonIndicator;

    public GameObject LevelOneSelectionEnforcer;
    public GameObject LevelOneIcon;
    public tk2dUIScrollableArea LevelScroll;
    public TextMesh LevelSelectiontPanelStatement;
    public GameObject LevelSelectionIndicator;
    
    /// <summary>
    /// Pulses grow to 1.1 times the button's current scale and back, with 0.5 as the tween time;
    /// GoldAnimationSpeed is both the time for the gold count-up and the pause before the buy step.
    /// </summary>
    float AnimationScale = 1.1f;
    float AnimationSpeed = 0.5f;
    float GoldAnimationSpeed = 2f;
    bool hasBeenThroughTutorial;
    bool hasBeenThroughGamePlayTutorial;
    bool hasBeenThroughWorkshopTutorial;

    public bool HasBeenThroughTutorial
    {
        get { return hasBeenThroughTutorial; }
        set { hasBeenThroughTutorial = value; }
    }

    public bool HasBeenThroughGamePlayTutorial
    {
        get { return hasBeenThroughGamePlayTutorial; }
        set { hasBeenThroughGamePlayTutorial = value; }
    }

    public bool HasBeenThroughWorkshopTutorial
    {
        get { return hasBeenThroughWorkshopTutorial; }
        set { hasBeenThroughWorkshopTutorial = value; }
    }

	// Use this for initialization
	void Start () 
    {
        HasBeenThroughTutorial = PlayerPreferenceManager.GetHasBeenThroughCompleteTutorial();
        HasBeenThroughGamePlayTutorial = PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial();
        HasBeenThroughWorkshopTutorial = PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial();
        if (!HasBeenThroughTutorial)
        {
            GoThroughTutorial();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GoThroughTutorial()
    {

        // Stages are checked in order, so a player who has done the gameplay tutorial but not the
        // workshop one is sent straight to the workshop with the rocket button highlighted.
        if (!HasBeenThroughGamePlayTutorial)
        {
            PlayerPreferenceManager.SetupHeliForTutorial();
            EnforcePlay();
        }
        
        else if (!HasBeenThroughWorkshopTutorial)
        {
            PlayerPreferenceManager.UnsetTutorialHeli();
            FindObjectOfType<UIManager>().GotoWorkshop();
            EnforceRocket();
        }
        
        else if (!HasBeenThroughTutorial)
        {
            // Last stage: both sub-tutorials are done but the overall flag is not, so Play is
            // highlighted again and EnforcePlay shows the next-mission message.
            FindObjectOfType<MenusTutorialManager>().EnforcePlay();
        }
    }
   
    public void EnforcePlay()
    {
        PlayButtonEnforcer.SetActive(true);
        LeanTween.scale(PlayButton, PlayButton.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
        // Reads the flag from PlayerPreferenceManager again rather than from the cached property,
        // so a value saved after Start is seen here.
        if (PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            // When returning from the gameplay tutorial, the Back highlight is removed so only
            // Play is pulsing.
            BackButtonEnforcer.SetActive(false);
            LeanTween.cancel(BackButton);
            PlayButtonPanelStatement.text = "Press Play to move\non to next mission";
        }
        else
        {
            PlayButtonPanelStatement.text = "Lets go for\n a test drive!";
            // Only the first-time path logs the tutorial start event.
            GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow, "TutorialStart", "Splash");
        }
    }

    public void EnforceWorkShop()
    {
        WorkshopButtonEnforcer.SetActive(true);
        LeanTween.scale(WorkshopButton, WorkshopButton.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
        WorkshopButtonPanelStatement.text = "Upgrade your weapons\nat Workshop!";
    }

    public void EnforceRocket()
    {
        // Stops the workshop pulse but leaves WorkshopButtonEnforcer in whatever state it was in.
        LeanTween.cancel(WorkshopButton);
        RocketButtonEnforcer.SetActive(true);
        LeanTween.scale(RocketButton, RocketButton.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
        RocketButtonPanelStatement.text = "Purchase rockets\nto kill your\nenemies faster";
    }

    public void EnforceStarterPack()
    {

        RocketButtonEnforcer.SetActive(false);
        LeanTween.cancel(RocketButton);
        StarterPackButtonEnforcer.SetActive(true);
        LeanTween.scale(StarterPackButton, StarterPackButton.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
        StarterPackButtonPanelStatement.text = "Select desired\nrocket pack";
    }

    public void EnforceGoldIncrement()
    {
        int LocalSmallStarterPackPrice = 25;
        LeanTween.cancel(StarterPackButton);
        StarterPackButtonEnforcer.SetActive(false);
        // If the starter rocket is already owned, the gold and buy steps are skipped and the
        // upgrade step follows at once.
        if (PlayerPreferenceManager.IsRocketBought(WorkshopUIManager.RocketType.STARTER))
        {
            EnforceUpgradeStarterPack();
        }
        else
        {
            GoldIncrementEnforcer.SetActive(true);
            // The gold text is parsed as an integer, so text that is not a number throws a
            // FormatException. The animation gets the parsed value and that value plus the starter
            // pack price of 25, for example 100 and 125.
            Methods.AnimateText(this, GoldText, System.Convert.ToInt32(GoldText.text), System.Convert.ToInt32(GoldText.text) + LocalSmallStarterPackPrice, GoldAnimationSpeed);
            LeanTween.scale(GoldText.gameObject, GoldText.gameObject.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
            GoldIncrementPanelStatement.text = "Funds are being\nadded for\nrocket procurement";
            // Starts the delayed buy step at once; the buy highlight appears only after
            // GoldAnimationSpeed seconds.
            EnforceBuyStarterPack();
        }
    }

    public void EnforceBuyStarterPack()
    {
        StartCoroutine(PauseThenEnforceBuy());
        
    }

    IEnumerator PauseThenEnforceBuy()
    {
        // Waits the gold animation time before stopping the gold pulse and moving the highlight to
        // Buy.
        yield return new WaitForSeconds(GoldAnimationSpeed);
        LeanTween.cancel(GoldText.gameObject);
        GoldIncrementEnforcer.SetActive(false);
        StarterRocketPackBuyEnforcer.SetActive(true);
        LeanTween.scale(BuyButton, BuyButton.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
        BuyButtonPanelStatement.text = "Tap buy button\nto purchase";
    }


    public void EnforceUpgradeStarterPack()
    {
        StarterRocketPackBuyEnforcer.SetActive(false);
        LeanTween.cancel(BuyButton);
        StarterRocketPackUpgradeEnforcer.SetActive(true);
        LeanTween.scale(UpgradeButton, UpgradeButton.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
        UpgradeButtontPanelStatement.text = "Great! Now Upgrade\nthe weapon!";
    }

    public void EnforceLevelOneSelection()
    {
        StarterRocketPackUpgradeEnforcer.SetActive(false);
        LeanTween.cancel(UpgradeButton);
        LevelOneSelectionEnforcer.SetActive(true);
        LeanTween.scale(LevelOneIcon, LevelOneIcon.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
        // Swipe scrolling is turned off so the list can't be dragged away from the highlighted
        // level one icon; nothing in this class turns it back on.
        LevelScroll.allowSwipeScrolling = false;
        LevelSelectiontPanelStatement.text = "Lets Go!\nKill some enemies!";
    }

}
