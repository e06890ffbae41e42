/*
 * Tests saved preferences, sound and music, the daily gift, social sharing, billing, one-time
 * offers, achievements, leaderboards and fuel, mostly inside the UIMain menu scene. Each test
 * starts after the constructor has reset the static state that tests share. Menus loads the menu
 * scene and steps one frame. Restart reloads PlayerPrefs, so any asserts that follow see only
 * values that were saved. The services are checked through the request lists they record, such as
 * Billing.Requests, Social.Requests and FacebookManager.Requests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game's state and the meta services, in the UIMain scene as the example builds it.</summary>
public class StateTests : GameTest
{
	/// <summary>
	/// The queues, request lists and flags below are static and outlive a test, so every test
	/// begins from the same values. Billing answers unpaid unless a test sets AnswerPaid.
	/// </summary>
	public StateTests()
	{
		PlayServicesManager.AchievementQueue.Clear();
		PlayerPreferenceManager.IsComingFromGamePlay = false;
		Constant.isGiftReceived = true;
		Billing.AnswerPaid = false;
		Billing.Requests.Clear();
		FacebookManager.Requests.Clear();
	}

	static void Menus()
	{
		// Loading alone does not start the scene's scripts; the one-frame step makes them run, so
		// the menu's buttons and managers exist before a test taps them.
		Load(GameData.Scene.SceneUIMain);
		Engine.Step(Player.Frame);
	}

	// what a restart of the program sees
	static void Restart() { PlayerPrefs.Reload(); }

	[Fact]
	public void SettingsFlipPersistAndSilenceTheGame()
	{
		Assert.True(PlayerPreferenceManager.IsSoundOn() && PlayerPreferenceManager.IsMusicOn() && PlayerPreferenceManager.IsNotificationOn());
		PlayerPreferenceManager.ToggleMusic();
		PlayerPreferenceManager.ToggleNotification();
		// The toggles must already be saved, because the reload keeps only stored values and the
		// asserts then read them back.
		Restart();
		Assert.False(PlayerPreferenceManager.IsMusicOn());
		Assert.False(PlayerPreferenceManager.IsNotificationOn());
		Assert.True(PlayerPreferenceManager.IsSoundOn());

		Menus();
		AudioSource hit = GameObject.Find("MissileExplosion").GetComponent<AudioSource>();
		Constant.getSoundManager().playSound(Constant.Sounds.PLAYERHIT);
		// playCount counts the plays of the hit sound's source. It is still 1 after sound is
		// switched off, so the second playSound plays nothing.
		Assert.Equal(1, hit.playCount);
		Tap("OptionsButton");
		Tap("Sound");
		Assert.False(PlayerPreferenceManager.IsSoundOn());
		Constant.getSoundManager().playSound(Constant.Sounds.PLAYERHIT);
		Assert.Equal(1, hit.playCount);
		Restart();
		Assert.False(PlayerPreferenceManager.IsSoundOn());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheMenusMusicPlaysAcrossScenesTheSoundButtonPausesAndPlaysItAndAMissionFollowsTheSetting()
	{
		// the run's first menu starts the music (BgAudio's count outlives a test)
		typeof(BgAudio).GetField("objectCounts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0);
		// The reset count above lets this menu's BgAudio behave as the run's first, so it starts
		// the music.
		Menus();
		AudioSource music = UnityEngine.Object.FindObjectOfType<BgAudio>().audio;
		Assert.True(music.isPlaying);
		Tap("OptionsButton");
		Tap("Sound");
		Assert.False(music.isPlaying);
		// The mission's music is checked after one frame, by which time it has read the sound
		// setting turned off above.
		Load("SceneEp1");
		Engine.Step(Player.Frame);
		Assert.False(UnityEngine.Object.FindObjectOfType<InGameMusicScript>().audio.isPlaying);
		// back in the menus (on the workshop) the kept music plays again, and the new menu's copy stays silent
		Menus();
		// The returning menu opens on the workshop, so Back is needed to reach the options button.
		Tap("Back");
		Tap("OptionsButton");
		Tap("Sound");
		Assert.True(music.isPlaying);
		Assert.Equal(new[] { true, false }, UnityEngine.Object.FindObjectsOfType<BgAudio>().Select(m => m.audio.isPlaying));
		Load("SceneEp1");
		Engine.Step(Player.Frame);
		Assert.True(UnityEngine.Object.FindObjectOfType<InGameMusicScript>().audio.isPlaying);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ProgressAndStatsSurviveARestart()
	{
		// Yellow starts at zero, so the single IncreaseCannonAttack below must show as 0.1 after
		// the restart.
		Assert.Equal(0f, PlayerPreferenceManager.GetPercentageCannonAttack(WorkshopUIManager.CannonType.YELLOW));
		int gold = PlayerPreferenceManager.GetGold(), cash = PlayerPreferenceManager.GetCash();
		// A negative amount subtracts, so gold drops by 40.
		PlayerPreferenceManager.AddGold(-40);
		PlayerPreferenceManager.AddCash(250);
		PlayerPreferenceManager.SetCurrentXP(70);
		PlayerPreferenceManager.SetCannonBought(WorkshopUIManager.CannonType.RED);
		PlayerPreferenceManager.SetRocketBought(WorkshopUIManager.RocketType.EXPERT);
		PlayerPreferenceManager.SetSelectedRocket(WorkshopUIManager.RocketType.EXPERT);
		PlayerPreferenceManager.IncreaseCannonAttack(WorkshopUIManager.CannonType.YELLOW);
		PlayerPreferenceManager.SetExtraSlot(WorkshopUIManager.SlotType.SLOT3, WorkshopUIManager.ExtraSlot.ROCKET);
		PlayerPreferenceManager.SetHeliBought(StoreUIManager.StoreHeliType.HIND);
		PlayerPreferenceManager.SetSelectedHelicopter(StoreUIManager.StoreHeliType.HIND);
		// This runs after the Hind is selected, so the choice is made for the Hind.
		PlayerPreferenceManager.SelectAppropriateCannon();
		Restart();
		Assert.Equal(gold - 40, PlayerPreferenceManager.GetGold());
		Assert.Equal(cash + 250, PlayerPreferenceManager.GetCash());
		Assert.Equal(70, PreferenceManager.GetCurrentXP());
		Assert.True(PlayerPreferenceManager.IsCannonBought(WorkshopUIManager.CannonType.RED));
		Assert.False(PlayerPreferenceManager.IsCannonBought(WorkshopUIManager.CannonType.BLUE));
		Assert.Equal(WorkshopUIManager.RocketType.EXPERT, PlayerPreferenceManager.GetSelectedRocket());
		Assert.Equal(0.1f, PlayerPreferenceManager.GetPercentageCannonAttack(WorkshopUIManager.CannonType.YELLOW), 4);
		Assert.Equal(WorkshopUIManager.ExtraSlot.ROCKET, PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT3));
		Assert.Equal(StoreUIManager.StoreHeliType.HIND, PlayerPreferenceManager.GetSelectedHelicopter());
		// the Hind may use up to the red cannon, and red is the best bought
		Assert.Equal(WorkshopUIManager.CannonType.RED, PlayerPreferenceManager.GetSelectedCannon());
		PlayerPreferenceManager.SetSelectedHelicopter(StoreUIManager.StoreHeliType.LITTLEBIRD);
		// With the Littlebird selected, the choice falls from red to yellow, as the assert checks.
		PlayerPreferenceManager.SelectAppropriateCannon();
		Assert.Equal(WorkshopUIManager.CannonType.YELLOW, PlayerPreferenceManager.GetSelectedCannon());
	}

	[Fact]
	public void ALevelUpOutsideTheMenusIsSavedAndAnnounced()
	{
		int announced = 0;
		Action<int> onLevel = level => announced = level;
		PlayerPreferenceManager.OnLevelValueChanged += onLevel;
		PlayerPreferenceManager.IncrementCurrentLevel(1);
		// The handler is removed before the asserts, so this static event holds no handler into
		// later tests.
		PlayerPreferenceManager.OnLevelValueChanged -= onLevel;
		// The level starts at 1 and is incremented by 1, so the event and the saved value both
		// give 2.
		Assert.Equal(2, announced);
		Assert.Equal(2, PlayerPreferenceManager.GetCurrentLevel());
	}

	[Fact]
	public void TheGameplayTutorialFlagIsOneValue()
	{
		Assert.False(PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial());
		// The flag is set through PreferenceManager and read back through PlayerPreferenceManager
		// after a restart, so both must read the same saved value.
		PreferenceManager.setTutorialPlayed();
		Restart();
		Assert.True(PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial());
	}

	[Fact]
	public void TheDailyGiftStepsOnTheNextDayOnly()
	{
		Menus();
		DailyGiftManager gift = UnityEngine.Object.FindObjectOfType<UIManager>().DailyGift;
		// a first login only records the date
		gift.GetDailyGift();
		Assert.Equal(Constant.DAILY_GIFT.NONE, gift.todayGift);
		// the same day grants nothing
		gift.GetDailyGift();
		Assert.Equal(0, PreferenceManager.getDayCount());

		int gold = PlayerPreferenceManager.GetGold();
		// Backdating the saved date by one day makes the next call grant day 1's coin gift of 80
		// to 99 gold and show the panel.
		LastLogin(DateTime.Now.AddDays(-1));
		gift.GetDailyGift();
		Assert.Equal(1, PreferenceManager.getDayCount());
		Assert.Equal(Constant.DAILY_GIFT.COIN, gift.todayGift);
		Assert.InRange(PlayerPreferenceManager.GetGold() - gold, 80, 99);
		Assert.True(Shown("GiftPanel"));
		Assert.Equal("On Day 1", TextOf("DayText"));
		Assert.Equal((PlayerPreferenceManager.GetGold() - gold).ToString(), TextOf("GiftCount"));

		// After a three-day gap, the day count resets to 0 and no gift is given.
		LastLogin(DateTime.Now.AddDays(-3));
		// todayGift is cleared by hand so the assert checks what this call sets, not the coin left
		// from the previous call.
		gift.todayGift = Constant.DAILY_GIFT.NONE;
		gift.GetDailyGift();
		Assert.Equal(0, PreferenceManager.getDayCount());
		Assert.Equal(Constant.DAILY_GIFT.NONE, gift.todayGift);
	}

	/// <summary>
	/// The date is stored as DateTime ticks in a string under "LastLoginDate".
	/// </summary>
	static void LastLogin(DateTime when) { PlayerPrefs.SetString("LastLoginDate", when.Ticks.ToString()); }

	[Fact]
	public void FacebookLikePaysOnceAndShareLogsInThenPosts()
	{
		Menus();
		int cash = PlayerPreferenceManager.GetCash();
		Tap("Facebook");
		// The second tap opens the page again, giving two URLs, but pays no second reward.
		Tap("Facebook");
		Assert.Equal(cash + Constant.FB_LIKE_CASH_REWARD, PlayerPreferenceManager.GetCash());
		Assert.Equal(2, Application.openedURLs.Count);

		Tap("OptionsButton");
		Assert.True(Shown("FBLogin") && !Shown("FBShare"));
		// Logging in also posts to the wall and swaps the login button for the share button.
		Tap("FBLogin");
		Assert.True(FacebookManager.Instance.LoggedIn);
		Assert.True(Shown("FBShare") && !Shown("FBLogin"));
		Assert.Contains(FacebookManager.Requests, r => r.StartsWith("PostToWall"));
	}

	[Fact]
	public void RealMoneyPurchasesCreditOnlyWhenPaid()
	{
		Menus();
		int gold = PlayerPreferenceManager.GetGold(), cash = PlayerPreferenceManager.GetCash();
		Tap("GoldAdd");
		Tap("BuyGoldPack3");
		Tap("RemoveAds");
		// Requests are recorded even when billing answers unpaid, and then neither gold nor ad
		// removal is granted.
		Assert.Equal(new[] { "gold3", "adremoval" }, Billing.Requests);
		Assert.Equal(gold, PlayerPreferenceManager.GetGold());
		Assert.Equal(0, PreferenceManager.GetAdsRemoved());

		Billing.AnswerPaid = true;
		Tap("BuyGoldPack3");
		// With a paid answer, pack 3 credits 60 gold and leaves cash unchanged.
		Assert.Equal(gold + 60, PlayerPreferenceManager.GetGold());
		Assert.Equal(cash, PlayerPreferenceManager.GetCash());
	}

	[Fact]
	public void OneTimeOffersOpenFromTheMainMenuSellOnceAndLendTheirHelicopterForAMission()
	{
		// Both tutorials are marked as done before the menu loads.
		PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		PlayerPreferenceManager.SetHasBeenThroughWorkshopTutorial(true);
		Menus();
		Tap("OffersButton");
		Assert.True(Shown("HeliOffer") && Shown("RocketOffer") && Shown("TryChopperOffer"));
		// Adding the difference sets gold to exactly 200.
		PlayerPreferenceManager.AddGold(200 - PlayerPreferenceManager.GetGold());
		Tap("HeliOfferAccept");
		// With 200 gold, accepting sends a "gold_100" billing request and does not buy the
		// Kawasaki.
		Assert.Equal(new[] { "gold_100" }, Billing.Requests);
		Assert.False(PlayerPreferenceManager.IsHeliBought(StoreUIManager.StoreHeliType.KAWASAKI));
		Assert.Equal(200, PlayerPreferenceManager.GetGold());

		Tap("RocketOfferDecline");
		Assert.True(Shown("RocketOfferWarning"));
		// Declining alone marks the rocket offer as used up, and it does not grant the rocket.
		Assert.True(PlayerPreferenceManager.GetOneTimeOfferExhausted(OneTimeOffer.OneTimeOfferEnum.ONE_TIME_AP3D_ROCKET_INTERMEDIATE));
		Assert.False(PlayerPreferenceManager.IsRocketBought(WorkshopUIManager.RocketType.INTERMEDIATE));
		Tap("RocketOfferDismiss");

		// the tried chopper flies the mission in place of the player's own
		Tap("TryChopper");
		// The tap only starts loading the scene; this step finishes it, so the intermediate scene
		// and its player exist.
		Engine.Step(Player.Frame);
		Assert.Equal(GameData.Scene.SceneIntermediate, Application.loadedLevelName);
		Transform heli = GameObject.FindGameObjectWithTag(Constant.TAG_PLAYER).transform;
		Assert.True(heli.FindChild("Kawasaki(Clone)") != null && heli.FindChild("Littlebird(Clone)") == null);
		// The lent Kawasaki, not the Littlebird, sets the player's maximum health of 550.
		Assert.Equal(550f, heli.GetComponent<PlayerCollisionScript>().getMaxHealth());

		// back in the menus the declined offer is gone; the helicopter offer sells with enough gold
		Menus();
		// Returning to the menus clears the lent-chopper flag, so the next mission uses the
		// player's own helicopter.
		Assert.False(Constant.playWithOneTimeChopperOffer);
		Tap("Back");
		Tap("OffersButton");
		Assert.True(Shown("HeliOffer") && !Shown("RocketOffer"));
		PlayerPreferenceManager.AddGold(300);
		Tap("HeliOfferAccept");
		// The balance is 200 + 300 = 500 before buying and 200 after, so the helicopter costs 300
		// gold.
		Assert.Equal(200, PlayerPreferenceManager.GetGold());
		Assert.True(PlayerPreferenceManager.IsHeliBought(StoreUIManager.StoreHeliType.KAWASAKI));
		Assert.False(Shown("HeliOffer"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnAchievementIsReportedQueuedAndAnnouncedOnce()
	{
		int raised = 0;
		bool queued = false;
		// The handler records whether the id is already queued at the moment the event fires.
		Action count = () => { raised++; queued = PlayServicesManager.AchievementQueue.Contains(PlayServicesManager.ACHIEVEMENT_FIRST_KILL); };
		PlayServicesManager.OnAchievementUnlocked += count;
		try
		{
			Menus();
			// Loading the menus signs in, so the unlocks below can be reported.
			Assert.True(Social.localUser.authenticated);
			AchievementController.UnlockAchievement(PlayServicesManager.ACHIEVEMENT_FIRST_KILL);
			// The repeat unlock sends no second report and raises no second event, as the Single
			// and count checks show.
			AchievementController.UnlockAchievement(PlayServicesManager.ACHIEVEMENT_FIRST_KILL);
			Assert.Single(Social.Requests, r => r.StartsWith("ReportProgress " + PlayServicesManager.ACHIEVEMENT_FIRST_KILL));
			Assert.Equal(1, raised);
			Assert.True(queued);
		}
		finally { PlayServicesManager.OnAchievementUnlocked -= count; }
	}

	[Fact]
	public void PlayGamesSignsInThenTakesScoresAndShowsItsBoards()
	{
		// Before the menus have signed in, the score is not sent and nothing is recorded.
		PlayServicesManager.SubmitScore(10, PlayServicesManager.LEADERBOARD_ID_XP);
		Assert.Empty(Social.Requests);
		Menus();
		PlayServicesManager.SubmitScore(10, PlayServicesManager.LEADERBOARD_ID_XP);
		PlayServicesManager.ShowLeaderboard();
		PlayServicesManager.ShowAchievement();
		// Sign-in is recorded first, then the requests in the order they were made.
		Assert.Equal(new[] { "Authenticate", "ReportScore " + PlayServicesManager.LEADERBOARD_ID_XP + " 10", "ShowLeaderboardUI", "ShowAchievementsUI" }, Social.Requests);
	}

	[Fact]
	public void FuelIsUsedRefillsAndSchedulesItsReminderOnAndroid()
	{
		Assert.Equal(1f, FuelManager.FuelPercentage);
		FuelManager.UseFuel();
		Assert.True(FuelManager.FuelPercentage < 1f && FuelManager.HasEnoughFuelToPlay());
		// With the earlier use, five uses in all leave too little fuel to play.
		for (int i = 0; i < 4; i++) FuelManager.UseFuel();
		Assert.False(FuelManager.HasEnoughFuelToPlay());
		// a mission's worth of time later, one mission can be flown again
		PlayerPrefs.SetString("FuelFullAt", DateTime.Now.AddSeconds(FuelManager.FullSeconds - FuelManager.MissionSeconds).Ticks.ToString());
		// Setting the full-at time so that FullSeconds minus MissionSeconds remain gives enough
		// refill for one mission.
		Assert.True(FuelManager.HasEnoughFuelToPlay());
		Restart();
		// The value is read from saved prefs, so it still holds after a restart.
		Assert.True(FuelManager.HasEnoughFuelToPlay());

		Engine.Platform = RuntimePlatform.Android;
		Menus();
		Engine.ApplicationPause(true);
		Engine.ApplicationPause(false);
		// Pausing on Android with notifications on schedules the reminder, and resuming then stops
		// the service.
		Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("appExit(") && c.EndsWith(", 86400)"));
		Assert.Equal("com.velmevo.fuelPushManager.MainActivity.StopService()", AndroidJavaObject.Calls.Last());

		AndroidJavaObject.Calls.Clear();
		// Notifications start on, so this turns them off, and the next pause schedules no
		// reminder.
		PlayerPreferenceManager.ToggleNotification();
		Engine.ApplicationPause(true);
		Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.Contains("appExit"));
		// FillFuel brings the level back to full.
		FuelManager.FillFuel();
		Assert.Equal(1f, FuelManager.FuelPercentage);
	}
}
