/*
 * Switches the menu views, each wrapped in an AppearDisappearScript. Current remembers the last
 * view opened by a Goto method or the energy warning, so the next one first hides it through
 * DisappearCurrent. Each of those opens Background before its own view. ShowTopbar,
 * ShowAchievement and GotoGamePlay leave Current unchanged.
 */
using UnityEngine;

public class GameUIManager : MonoBehaviour {
    enum Screen {Background, CashPurchaseView, CoinPurchaseView, EnergyRefillDialog, AchievementScreen, Topbar, LevelScreen, None, Pause, GamePlay};
    public AppearDisappearScript Background;
    public AppearDisappearScript CashPurchaseView;
    public AppearDisappearScript CoinPurchaseView;
    public AppearDisappearScript EnergyRefillDialog;
    public AppearDisappearScript AchievementScreen;
    public AppearDisappearScript Topbar;
    public AppearDisappearScript LevelScreen;
    public AppearDisappearScript PauseScreen;

    /// <summary>
    /// Starts at None, so the first DisappearCurrent call hides nothing.
    /// </summary>
    private Screen Current = Screen.None;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	}

    public void ShowTopbar()
    {
        Topbar.Appear();
    }

    /// <summary>
    /// Current stays Pause here, so the next Goto method calls PauseScreen.Disappear again on an
    /// already hidden screen.
    /// </summary>
    public void GotoGamePlay()
    {
        PauseScreen.Disappear();
        Topbar.Disappear();
    }

    public void GotoCashPurchase()
    {
        DisappearCurrent();
        Background.Appear();
        CashPurchaseView.Appear();
        Current = Screen.CashPurchaseView;
    }

    public void GotoPause()
    {
        // Pausing brings up the top bar as well; GotoGamePlay hides both again.
        ShowTopbar();
        PauseScreen.Appear();
        Current = Screen.Pause;
    }

    public void GotoCoinPurchase()
    {
        DisappearCurrent();
        Background.Appear();
        CoinPurchaseView.Appear();
        Current = Screen.CoinPurchaseView;
    }

    public void GotoLevelSelection()
    {
        DisappearCurrent();
        Background.Appear();
        LevelScreen.Appear();
        // The level screen must have a LevelButtonsInitializer in its children. Refresh re-reads
        // the stored level, so buttons show progress made since Start.
        LevelScreen.GetComponentInChildren<LevelButtonsInitializer>().Refresh();
        Current = Screen.LevelScreen;
    }
    public void ShowEnergyWarning()
    {
        DisappearCurrent();
        Background.Appear();
        
        EnergyRefillDialog.Appear();
        Current = Screen.EnergyRefillDialog;
    }

    public void HideEnergyWarning()
    {
    }

    public void ShowAchievement()
    {
        AchievementScreen.Appear();
    }

    /// <summary>
    /// Hides only the one view recorded in Current. Current is never set to Background in this
    /// class, so Background stays shown when moving between Goto views. Virtual, so a subclass can
    /// change which views are hidden.
    /// </summary>
    public virtual void DisappearCurrent()
    {
        switch (Current)
        {
            case Screen.AchievementScreen:
                AchievementScreen.Disappear();
                break;
            case Screen.Background:
                Background.Disappear();
                break;
            case Screen.CashPurchaseView:
                CashPurchaseView.Disappear();
                break;
            case Screen.CoinPurchaseView:
                CoinPurchaseView.Disappear();
                break;
            case Screen.EnergyRefillDialog:
                EnergyRefillDialog.Disappear();
                break;
            case Screen.None:
                //do nothing
                break;
            case Screen.Topbar:
                Topbar.Disappear();
                break;
            case Screen.LevelScreen:
                LevelScreen.Disappear();
                break;
            case Screen.Pause:
                PauseScreen.Disappear();
                break;
        }
    }
}
