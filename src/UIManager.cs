using UnityEngine;

/// <summary>
/// The screen router of the menus and of the mission: GameUIManager's screens and, of its own, the
/// main menu, workshop, store, options and the mission's win or fail screen. One screen of its own
/// shows at a time, beside the one GameUIManager records; switching hides both.
/// </summary>
public class UIManager : GameUIManager {
	public AppearDisappearScript MainMenu;
	public AppearDisappearScript Workshop;
	public AppearDisappearScript Store;
	public AppearDisappearScript Options;
	public AppearDisappearScript FailComplete;
	public DailyGiftManager DailyGift;

	/// <summary>
	/// Set while a window over the menus waits for the player (the rate-us window).
	/// </summary>
	public bool IgnoreInput;

	private AppearDisappearScript shown;

	/// <summary>
	/// The menus open on the main menu, then on the store or the mission list when the last scene
	/// asked for them. The mission's screens (no main menu) wait to be called.
	/// </summary>
	void Start ()
	{
		if (MainMenu == null)
			return;
		// back in the menus, a tried offer's helicopter is flown no more
		Constant.playWithOneTimeChopperOffer = false;
		GotoMainMenu();
		if (Constant.ShowStoreOnMain) {
			Constant.ShowStoreOnMain = false;
			// the store wins over the workshop that RateUsManager opens after a mission
			PlayerPreferenceManager.IsComingFromGamePlay = false;
			GotoStore();
		} else if (Constant.ShowLevelsOnMain) {
			Constant.ShowLevelsOnMain = false;
			GotoLevelSelection();
		}
	}

	public override void DisappearCurrent()
	{
		base.DisappearCurrent();
		if (shown != null)
			shown.Disappear();
		shown = null;
	}

	private void Show(AppearDisappearScript screen)
	{
		DisappearCurrent();
		Background.Appear();
		screen.Appear();
		shown = screen;
	}

	/// <summary>
	/// The first main menu of a session also checks the daily gift.
	/// </summary>
	public void GotoMainMenu()
	{
		Show(MainMenu);
		ShowTopbar();
		if (!Constant.isGiftReceived)
			DailyGift.GetDailyGift();
	}

	public void GotoWorkshop()
	{
		Show(Workshop);
	}

	public void GotoWorkShop(bool showPlayButton)
	{
		GotoWorkshop();
		Workshop.GetComponent<WorkshopUIManager>().ShowPlayButton(showPlayButton);
	}

	public void GotoStore()
	{
		Show(Store);
	}

	public void ShowOptions()
	{
		Show(Options);
	}

	/// <summary>
	/// Shows the mission's win or fail screen over the mission, with the score (the sum of its
	/// parts) and the rewards, which the screen credits once.
	/// </summary>
	public void GotoFailComplete(int missionScore, int destructionScore, int bonusScore, int extraScore, int xp, int gold, int cash, FailCompleteUIManager.WinFailContext context)
	{
		DisappearCurrent();
		FailComplete.Appear();
		shown = FailComplete;
		FailComplete.GetComponent<FailCompleteUIManager>().Show(missionScore + destructionScore + bonusScore + extraScore, xp, gold, cash, context);
	}
}
