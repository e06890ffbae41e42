using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menus: the UIMain scene, the older flow's scenes and the mission's screens, built by the example's builders.</summary>
public class MenuTests : GameTest
{
	// What other scenes leave behind for the menus' start: a mission just played, queued achievements, requests for a screen.
	public MenuTests()
	{
		// These are statics and a shared queue, so they outlive a test and are reset here.
		PlayerPreferenceManager.IsComingFromGamePlay = false;
		PlayServicesManager.AchievementQueue.Clear();
		Constant.ShowStoreOnMain = Constant.ShowLevelsOnMain = false;
		Constant.isGiftReceived = true;
	}

	// Loads the scene and runs its first frame (the Starts).
	static void Open(string scene)
	{
		// Load already steps one frame after loading; this second step gives the new scene's
		// objects a frame after the one they were built in.
		Load(scene);
		Engine.Step(Player.Frame);
	}

	// A player who has been through every tutorial, with a full tank.
	static void Veteran()
	{
		PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		PlayerPreferenceManager.SetHasBeenThroughWorkshopTutorial(true);
		PlayerPreferenceManager.SetHasBeenThroughCompleteTutorial(true);
		// Fuel is filled so that tests starting a mission are not stopped by the refill dialog.
		FuelManager.FillFuel();
	}

	static bool missionLoaded;

	/// <summary>
	/// Registering SceneIntermediate here replaces its builder, so a mission start only flips
	/// missionLoaded.
	/// </summary>
	static void StandInMission() { missionLoaded = false; Engine.RegisterScene(GameData.Scene.SceneIntermediate, () => missionLoaded = true); }

	[Fact]
	public void TheMainMenuLeadsToEveryScreenAndBack()
	{
		Veteran();
		Constant.isGiftReceived = false;
		Open("UIMain");
		// Opening UIMain sets the gift flag again and records today as the last login.
		Assert.True(Constant.isGiftReceived);
		Assert.Equal(DateTime.Now.Date, PreferenceManager.getLastLoginDate().Date);
		Assert.True(Shown("MainMenu") && Shown("Topbar") && Shown("MenuLittlebird") && !Shown("MenuApache"));
		// Each pair is a button and the screen it opens; Back must return to the main menu and
		// hide that screen.
		foreach (string[] way in new[] { new[] { "WorkshopButton", "Workshop" }, new[] { "StoreButton", "Store" }, new[] { "OptionsButton", "Options" }, new[] { "CashAdd", "CashShop" }, new[] { "GoldAdd", "GoldShop" }, new[] { "EnergyAdd", "EnergyDialog" } })
		{
			Tap(way[0]);
			Assert.True(Shown(way[1]) && !Shown("MainMenu"), way[1]);
			Tap("Back");
			Assert.True(Shown("MainMenu") && !Shown(way[1]), way[1]);
		}
		Tap("Play");
		Assert.True(Shown("Workshop") && Shown("WorkshopPlay"));
		Tap("WorkshopPlay");
		Assert.True(Shown("Missions") && !Shown("Workshop"));

		// The Apache is bought and selected while the menu is away, so returning must show the
		// model for the current selection.
		PlayerPreferenceManager.SetHeliBought(StoreUIManager.StoreHeliType.APACHE);
		PlayerPreferenceManager.SetSelectedHelicopter(StoreUIManager.StoreHeliType.APACHE);
		Tap("Back");
		Assert.True(Shown("MenuApache") && !Shown("MenuLittlebird"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheTopBarShowsTheValuesAndAFullBarLevelsUpOnce()
	{
		Veteran();
		Open("UIMain");
		FuelManager.UseFuel();
		Run(1f);
		Assert.Equal(PlayerPreferenceManager.GetCash().ToString(), TextOf("Cash"));
		Assert.Equal(PlayerPreferenceManager.GetGold().ToString(), TextOf("Gold"));
		Assert.Equal("1", TextOf("Level"));
		// Two more seconds let the energy bar settle at the fuel fraction, to two places.
		Run(2f);
		Assert.Equal(FuelManager.FuelPercentage, GameObject.Find("EnergyBar").transform.localScale.x, 2);

		int gold = PlayerPreferenceManager.GetGold();
		// Exactly the XP for the next level: after 3 s the level is 2, the level-up screen is up,
		// 2 gold are added and the level bar is back at 0.
		PlayerPreferenceManager.IncrementCurrentXP(PreferenceManager.GetNextLevelUpXP());
		Run(3f);
		Assert.Equal(2, PlayerPreferenceManager.GetCurrentLevel());
		Assert.Equal("2", TextOf("Level"));
		Assert.True(Shown("LevelUpScreen"));
		Assert.Equal(gold + 2, PlayerPreferenceManager.GetGold());
		Assert.Equal(0f, GameObject.Find("LevelBar").transform.localScale.x, 3);
		Tap("LevelUpOk");
		Assert.False(Shown("LevelUpScreen"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheStoreBuysWithGoldOrCashWhenThereIsEnoughAndEquips()
	{
		Veteran();
		Open("UIMain");
		Tap("StoreButton");
		Assert.True(Shown("StoreLittlebird") && Shown("Equipped") && !Shown("BuyHeli"));
		Tap("Kawasaki");
		Assert.True(Shown("StoreKawasaki") && Shown("BuyHeli") && !Shown("Equipped"));
		Assert.Equal("500 GOLD", TextOf("HeliPrice"));
		// 499 gold is one short of the 500 price: the purchase must fail and leave the gold as it
		// is.
		PlayerPreferenceManager.AddGold(499 - PlayerPreferenceManager.GetGold());
		Tap("BuyHeli");
		Assert.False(PlayerPreferenceManager.IsHeliBought(StoreUIManager.StoreHeliType.KAWASAKI));
		Assert.Equal(499, PlayerPreferenceManager.GetGold());
		PlayerPreferenceManager.AddGold(1);
		// With exactly 500 the purchase goes through and takes all of it.
		Tap("BuyHeli");
		Assert.Equal(0, PlayerPreferenceManager.GetGold());
		Assert.True(Shown("SelectHeli") && !Shown("BuyHeli"));
		Tap("SelectHeli");
		Assert.Equal(StoreUIManager.StoreHeliType.KAWASAKI, PlayerPreferenceManager.GetSelectedHelicopter());
		Assert.True(Shown("Equipped"));

		int cash = PlayerPreferenceManager.GetCash();
		Tap("Hind");
		Assert.Equal("20000 CASH", TextOf("HeliPrice"));
		Tap("BuyHeli");
		Assert.False(PlayerPreferenceManager.IsHeliBought(StoreUIManager.StoreHeliType.HIND));
		// Adding exactly 20000 before buying brings the cash back to what it was, which shows the
		// Hind cost all 20000.
		PlayerPreferenceManager.AddCash(20000);
		Tap("BuyHeli");
		Assert.True(PlayerPreferenceManager.IsHeliBought(StoreUIManager.StoreHeliType.HIND));
		Assert.Equal(cash, PlayerPreferenceManager.GetCash());

		// a new start of the game sees what was bought and equipped
		Engine.Reset();
		Scenes.RegisterAll();
		Open("UIMain");
		Assert.True(Shown("MenuKawasaki"));
		Tap("StoreButton");
		Tap("Hind");
		Assert.True(Shown("SelectHeli"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheWorkshopBuysUpgradesAndChoosesWeaponsAndFillsTheSlots()
	{
		Veteran();
		Open("UIMain");
		Tap("WorkshopButton");
		Assert.False(Shown("WorkshopPlay"));
		// 199 gold cannot buy the Orange cannon; after adding 2000, the purchase (200) also
		// selects it.
		PlayerPreferenceManager.AddGold(199 - PlayerPreferenceManager.GetGold());
		Tap("Orange");
		Assert.True(Shown("BuyCannon") && !Shown("Chosen"));
		Tap("BuyCannon");
		Assert.False(PlayerPreferenceManager.IsCannonBought(WorkshopUIManager.CannonType.ORANGE));
		PlayerPreferenceManager.AddGold(2000);
		Tap("BuyCannon");
		Assert.Equal(WorkshopUIManager.CannonType.ORANGE, PlayerPreferenceManager.GetSelectedCannon());
		Assert.True(Shown("UpgradeCannon") && Shown("Chosen"));
		Assert.Equal(0f, GameObject.Find("AttackBar").transform.localScale.x, 3);
		Tap("UpgradeCannon");
		// One upgrade costs 60 and raises the bar by a tenth: 2199 − 200 − 60 = 1939 gold left.
		Assert.Equal(0.1f, GameObject.Find("AttackBar").transform.localScale.x, 3);
		Assert.Equal(2199 - 200 - 60, PlayerPreferenceManager.GetGold());

		Tap("RocketTab");
		Assert.True(Shown("Rockets") && !Shown("Cannons"));
		Tap("Intermediate");
		Tap("BuyRocket");
		Tap("UpgradeRocket");
		Assert.Equal(WorkshopUIManager.RocketType.INTERMEDIATE, PlayerPreferenceManager.GetSelectedRocket());
		Assert.Equal(0.1f, PlayerPreferenceManager.GetPercentageRocketAttack(WorkshopUIManager.RocketType.INTERMEDIATE), 3);
		Tap("BombTab");
		Tap("Medium");
		Tap("BuyBomb");
		Assert.Equal(WorkshopUIManager.BombType.MEDIUM, PlayerPreferenceManager.GetSelectedBomb());
		// The rocket, its upgrade and the bomb take 700 more, leaving 1239.
		Assert.Equal(2199 - 200 - 60 - 300 - 300 - 100, PlayerPreferenceManager.GetGold());

		Tap("SlotsTab");
		// Odd slots get rockets and even slots bombs, so SLOT3 holds a rocket and SLOT4 and the
		// second label show a bomb.
		for (int i = 1; i <= 4; i++)
		{
			Tap("Slot" + i);
			Tap(i % 2 == 0 ? "BombSlot" : "RocketSlot");
		}
		Assert.Equal(WorkshopUIManager.ExtraSlot.ROCKET, PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT3));
		Assert.Equal(WorkshopUIManager.ExtraSlot.BOMB, PlayerPreferenceManager.GetExtraSlot(WorkshopUIManager.SlotType.SLOT4));
		Assert.Equal("BOMB", TextOf("SlotWeapon2"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheUpgradeStopsAtAFullBarAndNeedsGold()
	{
		Veteran();
		Open("UIMain");
		Tap("WorkshopButton");
		Tap("Yellow");
		// 29 gold is short of one 30 upgrade, so the attack stays at 0.
		PlayerPreferenceManager.AddGold(29 - PlayerPreferenceManager.GetGold());
		Tap("UpgradeCannon");
		Assert.Equal(0f, PlayerPreferenceManager.GetPercentageCannonAttack(WorkshopUIManager.CannonType.YELLOW), 3);
		PlayerPreferenceManager.AddGold(1000);
		// Twelve taps, but the bar is full after ten (0.1 each), so the last two cost nothing:
		// 1029 − 300 = 729.
		for (int i = 0; i < 12; i++) Tap("UpgradeCannon");
		Assert.Equal(1f, PlayerPreferenceManager.GetPercentageCannonAttack(WorkshopUIManager.CannonType.YELLOW), 3);
		Assert.Equal(1029 - 10 * 30, PlayerPreferenceManager.GetGold());
	}

	[Fact]
	public void TheMissionListShowsProgressAndStartsAMissionWithFuel()
	{
		Veteran();
		StandInMission();
		// Level 3 makes mission 2 played, 3 current and 4 locked.
		PreferenceManager.SetLevel(3);
		Open("UIMain");
		UnityEngine.Object.FindObjectOfType<UIManager>().GotoLevelSelection();
		Assert.True(Shown("Mission2Played") && !Shown("Mission2Current") && Shown("Mission3Current") && Shown("Mission4Locked"));
		while (FuelManager.HasEnoughFuelToPlay()) FuelManager.UseFuel();
		Tap("Mission3Current");
		Assert.True(Shown("EnergyDialog") && Shown("RefillNow"));
		Assert.False(missionLoaded);

		int gold = PlayerPreferenceManager.GetGold();
		// Refilling costs 10 gold, fills the tank and goes back to the main menu.
		Tap("RefillNow");
		Assert.Equal(1f, FuelManager.FuelPercentage);
		Assert.Equal(gold - 10, PlayerPreferenceManager.GetGold());
		Assert.True(Shown("MainMenu"));

		UnityEngine.Object.FindObjectOfType<UIManager>().GotoLevelSelection();
		// a locked mission has nothing to press
		foreach (string locked in new[] { "Mission4", "Mission4Locked" })
			GameObject.Find(locked).SendMessage("SimulateClick", SendMessageOptions.DontRequireReceiver);
		Run(1.1f);
		Assert.False(missionLoaded);
		Assert.Equal(1f, FuelManager.FuelPercentage);
		// Fuel is spent and the level is set on the tap, but the start is only checked after 1.1 s
		// of frames.
		Tap("Mission3Current");
		Assert.True(FuelManager.FuelPercentage < 1f);
		Assert.Equal(3, Constant.CURRENT_LVL);
		Run(1.1f);
		Assert.True(missionLoaded);

		// a played one starts too
		Open("UIMain");
		UnityEngine.Object.FindObjectOfType<UIManager>().GotoLevelSelection();
		missionLoaded = false;
		// A mission already played can be started again and sets its own number.
		Tap("Mission2Played");
		Run(1.1f);
		Assert.True(missionLoaded);
		Assert.Equal(2, Constant.CURRENT_LVL);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheMissionListFollowsProgressEachTimeItOpens()
	{
		Veteran();
		Open("UIMain");
		UIManager ui = UnityEngine.Object.FindObjectOfType<UIManager>();
		ui.GotoLevelSelection();
		Assert.True(Shown("Mission1Current") && Shown("Mission2Locked"));
		// Going through the main menu and back must rebuild the list from the new level.
		PreferenceManager.SetLevel(2);
		ui.GotoMainMenu();
		ui.GotoLevelSelection();
		Assert.True(Shown("Mission1Played") && Shown("Mission2Current"));
	}

	[Fact]
	public void TheFuelPopUpShowsWhetherTheTankIsFull()
	{
		Open("Arsenal");
		FuelManager.UseFuel();
		// The popup shows one of its two states, chosen by whether the tank is full when it opens.
		Tap("Refill");
		Assert.True(Shown("RefillPopup") && Shown("FuelNotFull") && !Shown("FuelFull"));
		Tap("ClosePopup");
		FuelManager.FillFuel();
		Tap("Refill");
		Assert.True(Shown("FuelFull") && !Shown("FuelNotFull"));
	}

	[Fact]
	public void AchievementsShowInTurnTheRatingWindowOpensAndAMissionLeadsBackToTheWorkshop()
	{
		Veteran();
		PlayServicesManager.AchievementQueue.Enqueue(PlayServicesManager.ACHIEVEMENT_FIRST_KILL);
		PlayServicesManager.AchievementQueue.Enqueue(PlayServicesManager.ACHIEVEMENT_DIE);
		// Reaching the next rating level and coming from gameplay lead to the rating window once
		// the achievements are gone.
		PlayerPreferenceManager.Setlevel(PreferenceManager.GetNextRatingLevel());
		PlayerPreferenceManager.IsComingFromGamePlay = true;
		Open("UIMain");
		Assert.True(Shown("AchievementScreen"));
		string first = TextOf("AchievementTitle");
		Tap("AchievementOk");
		Assert.True(Shown("AchievementScreen"));
		Assert.NotEqual(first, TextOf("AchievementTitle"));
		// Exactly one of the icons 0 to 19 is active for the achievement on screen.
		Assert.Single(Enumerable.Range(0, 20), i => Shown("AchievementIcon" + i));
		Tap("AchievementOk");
		Assert.False(Shown("AchievementScreen"));

		Assert.True(Shown("RateUsWindow"));
		// While the rating window is up, the menu ignores input, and it opened on the workshop,
		// not the main menu.
		Assert.True(UnityEngine.Object.FindObjectOfType<UIManager>().IgnoreInput);
		Assert.True(Shown("Workshop") && !Shown("MainMenu"));
		Assert.False(PlayerPreferenceManager.IsComingFromGamePlay);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AFirstRunIsGuidedThroughPlayTheWorkshopAndMissionOne()
	{
		// A new player: no tutorial flags are set, so Play leads straight into a mission.
		StandInMission();
		FuelManager.FillFuel();
		Open("UIMain");
		Assert.True(Shown("PlayEnforcer"));
		Tap("Play");
		Assert.True(missionLoaded);

		// back from the gameplay tutorial: the workshop, rockets first
		PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		Open("UIMain");
		Assert.True(Shown("Workshop") && Shown("RocketEnforcer"));
		Tap("RocketTab");
		Assert.True(Shown("StarterEnforcer"));
		Tap("Starter");
		Run(2.1f);
		// The starter rocket may already be owned; the buy pointer and purchase are needed only
		// when it is not.
		if (!PlayerPreferenceManager.IsRocketBought(WorkshopUIManager.RocketType.STARTER))
		{
			Assert.True(Shown("BuyEnforcer"));
			Tap("BuyRocket");
		}
		Assert.True(Shown("UpgradeEnforcer"));
		// Gold equal to the upgrade's cost makes the upgrade affordable whatever the balance was.
		PlayerPreferenceManager.AddGold(PlayerPreferenceManager.GetRocketUpgradeCost(WorkshopUIManager.RocketType.STARTER));
		Tap("UpgradeRocket");
		Assert.True(PlayerPreferenceManager.GetPercentageRocketAttack(WorkshopUIManager.RocketType.STARTER) > 0f);
		missionLoaded = false;
		Tap("WorkshopPlay");
		Run(1.1f);
		Assert.True(missionLoaded);
		// Starting the mission from the workshop marks the whole tutorial as done.
		Assert.True(PlayerPreferenceManager.GetHasBeenThroughCompleteTutorial());

		Open("UIMain");
		Assert.False(Shown("PlayEnforcer") || Shown("RocketEnforcer"));
		UnityEngine.Object.FindObjectOfType<UIManager>().GotoLevelSelection();
		// After that flow the pointers are gone and mission 1 counts as played.
		Assert.True(Shown("Mission1Played") && Shown("Mission2Current"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BetweenTheTutorialsTheMainMenuPointsAtTheWorkshop()
	{
		PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		// After only the gameplay tutorial, UIMain opens on the workshop, so Back is needed to
		// reach the main menu and its pointer.
		Open("UIMain");
		Tap("Back");
		Assert.True(Shown("MainMenu") && Shown("WorkshopEnforcer"));
		Tap("WorkshopButton");
		Assert.True(Shown("Workshop") && Shown("RocketEnforcer"));
	}

	[Fact]
	public void TheEpisodeMenuUnlocksAnEpisodeWithCashTellsItsStoryAndStartsALevel()
	{
		Open("Episodes");
		Tap("2");
		// The tap's scene change takes effect on the next frame.
		Engine.Step(Player.Frame);
		Assert.Equal("SceneMenu", Application.loadedLevelName);
		// Eight seconds let the story text appear before it is read.
		Run(8f);
		Assert.StartsWith("Central America has been blocked off", TextOf("Story"));
		Tap("StoryOk");
		Assert.False(Shown("StoryLine"));

		Tap("Survival");
		Assert.True(Constant.isSurvival);
		Tap("EpisodesBack");
		Tap("Campaign");
		Assert.False(Constant.isSurvival);
		Assert.Equal("Atlantic Water Wall", TextOf("EpisodeTitle"));
		Tap("NextEpisode");
		Assert.Equal("Retaliation in US", TextOf("EpisodeTitle"));
		Tap("PreviousEpisode");
		Transform levels = GameObject.Find("LevelPanel").transform;
		Assert.True(levels.GetChild(0).FindChild("levelLocked").gameObject.activeSelf);
		int cash = PreferenceManager.GetCash();
		// Cash is set one short of the 1800 the unlock text shows, so the first unlock opens the
		// in-app screen instead.
		PreferenceManager.addCash(1799 - cash);
		Tap("LockedEpisode");
		Assert.Contains("1800", TextOf("UnlockEpText"));
		Tap("BtnUnlockEp");
		Assert.True(Shown("InAppScreen"));
		Assert.False(PreferenceManager.getEpisodeUnlockedStatus(2));
		PreferenceManager.addCash(1);
		// With exactly 1800 the episode unlocks and cash falls to 0; only its first level opens.
		Tap("BtnUnlockEp");
		Assert.True(PreferenceManager.getEpisodeUnlockedStatus(2));
		Assert.Equal(0, PreferenceManager.GetCash());
		Assert.False(levels.GetChild(0).FindChild("levelLocked").gameObject.activeSelf);
		Assert.True(levels.GetChild(1).FindChild("levelLocked").gameObject.activeSelf);
		// the weapon store's cash follows the unlock: no rocket on credit
		GameObject.Find("InAppScreen").SetActive(false);
		Tap("Weapons");
		Run(1f);
		// With 0 cash left the weapon purchase must not go through and opens the in-app screen.
		Tap("BuyWeapon");
		Assert.Equal(0, PreferenceManager.GetCash());
		Assert.True(Shown("InAppScreen"));

		Tap("ShowLevels");
		Tap("Level1");
		// The level's scene loads on the next frame and keeps episode 2, level 1.
		Engine.Step(Player.Frame);
		Assert.Equal("Arsenal", Application.loadedLevelName);
		Assert.Equal(2, Constant.CURRENT_EP);
		Assert.Equal(1, Constant.CURRENT_LVL);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheWeaponStoreBuysAndSelectsWeaponsAndTheUpgradesCostCoins()
	{
		Constant.CURRENT_EP = 1;
		Constant.selectedView = Constant.CurrentView.MAIN;
		PreferenceManager.addCoins(100 - PreferenceManager.GetCoins());
		Open("SceneMenu");
		PreferenceManager.addCash(1000 - PreferenceManager.GetCash());
		Tap("Weapons");
		Run(1f);
		// After a second the weapons panel has slid to x −480.
		Assert.Equal(-480f, GameObject.Find("StoreWeapons").transform.localPosition.x, 1);
		Assert.Equal("650", TextOf("CashText"));
		Tap("BuyWeapon");
		Assert.Equal(1, PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.RocketI));
		Assert.Equal("Select", TextOf("BuyText"));
		Run(1f);
		// After buying, the store shows 350, which is 1000 − 650.
		Assert.Equal("350", TextOf("StoreCash"));
		// Tapping buy on an owned weapon selects it.
		Tap("BuyWeapon");
		Assert.Equal((int)Constant.Player_Secondary_Weapon_Type.RocketI, PreferenceManager.GetSelectedWeapon());
		Assert.True(Shown("BtnSelected"));
		Tap("NextWeapon");
		Run(1f);
		Assert.Equal(Constant.Player_Secondary_Weapon_Type.TrackerGun.ToString(), TextOf("WeaponText"));
		// 350 cash is not enough for the tracker gun, so nothing is bought and the in-app screen
		// opens.
		Tap("BuyWeapon");
		Assert.Equal(0, PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.TrackerGun));
		Assert.True(Shown("InAppScreen"));
		Tap("MenuButton");
		Assert.False(Shown("InAppScreen"));

		Tap("WeaponsBack");
		Tap("Upgrades");
		// One armour upgrade takes all 100 coins and turns the first segment green; the second,
		// with none left, opens the in-app screen.
		Tap("ArmorBuy");
		Assert.Equal(0, PreferenceManager.GetCoins());
		Assert.Equal(1, PreferenceManager.GetUpgradeBought(PreferenceManager.getSelectedPlane(), Constant.Upgrades.Armor));
		tk2dSprite segment = GameObject.Find("ArmorSegment0").GetComponent<tk2dSprite>();
		Assert.Equal("update-bar-green", segment.CurrentSprite.name);
		Tap("ArmorBuy");
		Assert.Equal(1, PreferenceManager.GetUpgradeBought(PreferenceManager.getSelectedPlane(), Constant.Upgrades.Armor));
		Assert.True(Shown("InAppScreen"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheArsenalLendsTheTrialPlaneBuysPlanesAndWeaponsAndLaunchesWithFuel()
	{
		StandInMission();
		Constant.CURRENT_EP = 1;
		Constant.CURRENT_LVL = 1;
		PreferenceManager.setTutorialPlayed();
		PreferenceManager.addCash(1000 - PreferenceManager.GetCash());
		Open("Arsenal");
		Run(0.5f);
		// After half a second the first plane's sprite is tinted green.
		Assert.Equal(Color.green, GameObject.Find("Heli1").GetComponent<tk2dSprite>().color);

		Tap("Heli2");
		Assert.False(PreferenceManager.getPlaneUnlockStatus(Constant.PlayerPlane.Heli2));
		// Heli2 is not unlocked, yet Next stays available while upgrades are disabled; Heli3 needs
		// unlocking before Next shows.
		Assert.True(Shown("Next") && Shown("UpgradesDisabled") && !Shown("UnlockPlane"));
		Tap("Heli3");
		Assert.True(Shown("UnlockPlane") && !Shown("Next"));
		int price = Constant.getPlaneUnlockPrice(Constant.PlayerPlane.Heli3);
		// Cash equal to the price is not enough: the in-app screen opens and the plane camera is
		// hidden.
		PreferenceManager.addCash(price - PreferenceManager.GetCash());
		Tap("BuyPlane");
		Assert.True(Shown("InAppScreen") && !Shown("PlaneCamera"));
		Tap("InAppBack");
		PreferenceManager.addCash(1);
		// One more unit buys it and leaves 1 cash, so the price itself is what is charged; the
		// bought plane becomes the selection.
		Tap("BuyPlane");
		Assert.True(PreferenceManager.getPlaneUnlockStatus(Constant.PlayerPlane.Heli3));
		Assert.Equal(1, PreferenceManager.GetCash());
		Assert.Equal(Constant.PlayerPlane.Heli3, PreferenceManager.getSelectedPlane());
		Assert.True(Shown("Next"));

		Tap("Next");
		// the weapon view's camera comes back, not the plane's
		Run(1.5f);
		Assert.True(Shown("WeaponCamera") && !Shown("PlaneCamera"));
		Tap("TrackerGun");
		// The price shown comes from WeaponsDetail[1, 1].
		Assert.Equal(StoreMain.WeaponsDetail[1, 1], TextOf("WeaponPrice"));
		Tap("ChooseWeapon");
		Assert.Equal(0, PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.TrackerGun));
		PreferenceManager.addCash(1600);
		Tap("ChooseWeapon");
		Assert.Equal((int)Constant.Player_Secondary_Weapon_Type.TrackerGun, PreferenceManager.GetSelectedWeapon());
		Assert.True(Shown("WeaponEquipped"));

		Tap("Next");
		while (FuelManager.HasEnoughFuelToPlay()) FuelManager.UseFuel();
		Tap("Next");
		Assert.True(Shown("RefillPopup"));
		Assert.False(missionLoaded);
		Tap("ClosePopup");
		FuelManager.FillFuel();
		// With a full tank the launch goes through and spends fuel.
		Tap("Next");
		Assert.True(missionLoaded);
		Assert.True(FuelManager.FuelPercentage < 1f);
		Assert.Empty(Engine.Errors);
	}

	// The mission's screens, in a scene of their own with a player to restore.
	static UIManager MissionScreens()
	{
		// The screens are built without a scene; the tagged player gets a collider, health and a
		// collision script whose blast is a bare object.
		UIManager ui = Scenes.MissionScreens(null);
		GameObject player = new GameObject("Player");
		player.tag = Constant.TAG_PLAYER;
		player.AddComponent<BoxCollider>();
		player.AddComponent<HealthController>();
		player.AddComponent<PlayerCollisionScript>().blast = new GameObject("Blast");
		// One frame lets the new components run before the test uses them.
		Engine.Step(Player.Frame);
		return ui;
	}

	[Fact]
	public void TheWinScreenShowsAndCreditsTheRewardsOnceAndItsOfferLeadsToTheStore()
	{
		Constant.CURRENT_LVL = 1;
		PreferenceManager.SetLevel(1);
		UIManager ui = MissionScreens();
		// as the mission's HUD leaves it for the menus
		PlayerPreferenceManager.IsComingFromGamePlay = true;
		int gold = PlayerPreferenceManager.GetGold(), cash = PlayerPreferenceManager.GetCash(), xp = PlayerPreferenceManager.GetTotalXP();
		// The same win is reported twice; the rewards must be credited only once.
		for (int i = 0; i < 2; i++)
			ui.GotoFailComplete(100, 20, 0, 0, 30, 5, 200, FailCompleteUIManager.WinFailContext.WIN_CONTEXT);
		Assert.Equal("MISSION COMPLETE", TextOf("EndTitle"));
		// The shown score is 120, the sum of the first two arguments (100 + 20).
		Assert.Equal("120", TextOf("EndScore"));
		Assert.Equal(gold + 5, PlayerPreferenceManager.GetGold());
		Assert.Equal(cash + 200, PlayerPreferenceManager.GetCash());
		Assert.Equal(xp + 30, PlayerPreferenceManager.GetTotalXP());
		Assert.Equal(2, PreferenceManager.GetLevel());
		Assert.True(Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE);

		Assert.True(Shown("WeaponOffer"));
		PlayerCollisionScript player = GameObject.Find("Player").GetComponent<PlayerCollisionScript>();
		// Damage first, so the offer's effect on health can be seen.
		player.damagePlayer(100);
		Tap("BuyOffer");
		Assert.Equal(2, Constant.CURRENT_LVL);
		Assert.True(Shown("OfferWait"));
		// Buying the offer moves on to level 2 and restores the player's health to its maximum.
		Assert.Equal(player.getMaxHealth(), player.getCurrentHealth());
		Run(2.1f);
		// 2.1 s for the wait, then a frame for the scene change; UIMain must open on the store.
		Engine.Step(Player.Frame);
		Assert.Equal("UIMain", Application.loadedLevelName);
		Assert.True(Shown("Store") && !Shown("MainMenu") && !Shown("Workshop"));
		Assert.False(Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AWonLevelOfAnEpisodeKeepsItsStarsAndOpensTheNextLevelWhichPlaysItsOwnWaves()
	{
		Constant.CURRENT_EP = 2;
		Constant.CURRENT_LVL = 1;
		PreferenceManager.SaveEpisodeUnlocked(2);
		PreferenceManager.setTutorialPlayed();
		UIManager ui = MissionScreens();
		PlayerCollisionScript player = GameObject.Find("Player").GetComponent<PlayerCollisionScript>();
		// Winning at half health gives this level a status of 2, which the menu shows as two of
		// three stars.
		player.damagePlayer(player.getMaxHealth() / 2);
		ui.GotoFailComplete(100, 0, 0, 0, 10, 1, 10, FailCompleteUIManager.WinFailContext.WIN_CONTEXT);
		Assert.Equal(2, PreferenceManager.GetLevelCompleteStatus(2, 1));

		Open("SceneMenu");
		Tap("Campaign");
		Transform levels = GameObject.Find("LevelPanel").transform;
		Assert.Equal(new[] { true, true, false }, new[] { "Star1", "Star2", "Star3" }.Select(n => levels.GetChild(0).FindChild("Stars").FindChild(n).gameObject.activeSelf));
		Assert.False(levels.GetChild(1).FindChild("levelLocked").gameObject.activeSelf);
		Assert.True(levels.GetChild(2).FindChild("levelLocked").gameObject.activeSelf);
		Tap("Level2");
		Engine.Step(Player.Frame);
		Assert.Equal(2, Constant.CURRENT_LVL);
		// Three Next taps go through the views to the mission, loaded on the following frame.
		Tap("Next");
		Tap("Next");
		Tap("Next");
		Engine.Step(Player.Frame);
		Assert.Equal(GameData.Scene.SceneIntermediate, Application.loadedLevelName);
		// its level file's first wave comes
		for (int f = 0; f < 30 * 10 && UnityEngine.Object.FindObjectOfType<EnemyScript>() == null; f++)
			Run(Player.Frame);
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<EnemyScript>());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheFailScreenCreditsWithoutOpeningTheNextMission()
	{
		Constant.CURRENT_LVL = 1;
		PreferenceManager.SetLevel(1);
		UIManager ui = MissionScreens();
		// A loss still shows its screen but leaves the level at 1.
		ui.GotoFailComplete(10, 0, 0, 0, 3, 1, 20, FailCompleteUIManager.WinFailContext.Lose);
		Assert.Equal("MISSION FAILED", TextOf("EndTitle"));
		Assert.Equal(1, PreferenceManager.GetLevel());
		Tap("Continue");
		Engine.Step(Player.Frame);
		Assert.Equal("UIMain", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeResumeGoesOnAndQuitReturnsToTheMenus()
	{
		Veteran();
		UIManager ui = MissionScreens();
		GameObject camera = new GameObject("CameraHolder");
		camera.tag = "CameraHolder";
		// The camera controller is found by its tag; LevelStarted is set so that pausing works as
		// in a running level.
		camera.AddComponent<NewCameraController>().LevelStarted = true;
		PauseScript pause = new GameObject("Pause").AddComponent<PauseScript>();
		pause._UIManager = ui;
		pause.onPauseClicked();
		Assert.True(Constant.isPaused());
		// Pausing sets the paused flag and timeScale 0; Resume must clear both and hide the pause
		// screen.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("PauseScreen") && Shown("Topbar"));
		Tap("Resume");
		Assert.False(Constant.isPaused() || Shown("PauseScreen"));
		Assert.Equal(1f, Time.timeScale);
		pause.onPauseClicked();
		Tap("Quit");
		Assert.False(Constant.isPaused());
		// Quit unpauses and turns off the player's collider, and UIMain loads within 2.1 s.
		Assert.False(GameObject.Find("Player").collider.enabled);
		Run(2.1f);
		Assert.Equal("UIMain", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}
}
