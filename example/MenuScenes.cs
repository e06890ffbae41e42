// The start: the menus' scenes (UIMain, and the older flow's Episodes, SceneMenu and Arsenal), the
// mission's screens (top bar, pause, win or fail screen) for the mission scene, and the top bar's
// values for `show`.
using System.IO;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Maps each scene name to the method that builds it. UIMain and Arsenal take their keys from
	/// GameData.Scene, while Episodes and SceneMenu are keyed by literal strings.
	/// </summary>
	static partial void RegisterMenuScenes()
	{
		Engine.RegisterScene(GameData.Scene.SceneUIMain, UIMain);
		Engine.RegisterScene("Episodes", Episodes);
		Engine.RegisterScene("SceneMenu", SceneMenu);
		Engine.RegisterScene(GameData.Scene.Arsenal, Arsenal);
	}

	/// <summary>A button: pressing it sends the method to the target.</summary>
	static GameObject MenuButton(string name, Transform parent, Component target, string method)
	{
		// The button is a new child object rather than the target itself. Its tk2dUIItem names
		// target's GameObject and a method name, so the method is looked up by name when pressed
		// and is not checked here.
		GameObject go = Obj(name, parent);
		tk2dUIItem item = go.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target.gameObject;
		item.SendMessageOnClickMethodName = method;
		return go;
	}

	/// <summary>Buttons named by names under the parent, each sending the method format filled with its name.</summary>
	static Transform MenuButtons(Transform parent, Component target, string method, params string[] names)
	{
		// Each name becomes both the child's name and the {0} of the format: format
		// "On{0}CannonClicked" with "Yellow" gives a child named Yellow that sends
		// OnYellowCannonClicked. Returning parent lets a caller create a group and keep its
		// transform in one expression.
		foreach (string name in names) MenuButton(name, parent, target, string.Format(method, name));
		return parent;
	}

	/// <summary>Makes the object's own component its button: pressing sends the method to it.</summary>
	static void Pressable(Component target, string method)
	{
		// Unlike MenuButton, no child is made. The tk2dUIItem goes on target's own object, which
		// is also the receiver, so the pressed object and the one that gets the message are the
		// same.
		tk2dUIItem item = target.gameObject.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target.gameObject;
		item.SendMessageOnClickMethodName = method;
	}

	/// <summary>A screen that the router shows and hides: its managers on the object name + "Screen", its panel (hidden until shown) named name.</summary>
	static AppearDisappearScript MenuScreen(string name, Transform parent)
	{
		// Two objects are made. The screen object is left as Obj made it, while only the panel
		// beneath it is deactivated: name "Store" gives a StoreScreen object holding a hidden
		// Store panel.
		AppearDisappearScript screen = Obj(name + "Screen", parent).AddComponent<AppearDisappearScript>();
		screen.Panel = HiddenObj(name, screen.transform);
		return screen;
	}

	/// <summary>A screen that is its own panel, hidden until shown.</summary>
	static AppearDisappearScript MenuPanelScreen(string name, Transform parent)
	{
		// Here the AppearDisappearScript sits on the hidden panel itself, so the script's own
		// object starts inactive too, unlike MenuScreen, where only the child panel is hidden.
		GameObject go = HiddenObj(name, parent);
		AppearDisappearScript screen = go.AddComponent<AppearDisappearScript>();
		screen.Panel = go;
		return screen;
	}

	/// <summary>
	/// Deactivates the object right after creation, so components added to it or its children
	/// afterwards start inactive with it and get no Awake until it is activated.
	/// </summary>
	static GameObject HiddenObj(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Makes one child per name, in the order given, so index 0 of the result is the object for the
	/// first name.
	/// </summary>
	static GameObject[] MenuObjs(Transform parent, params string[] names)
	{
		return names.Select(n => Obj(n, parent)).ToArray();
	}

	/// <summary>
	/// Numbering starts at 1, not 0: prefix "SlotWeapon" with count 4 gives SlotWeapon1 to
	/// SlotWeapon4, and a count of 0 gives an empty array.
	/// </summary>
	static TextMesh[] MenuTexts(Transform parent, string prefix, int count)
	{
		return Enumerable.Range(1, count).Select(i => Text(prefix + i, parent)).ToArray();
	}

	// A tutorial highlight: hidden, with its statement and indicator.
	static GameObject Enforcer(string name, Transform parent, out TextMesh statement, out GameObject indicator)
	{
		// Only the highlight itself is hidden. Its statement text and indicator are created active
		// beneath it, so activating the highlight shows both, and the out parameters hand them
		// straight to the tutorial fields the caller names.
		GameObject go = HiddenObj(name, parent);
		statement = Text(name + "Statement", go.transform);
		indicator = Obj(name + "Indicator", go.transform);
		indicator.AddComponent<TutorialArrowAnimation>(); // the pointer pulses
		return go;
	}

	// ---- UIMain: the menus ----

	public static void UIMain()
	{
		// UIManager is the root of the menus, and every screen below is built under it and stored
		// in one of its fields. The tutorial manager is made first because most of the screen
		// builders write their buttons and enforcers into it.
		UIManager ui = Obj("UIManager").AddComponent<UIManager>();
		Transform root = ui.transform;
		MenusTutorialManager tutorial = Obj("MenusTutorial", root).AddComponent<MenusTutorialManager>();

		// Background is a MenuScreen, so anything built under its Panel, such as the scenery
		// cylinder, stays hidden until the router shows the Background screen.
		ui.Background = MenuScreen("Background", root);
		ui.Background.gameObject.AddComponent<BackgroundUIManager>();
		// the scenery cylinder turning behind the menus
		Obj("Cylinder", ui.Background.Panel.transform).AddComponent<CylinderRotate>();
		// Topbar has to run before the lines that follow, which read its Gold text for the
		// tutorial, add the callbacks to its screen object and put the buttons on its panel.
		ui.Topbar = Topbar(root);
		Transform top = ui.Topbar.Panel.transform;
		tutorial.GoldText = ui.Topbar.GetComponent<TopBarUIManager>().Gold;
		// TopbarCallbacks lives on the screen object, not on the hidden panel, and the four
		// buttons on the panel all send their messages to it.
		TopbarCallbacks topbar = ui.Topbar.gameObject.AddComponent<TopbarCallbacks>();
		topbar._UIManager = ui;
		MenuButton("CashAdd", top, topbar, "OnCashAddButtonPressed");
		MenuButton("GoldAdd", top, topbar, "OnGoldAddButtonPressed");
		MenuButton("EnergyAdd", top, topbar, "OnEnergyAddButtonPressed");
		// One button object serves as both the callbacks' BackButton and the tutorial's, so the
		// tutorial points at the same object that handles the press.
		topbar.BackButton = tutorial.BackButton = MenuButton("Back", top, topbar, "OnBackButtonPressed");
		tutorial.BackButtonEnforcer = Enforcer("BackEnforcer", top, out tutorial.BackButtonPanelStatement, out tutorial.BackButtonIndicator);
		TopBar bar = ui.Topbar.Panel.AddComponent<TopBar>();
		bar.slideInButton = Obj("SlideIn", top).AddComponent<tk2dSprite>();
		ui.Topbar.Panel.AddComponent<Animation>();

		// Workshop is built before MainMenu because MainMenu's manager keeps the WorkshopUIManager
		// that Workshop returns.
		WorkshopUIManager workshop = Workshop(ui, root, tutorial);
		MainMenu(ui, root, tutorial, workshop);
		Store(ui, root);
		ui.Options = MenuScreen("Options", root);
		// The Sound button's target is the top bar panel's TopBar component, so
		// OnMuteButtonPressed is received there rather than by an options script.
		MenuButton("Sound", ui.Options.Panel.transform, bar, "OnMuteButtonPressed");
		// Both shops use Shop and differ only in the method prefix: CashShop buttons send
		// BuyCashPack1 to 6, and GoldShop buttons send BuyGoldPack1 to 6.
		ui.CashPurchaseView = Shop("CashShop", root, "BuyCashPack");
		ui.CoinPurchaseView = Shop("GoldShop", root, "BuyGoldPack");
		EnergyRefill(ui, root);
		Levels(ui, root, tutorial);
		Achievements(ui, root);
		DailyGift(ui, root);
		MenuServices(ui, root, bar);

		// The rate window is a hidden child of an active RateUsManager object, and it carries a
		// fixed English prompt.
		RateUsManager rateUs = Obj("RateUs", root).AddComponent<RateUsManager>();
		rateUs.RateUsWindow = HiddenObj("RateUsWindow", rateUs.transform);
		Text("RateUsText", rateUs.RateUsWindow.transform, "Enjoying the game? Rate us!");
	}

	// The top bar with its values: cash, gold, level and its bar, energy and its bar.
	static AppearDisappearScript Topbar(Transform root)
	{
		// The value texts sit on the hidden panel while TopBarUIManager sits on the screen object,
		// so the manager holds references to texts that stay inactive until the screen is shown.
		AppearDisappearScript screen = MenuScreen("Topbar", root);
		TopBarUIManager values = screen.gameObject.AddComponent<TopBarUIManager>();
		Transform t = screen.Panel.transform;
		values.Cash = Text("Cash", t);
		values.Gold = Text("Gold", t);
		values.Level = Text("Level", t);
		values.Energy = Text("Energy", t);
		values.EnergyBar = Obj("EnergyBar", t);
		values.LevelBar = Obj("LevelBar", t);
		return screen;
	}

	static void MainMenu(UIManager ui, Transform root, MenusTutorialManager tutorial, WorkshopUIManager workshop)
	{
		// MainMenuUIManager and MainMenuCallbacks share the screen object. Every button on the
		// panel sends to the callbacks, which reach the other screens through ui.
		ui.MainMenu = MenuScreen("MainMenu", root);
		Transform t = ui.MainMenu.Panel.transform;
		MainMenuUIManager menu = ui.MainMenu.gameObject.AddComponent<MainMenuUIManager>();
		menu._WorkshopUIManager = workshop;
		// The helicopters are listed as Littlebird, Kawasaki, Hind, Apache, the same order used by
		// the Workshop and Store lists, so one index names the same helicopter in all three.
		menu.Helis = MenuObjs(t, "MenuLittlebird", "MenuKawasaki", "MenuHind", "MenuApache");
		MainMenuCallbacks callbacks = ui.MainMenu.gameObject.AddComponent<MainMenuCallbacks>();
		callbacks._UIManager = ui;
		// Play's button is kept in the tutorial, and the glow is made its child so it sits on and
		// moves with the button.
		tutorial.PlayButton = MenuButton("Play", t, callbacks, "OnMainMenuPlayClicked");
		// the glow fading in and out over Play, the logo with its glare
		Obj("PlayGlow", tutorial.PlayButton.transform).AddComponent<tk2dSprite>().gameObject.AddComponent<FadeInAndOutAnimation>();
		Obj("Logo", t).AddComponent<tk2dSprite>().gameObject.AddComponent<LogoGlare>();
		tutorial.WorkshopButton = MenuButton("WorkshopButton", t, callbacks, "OnMainMenuWorkshopClicked");
		MenuButton("StoreButton", t, callbacks, "OnMainMenuStoreClicked");
		MenuButton("OptionsButton", t, callbacks, "OnMainMenuOptionsClicked");
		MenuButton("OffersButton", t, callbacks, "OnMainMenuOffersClicked");
		// Both enforcers sit on the main menu panel as siblings of the buttons they point at, and
		// they start hidden like every Enforcer.
		tutorial.PlayButtonEnforcer = Enforcer("PlayEnforcer", t, out tutorial.PlayButtonPanelStatement, out tutorial.PlayButtonIndicator);
		tutorial.WorkshopButtonEnforcer = Enforcer("WorkshopEnforcer", t, out tutorial.WorkshopButtonPanelStatement, out tutorial.WorkshopButtonIndicator);
	}

	static WorkshopUIManager Workshop(UIManager ui, Transform root, MenusTutorialManager tutorial)
	{
		// The four tabs send to WorkshopCallbacks. The option panels are later listed in the same
		// order the tabs are created: cannons, rockets, bombs, slots.
		ui.Workshop = MenuScreen("Workshop", root);
		Transform t = ui.Workshop.Panel.transform;
		WorkshopUIManager workshop = ui.Workshop.gameObject.AddComponent<WorkshopUIManager>();
		WorkshopCallbacks callbacks = ui.Workshop.gameObject.AddComponent<WorkshopCallbacks>();
		callbacks._UIManager = ui;
		callbacks.UIManager = workshop;
		MenuButton("CannonTab", t, callbacks, "OnCannonSelected");
		tutorial.RocketButton = MenuButton("RocketTab", t, callbacks, "OnRocketSelected");
		MenuButton("BombTab", t, callbacks, "OnBombSelected");
		MenuButton("SlotsTab", t, callbacks, "OnExtraSlotSelected");
		tutorial.RocketButtonEnforcer = Enforcer("RocketEnforcer", t, out tutorial.RocketButtonPanelStatement, out tutorial.RocketButtonIndicator);

		// Each group is a plain object under the panel, filled with buttons by name. Cannons gives
		// children Yellow, Orange, Red and Blue, sending OnYellowCannonClicked and so on.
		Transform cannons = MenuButtons(Obj("Cannons", t).transform, callbacks, "On{0}CannonClicked", "Yellow", "Orange", "Red", "Blue");
		Transform rockets = MenuButtons(Obj("Rockets", t).transform, callbacks, "On{0}RocketClicked", "Starter", "Intermediate", "Advanced", "Expert");
		// FindChild looks up the Starter button, which MenuButtons has just made, by its name
		// among the Rockets group's children.
		tutorial.StarterPackButton = rockets.FindChild("Starter").gameObject;
		// These four enforcers are children of the Rockets group, beside the starter, buy and
		// upgrade buttons they point at.
		tutorial.StarterPackButtonEnforcer = Enforcer("StarterEnforcer", rockets, out tutorial.StarterPackButtonPanelStatement, out tutorial.StarterPackButtonIndicator);
		tutorial.GoldIncrementEnforcer = Enforcer("GoldEnforcer", rockets, out tutorial.GoldIncrementPanelStatement, out tutorial.GoldIncrementIndicator);
		tutorial.StarterRocketPackBuyEnforcer = Enforcer("BuyEnforcer", rockets, out tutorial.BuyButtonPanelStatement, out tutorial.BuyButtonIndicator);
		tutorial.StarterRocketPackUpgradeEnforcer = Enforcer("UpgradeEnforcer", rockets, out tutorial.UpgradeButtontPanelStatement, out tutorial.UpgradeButtonIndicator);
		Transform bombs = MenuButtons(Obj("Bombs", t).transform, callbacks, "On{0}BombClicked", "Small", "Medium", "Large", "Giant");
		// The format here is "On{0}", so the slot buttons send OnSlot1 to OnSlot4, OnBombSlot and
		// OnRocketSlot.
		Transform slots = MenuButtons(Obj("Slots", t).transform, callbacks, "On{0}", "Slot1", "Slot2", "Slot3", "Slot4", "BombSlot", "RocketSlot");
		// Only four slot texts are made, SlotWeapon1 to SlotWeapon4. The BombSlot and RocketSlot
		// buttons get none.
		workshop.SlotTexts = MenuTexts(slots, "SlotWeapon", 4);
		workshop.OptionPanels = new[] { cannons.gameObject, rockets.gameObject, bombs.gameObject, slots.gameObject };

		// The buy buttons are indexed cannon, rocket, bomb, matching the first three OptionPanels,
		// and the assignment inside the array also gives the rocket one to the tutorial.
		// UpgradeButtons has only two entries, cannon and rocket.
		workshop.BuyButtons = new[] { MenuButton("BuyCannon", cannons, callbacks, "OnCannonBuyButton"), tutorial.BuyButton = MenuButton("BuyRocket", rockets, callbacks, "OnRocketBuyButton"), MenuButton("BuyBomb", bombs, callbacks, "OnBombBuyButton") };
		workshop.UpgradeButtons = new[] { MenuButton("UpgradeCannon", cannons, callbacks, "OnCannonUpgradeButton"), tutorial.UpgradeButton = MenuButton("UpgradeRocket", rockets, callbacks, "OnRocketUpgradeButton") };
		workshop.ItemName = Text("Item", t);
		workshop.Cost = Text("Cost", t);
		workshop.SelectedIcon = Obj("Chosen", t);
		// The CHOSEN label is a child of SelectedIcon, so hiding or moving the icon also hides or
		// moves the label.
		Text("ChosenText", workshop.SelectedIcon.transform, "CHOSEN");
		workshop.AttackBar = Obj("AttackBar", t);
		workshop.Helis = MenuObjs(t, "WorkshopLittlebird", "WorkshopKawasaki", "WorkshopHind", "WorkshopApache");
		workshop.PlayButton = MenuButton("WorkshopPlay", t, callbacks, "OnPlay");
		return workshop;
	}

	static void Store(UIManager ui, Transform root)
	{
		// StoreCallbacks is given both the router and the store's manager. The selection buttons
		// send OnLittlebirdSelected through OnApacheSelected, in the same order as store.Helis.
		ui.Store = MenuScreen("Store", root);
		Transform t = ui.Store.Panel.transform;
		StoreUIManager store = ui.Store.gameObject.AddComponent<StoreUIManager>();
		StoreCallbacks callbacks = ui.Store.gameObject.AddComponent<StoreCallbacks>();
		callbacks._UIManager = ui;
		callbacks._StoreUIManager = store;
		store.Helis = MenuObjs(t, "StoreLittlebird", "StoreKawasaki", "StoreHind", "StoreApache");
		MenuButtons(t, callbacks, "On{0}Selected", "Littlebird", "Kawasaki", "Hind", "Apache");
		store.Price = Text("HeliPrice", t);
		store.BuyButton = MenuButton("BuyHeli", t, callbacks, "OnBuyButtonClicked");
		store.SelectButton = MenuButton("SelectHeli", t, callbacks, "OnSelectClicked");
		// As in the workshop, the EQUIPPED label is a child of the icon and goes wherever the icon
		// goes.
		store.SelectedIcon = Obj("Equipped", t);
		Text("EquippedText", store.SelectedIcon.transform, "EQUIPPED");
	}

	// A shop of six real-money packs, its buttons named prefix1..6.
	static AppearDisappearScript Shop(string name, Transform root, string method)
	{
		// The format is just "{0}", so each child is named exactly like the method it sends:
		// method "BuyCashPack" gives children BuyCashPack1 to BuyCashPack6. inAppPrices starts as
		// an empty array.
		AppearDisappearScript shop = MenuScreen(name, root);
		CashCoinCallbacks callbacks = shop.gameObject.AddComponent<CashCoinCallbacks>();
		callbacks.inAppPrices = new CashCoinCallbacks.InappProduct[0];
		MenuButtons(shop.Panel.transform, callbacks, "{0}", Enumerable.Range(1, 6).Select(i => method + i).ToArray());
		return shop;
	}

	static void EnergyRefill(UIManager ui, Transform root)
	{
		// This dialog uses tk2dButton rather than tk2dUIItem, so its two buttons are wired by hand
		// instead of through MenuButton. Both send to the refill callbacks on the screen object.
		ui.EnergyRefillDialog = MenuScreen("EnergyDialog", root);
		EnergyRefillCallbacks refill = ui.EnergyRefillDialog.gameObject.AddComponent<EnergyRefillCallbacks>();
		refill._UIManager = ui;
		refill.EnergyRefillStatement = Text("EnergyStatement", ui.EnergyRefillDialog.Panel.transform);
		refill.PositiveButton = Obj("RefillNow", ui.EnergyRefillDialog.Panel.transform).AddComponent<tk2dButton>();
		refill.PositiveButton.sendMessageTarget = refill.gameObject;
		refill.PositiveButton.SendMessageOnClickMethodName = "OnPositiveButton";
		refill.NegativeButton = Obj("RefillCancel", ui.EnergyRefillDialog.Panel.transform).AddComponent<tk2dButton>();
		refill.NegativeButton.sendMessageTarget = refill.gameObject;
		refill.NegativeButton.SendMessageOnClickMethodName = "OnNegativeButton";
	}

	// The mission list: missions 1..10, each showing its played, current or locked state.
	static void Levels(UIManager ui, Transform root, MenusTutorialManager tutorial)
	{
		ui.LevelScreen = MenuScreen("Missions", root);
		LevelButtonsInitializer list = Obj("MissionList", ui.LevelScreen.Panel.transform).AddComponent<LevelButtonsInitializer>();
		tutorial.LevelScroll = list.gameObject.AddComponent<tk2dUIScrollableArea>();
		// There are exactly ten missions, numbered from 1. Each gets three state children, and
		// only the played and current ones are buttons.
		for (int i = 1; i <= 10; i++)
		{
			// Each LevelButtonController is both the parent of its state objects and the target of
			// their presses, and level holds its 1-based number.
			LevelButtonController mission = Obj("Mission" + i, list.transform).AddComponent<LevelButtonController>();
			mission.level = i;
			// the press belongs to the played and current states: a locked mission has nothing to press
			mission.playedState = MenuButton("Mission" + i + "Played", mission.transform, mission, "OnLevelSelected");
			Text("Mission" + i + "PlayedText", mission.playedState.transform, "played");
			mission.currentState = MenuButton("Mission" + i + "Current", mission.transform, mission, "OnLevelSelected");
			Text("Mission" + i + "CurrentText", mission.currentState.transform, "current");
			mission.lockedState = Obj("Mission" + i + "Locked", mission.transform);
			Text("Mission" + i + "LockedText", mission.lockedState.transform, "locked");
		}
		// GetChild(0) is Mission1 because the loop creates the missions in order as the list's
		// children. Adding a child ahead of them would point the tutorial at a different object.
		tutorial.LevelOneIcon = list.transform.GetChild(0).gameObject;
		// The mission-one enforcer is placed on the Missions panel, not inside the scrollable
		// list.
		tutorial.LevelOneSelectionEnforcer = Enforcer("MissionOneEnforcer", ui.LevelScreen.Panel.transform, out tutorial.LevelSelectiontPanelStatement, out tutorial.LevelSelectionIndicator);
	}

	static void Achievements(UIManager ui, Transform root)
	{
		// The achievement screen is a panel screen under the Achievements object, stored both in
		// the router and, as a GameObject, in AchievementsUIManager. The level-up screen is a
		// plain hidden object, not a router screen.
		AchievementsUIManager achievements = Obj("Achievements", root).AddComponent<AchievementsUIManager>();
		AchievementsCallbacks callbacks = achievements.gameObject.AddComponent<AchievementsCallbacks>();
		ui.AchievementScreen = MenuPanelScreen("AchievementScreen", achievements.transform);
		achievements.AchievementScreen = ui.AchievementScreen.gameObject;
		Transform screen = achievements.AchievementScreen.transform;
		// Twenty icons, AchievementIcon0 to AchievementIcon19, all start hidden. ShowMenus lists
		// the ones that are active while the screen is showing.
		achievements.AchievementIcons = Enumerable.Range(0, 20).Select(i => HiddenObj("AchievementIcon" + i, screen)).ToArray();
		achievements.AchievementTitle = Text("AchievementTitle", screen);
		achievements.RewardAmount = Text("AchievementReward", screen);
		MenuButton("AchievementOk", screen, callbacks, "OnAchievementAcknowledgeClicked");
		achievements.LevelUpScreen = HiddenObj("LevelUpScreen", achievements.transform);
		achievements.LevelNumber = Text("LevelUpNumber", achievements.LevelUpScreen.transform);
		achievements.LevelRewardValue = Text("LevelUpReward", achievements.LevelUpScreen.transform);
		MenuButton("LevelUpOk", achievements.LevelUpScreen.transform, callbacks, "OnLevelUpAcknowledgeClicked");
	}

	static void DailyGift(UIManager ui, Transform root)
	{
		// The whole gift object starts hidden with DailyGiftManager on it. Its exit and load
		// panels are created active beneath it, so they appear as soon as the gift object is
		// activated.
		ui.DailyGift = HiddenObj("DailyGift", root).AddComponent<DailyGiftManager>();
		Transform t = ui.DailyGift.transform;
		ui.DailyGift.DailyGiftExitPanel = Obj("GiftExitPanel", t);
		ui.DailyGift.DailyGiftLoadPanel = Obj("GiftPanel", t);
		Text("DayText", ui.DailyGift.DailyGiftLoadPanel.transform);
		Text("GiftCount", ui.DailyGift.DailyGiftLoadPanel.transform);
		Obj("GiftSprite", ui.DailyGift.DailyGiftLoadPanel.transform).AddComponent<tk2dSprite>();
		// The close button is a direct child of the gift object, outside both panels, and it sends
		// to the manager.
		MenuButton("GiftClose", t, ui.DailyGift, "OnCloseButtonPressed");
	}

	// ---- the mission's screens ----

	/// <summary>
	/// The mission's screens under a UIManager for its scripts (HUDHandler, PlayerControlScript,
	/// PauseScript): the top bar, the pause screen and the win or fail screen.
	/// </summary>
	public static UIManager MissionScreens(Transform parent)
	{
		// A second UIManager, for the mission scene, holding only some of the menus' screens.
		// Background and Topbar here are bare MenuScreens with no managers or value texts.
		UIManager ui = Obj("UIManager", parent).AddComponent<UIManager>();
		ui.Background = MenuScreen("Background", ui.transform);
		// The top bar over the pause screen shows no values: the level-up happens in the menus.
		ui.Topbar = MenuScreen("Topbar", ui.transform);
		// PauseScreen is its own panel, so PauseUIComponent and PausePanelScript sit on the hidden
		// object, and the Paused text, the wait and the buttons are its children.
		ui.PauseScreen = MenuPanelScreen("PauseScreen", ui.transform);
		ui.PauseScreen.gameObject.AddComponent<PauseUIComponent>();
		PausePanelScript pause = ui.PauseScreen.gameObject.AddComponent<PausePanelScript>();
		Text("Paused", pause.transform, "PAUSED");
		// the wait while the menus load, with its spinner
		UI2dRotation spinner = Obj("WaitSpinner", HiddenObj("BGWait", pause.transform).transform).AddComponent<UI2dRotation>();
		// The spinner turns about Vector3.forward, the axis into the screen, so it rotates in the
		// screen plane.
		spinner.RotationAxis = Vector3.forward;
		spinner.RotationSpeed = 180;
		// Methods are matched by name, so onResumePressed and onMainMenuPressed must match
		// PausePanelScript's methods exactly, case included.
		MenuButton("Resume", pause.transform, pause, "onResumePressed");
		MenuButton("Quit", pause.transform, pause, "onMainMenuPressed");
		ui.FailComplete = FailCompleteScreen(ui.transform);
		return ui;
	}

	/// <summary>
	/// The mission's win or fail screen (hidden): title, score, rewards, the continue button and the
	/// weapon offer with its buy button.
	/// </summary>
	public static AppearDisappearScript FailCompleteScreen(Transform parent)
	{
		// The screen is its own hidden panel, and FailCompleteUIManager holds its texts. The offer
		// below points back to it through lvlCompleteScript, so each holds the other.
		AppearDisappearScript screen = MenuPanelScreen("FailComplete", parent);
		FailCompleteUIManager end = screen.gameObject.AddComponent<FailCompleteUIManager>();
		end.Title = Text("EndTitle", screen.transform);
		end.Score = Text("EndScore", screen.transform);
		end.XPReward = Text("EndXP", screen.transform);
		end.GoldReward = Text("EndGold", screen.transform);
		end.CashReward = Text("EndCash", screen.transform);
		MenuButton("Continue", screen.transform, end, "OnContinueClicked");
		LevelCompleteStoreScript offer = Obj("WeaponOffer", screen.transform).AddComponent<LevelCompleteStoreScript>();
		end.WeaponOffer = offer;
		offer.lvlCompleteScript = end;
		// The offer lists four weapons: RocketI, TrackerGun, LaserPallets and DiamondShot. The
		// Arsenal's weapon list has only the first three.
		offer.weaponsOrderedList = new[] { Constant.Player_Secondary_Weapon_Type.RocketI, Constant.Player_Secondary_Weapon_Type.TrackerGun, Constant.Player_Secondary_Weapon_Type.LaserPallets, Constant.Player_Secondary_Weapon_Type.DiamondShot };
		// The offer's wait object starts hidden, while the card and the two buttons beside it are
		// active.
		offer.BGWait = HiddenObj("OfferWait", offer.transform);
		offer.WeaponView = WeaponCard("Offer", offer.transform);
		MenuButton("BuyOffer", offer.transform, offer, "onBuyPressed");
		MenuButton("CloseOffer", offer.transform, offer, "onClosePressed");
		return screen;
	}

	// A weapon's card: image, name, price (with its cash icon), details, count, selected badge and buy button.
	static GameObject WeaponCard(string prefix, Transform parent)
	{
		// Only the card is named with the prefix, giving OfferWeapon or StoreWeapon. Its children
		// share names such as CashText and BuyText across cards.
		GameObject card = Obj(prefix + "Weapon", parent);
		Text("CashText", card.transform);
		Obj("CashIcon", card.transform);
		Obj("WeaponImg", card.transform).AddComponent<tk2dSprite>();
		Text("WeaponText", card.transform);
		Text("WeaponDetails", card.transform);
		Text("WeaponCountText", card.transform);
		// BtnSelected is a fixed SELECTED text, and BuyText is a child of the BuyButton object
		// rather than of the card.
		Text("BtnSelected", card.transform, "SELECTED");
		Text("BuyText", Obj("BuyButton", card.transform).transform);
		return card;
	}

	// ---- the older flow: episodes, the episode menu with its weapon store, the Arsenal ----

	/// <summary>The episode list: button n opens the episode menu on episode n.</summary>
	public static void Episodes()
	{
		// Five buttons named 1 to 5. Each EpisodeButtonScript is made pressable on its own object
		// and sends itself onPlayPressed.
		GameObject list = Obj("Episodes");
		for (int ep = 1; ep <= 5; ep++)
		{
			Pressable(Obj(ep.ToString(), list.transform).AddComponent<EpisodeButtonScript>(), "onPlayPressed");
		}
	}

	public static void SceneMenu()
	{
		// The in-app screen is built first and its object handed to UIMainMenu. Then come the
		// episode menu, whose PlayScreen becomes playScreen, the weapon store and the story panel.
		UIMainMenu menu = Obj("UIMainMenu").AddComponent<UIMainMenu>();
		Transform root = menu.transform;
		menu.inAppScreen = InAppScreen(root).gameObject;
		menu.playScreen = EpisodeMenu(menu, root);
		WeaponStore(root);
		StoryLinePAnel story = Obj("StoryLine", root).AddComponent<StoryLinePAnel>();
		story.storyLineText = Text("Story", story.transform);
		story.epImage = Obj("EpisodeImage", story.transform).AddComponent<tk2dSprite>();
		// okButton is created and then deactivated, so the story panel starts without its button.
		story.okButton = MenuButton("StoryOk", story.transform, story, "onOkButtonPressed");
		story.okButton.SetActive(false);
	}

	// The in-app screen: the cash packs, and the back button sent to the screen's parent.
	static InAppScreenHandler InAppScreen(Transform parent)
	{
		// The screen object is hidden with its handler on it. Its six pack buttons send
		// BuyCashPack1 to BuyCashPack6, the same names as UIMain's CashShop.
		InAppScreenHandler screen = HiddenObj("InAppScreen", parent).AddComponent<InAppScreenHandler>();
		CashCoinCallbacks packs = screen.gameObject.AddComponent<CashCoinCallbacks>();
		packs.inAppPrices = new CashCoinCallbacks.InappProduct[0];
		for (int i = 1; i <= 6; i++) MenuButton("InAppCash" + i, screen.transform, packs, "BuyCashPack" + i);
		Text("InAppTitle", screen.transform, "Get more cash");
		return screen;
	}

	static PlayScreen EpisodeMenu(UIMainMenu menu, Transform root)
	{
		PlayScreen play = Obj("PlayScreen", root).AddComponent<PlayScreen>();
		Transform t = play.transform;
		play.gameObject.AddComponent<Animation>();
		play.mainMenu = menu;
		// Five episode names in order, so index 0 names episode 1. This matches the five buttons
		// of the Episodes scene.
		play.EpisodeNames = new[] { "Cold Wars", "Atlantic Water Wall", "Retaliation in US", "Counter Measures", "Pyramid Mystery" };
		play.EpisodeTitle = Text("EpisodeTitle", t).gameObject;
		play.EpisodePanel = Obj("EpisodePanel", t);
		Obj("EpisodeBG", play.EpisodePanel.transform).AddComponent<tk2dSprite>();
		play.EpisodeBars = Obj("EpisodeBars", t);
		play.EpisodeBars.AddComponent<Animation>();
		play.PlayerObject = Obj("PlayerPlane", t);
		Obj("Engine1", play.PlayerObject.transform).AddComponent<Animation>();
		Obj("Engine2", play.PlayerObject.transform).AddComponent<Animation>();
		play.Gate = Obj("Gate", t);
		Obj("LeftGate", play.Gate.transform).AddComponent<Animation>();
		Obj("RightGate", play.Gate.transform).AddComponent<Animation>();
		play.GateOpen = Obj("GateSound", t).AddComponent<AudioSource>();
		play.TakeOff = Obj("TakeOffSound", t).AddComponent<AudioSource>();
		play.UnlockEpisodePanel = HiddenObj("UnlockEpisode", t);
		MenuButton("BtnUnlockEp", play.UnlockEpisodePanel.transform, play, "onUnlockEpisodePressed");
		Text("UnlockEpText", play.UnlockEpisodePanel.transform);
		MenuButton("CloseUnlock", play.UnlockEpisodePanel.transform, play, "closeUnlockEpisodePanel");
		play.GameTypeRoot = Obj("GameType", t);
		MenuButton("Campaign", play.GameTypeRoot.transform, play, "onCompaignPressed");
		MenuButton("Survival", play.GameTypeRoot.transform, play, "onSurvivalSelected");
		// PlayButton and BackButton are created and then deactivated, so the menu starts without
		// them.
		play.PlayButton = MenuButton("SurvivalPlay", t, play, "LoadLevel");
		play.PlayButton.SetActive(false);
		play.BackButton = MenuButton("EpisodesBack", t, play, "onBackPressed");
		play.BackButton.SetActive(false);
		play.SelectEpisodePanel = HiddenObj("SelectEpisode", t);
		MenuButton("NextEpisode", play.SelectEpisodePanel.transform, play, "onNextEpisodeButtonPressed");
		MenuButton("PreviousEpisode", play.SelectEpisodePanel.transform, play, "onPreviousEpisodeButtonPressed");
		MenuButton("LockedEpisode", play.SelectEpisodePanel.transform, play, "showUnlockEpisodePanel");
		play.ShowLevelBtn = MenuButton("ShowLevels", t, play, "onSelectEpisodeButtonPressed");
		MenuButton("OpenEpisodes", t, play, "onPlayButtonPressed");
		MenuButton("MenuButton", t, play, "onBackPressedNew");
		MenuButton("OpenStore", t, play, "onStoreButtonPressed");
		// The level panel starts hidden and carries AnimatedMoveToPosition on itself.
		play.LevelPanel = HiddenObj("LevelPanel", t);
		play.LevelPanel.AddComponent<AnimatedMoveToPosition>();
		// Three levels per episode. Each is a LevelButtonScript object named 1 to 3, holding its
		// button, a levelLocked marker, a caption and three star texts.
		for (int lvl = 1; lvl <= 3; lvl++)
		{
			LevelButtonScript level = Obj(lvl.ToString(), play.LevelPanel.transform).AddComponent<LevelButtonScript>();
			level.PlayView = play;
			MenuButton("Level" + lvl, level.transform, level, "onLevelButtonPressed");
			Obj("levelLocked", level.transform);
			Text("LvlText", level.transform, "Level " + lvl);
			// MenuTexts makes Star1 to Star3, and each is then set to "*".
			foreach (TextMesh star in MenuTexts(Obj("Stars", level.transform).transform, "Star", 3)) star.text = "*";
		}
		return play;
	}

	// The weapon store: its main view, the weapon carousel and the plane upgrades, sliding between positions 0 and 1.
	static void WeaponStore(Transform root)
	{
		StoreMain store = Obj("WeaponStore", root).AddComponent<StoreMain>();
		Transform t = store.transform;
		store.cashText = Text("StoreCash", t);
		store.coinsText = Text("StoreCoins", t);
		// Each view is a MenuSlider, so the main, weapon and upgrade views all get the same two
		// positions.
		store.StoreMainView = MenuSlider("StoreMainView", t);
		store.StoreWeapon = MenuSlider("StoreWeapons", t);
		store.StoreUpgrades = MenuSlider("StoreUpgrades", t);
		MenuButton("Weapons", store.StoreMainView.transform, store, "showWeaponsView");
		MenuButton("Upgrades", store.StoreMainView.transform, store, "showUpgradeView");
		store.WeaponView = WeaponCard("Store", store.StoreWeapon.transform);
		MenuButton("NextWeapon", store.StoreWeapon.transform, store, "weaponNextPressed");
		MenuButton("PreviousWeapon", store.StoreWeapon.transform, store, "weaponPreviousPressed");
		MenuButton("BuyWeapon", store.StoreWeapon.transform, store, "buyWeaponPressed");
		MenuButton("WeaponsBack", store.StoreWeapon.transform, store, "backFromWeaponsView");
		MenuButton("UpgradesBack", store.StoreUpgrades.transform, store, "backFromUpgradeView");
		// The store has a single upgrade row, Armor, with a bar of five segments.
		UpgradeItem<UpgradeAttribute>("Armor", Constant.Upgrades.Armor, store, store.StoreUpgrades.transform, 5);
	}

	static GameObject MenuSlider(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		// The second position lies 480 units to the left of the first, so a view moved to index 1
		// sits at x = -480 relative to index 0.
		go.AddComponent<AnimateTweenUsingPositionArray>().positions = new[] { Vector3.zero, new Vector3(-480, 0, 0) };
		return go;
	}

	// A plane attribute's upgrade: its cost, its bar of segments (or one bar) and its buy button.
	static T UpgradeItem<T>(string name, Constant.Upgrades attribute, StoreMain store, Transform parent, int segments) where T : UpgradeAttribute
	{
		// One generic builder serves both UpgradeAttribute and UpgradeAttributeNewFlow, and every
		// item starts at CostInCoins 100. The store parameter also accepts the StoreUpgradeFlow
		// that Arsenal passes.
		T upgrade = Obj(name, parent).AddComponent<T>();
		upgrade.Attribute = attribute;
		upgrade.CostInCoins = 100;
		upgrade.storeView = store;
		Text("CostText", upgrade.transform);
		upgrade.UpgradeBar = Obj(name + "Bar", upgrade.transform);
		// Five segments give sprites named like ArmorSegment0 to ArmorSegment4 under the bar. With
		// 1, a single sprite forms the whole bar.
		for (int i = 0; i < segments; i++) Obj(name + "Segment" + i, upgrade.UpgradeBar.transform).AddComponent<tk2dSprite>();
		MenuButton(name + "Buy", upgrade.transform, upgrade, "buyUpgradePressed");
		return upgrade;
	}

	/// <summary>The loadout before a mission: plane, secondary weapon, launch.</summary>
	public static void Arsenal()
	{
		ArsenalHandler arsenal = Obj("Arsenal").AddComponent<ArsenalHandler>();
		Transform root = arsenal.transform;
		arsenal.mainCamera = Obj("ArsenalCamera", root);
		arsenal.cashText = Text("ArsenalCash", root);
		arsenal.coinText = Text("ArsenalCoins", root);
		// Next's button object is kept because each plane button receives it as nextButton.
		GameObject next = MenuButton("Next", root, arsenal, "NextButtonPressed");
		MenuButton("ArsenalBack", root, arsenal, "BackButtonPressed");
		MenuButton("Refill", root, arsenal, "onRefillPressed");
		// The refill popup starts hidden, while both of its panels are active beneath it. The
		// message text sits on the not-filled panel.
		FuelRefillPopUp refill = HiddenObj("RefillPopup", root).AddComponent<FuelRefillPopUp>();
		arsenal.refillPopup = refill.gameObject;
		refill.fuelFilledPanel = Obj("FuelFull", refill.transform);
		refill.fuelNotFilledPanel = Obj("FuelNotFull", refill.transform);
		refill.messageText = Text("FuelMessage", refill.fuelNotFilledPanel.transform);
		MenuButton("ClosePopup", refill.transform, arsenal, "onPopupClosePressed");

		// One in-app screen serves the whole Arsenal. The upgrade flow, the plane handler and the
		// weapon handler all receive it, and its InAppBack button sends BackButtonPressed to the
		// upgrade flow.
		InAppScreenHandler inApp = InAppScreen(root);
		StoreUpgradeFlow upgrades = Obj("PlaneUpgrades", root).AddComponent<StoreUpgradeFlow>();
		upgrades.cashText = arsenal.cashText;
		upgrades.coinsText = arsenal.coinText;
		upgrades.inAppScreen = inApp;
		MenuButton("InAppBack", inApp.transform, upgrades, "BackButtonPressed");

		PlaneSelectionHandler planes = Obj("Planes", root).AddComponent<PlaneSelectionHandler>();
		arsenal.planeHandler = planes;
		upgrades.planeSelection = planes;
		planes.camera = Obj("PlaneCamera", planes.transform);
		planes.plane = Obj("Plane", planes.transform).AddComponent<tk2dSprite>();
		// the plane's camera orbits it
		CameraRotation orbit = planes.camera.AddComponent<CameraRotation>();
		// The orbit targets the plane sprite's transform, which is created just above, so the
		// plane must exist before the camera is set up.
		orbit.Target = planes.plane.transform;
		orbit.Speed = 20;
		Obj("Canon", planes.plane.transform).AddComponent<Cannon>();
		planes.plane2 = Obj("Plane2", planes.transform).AddComponent<tk2dSprite>();
		planes.unlockUI = HiddenObj("UnlockPlane", planes.transform);
		planes.price = Text("PlanePrice", planes.unlockUI.transform);
		MenuButton("BuyPlane", planes.unlockUI.transform, planes, "PlanePurchaseClicked");
		planes.inAppScreen = inApp.gameObject;
		planes.disableUpgrades = HiddenObj("UpgradesDisabled", planes.transform);
		planes.trialJetPopUp = HiddenObj("TrialPopup", planes.transform);
		GameObject attributes = Obj("Attributes", planes.transform);
		// The armor upgrade here is a single-segment UpgradeAttributeNewFlow. newCostMul is set
		// after UpgradeItem has already set CostInCoins to 100.
		UpgradeAttributeNewFlow armor = UpgradeItem<UpgradeAttributeNewFlow>("PlaneArmor", Constant.Upgrades.Armor, upgrades, attributes.transform, 1);
		armor.newCostMul = 1.2;
		// Four plane buttons, Heli1 to Heli4, with ids i - 1: Heli1 gets PlayerPlane value 0 and
		// Heli4 gets 3. planes.buttons holds each button's tk2dSprite, not its handler.
		planes.buttons = Enumerable.Range(1, 4).Select(i => PlaneButton("Heli" + i, planes, (Constant.PlayerPlane)(i - 1), attributes, next)).ToArray();

		SecondarySelectionHandler weapons = Obj("Secondaries", root).AddComponent<SecondarySelectionHandler>();
		arsenal.secondaryHandler = weapons;
		weapons.camera = Obj("WeaponCamera", weapons.transform);
		weapons.price = Text("WeaponPrice", weapons.transform);
		weapons.selectedIcon = Obj("WeaponEquipped", weapons.transform);
		Text("WeaponEquippedText", weapons.selectedIcon.transform, "EQUIPPED");
		weapons.inAppScreen = inApp.gameObject;
		// Three weapon types, each button object named after its type, for example RocketI.
		Constant.Player_Secondary_Weapon_Type[] types = { Constant.Player_Secondary_Weapon_Type.RocketI, Constant.Player_Secondary_Weapon_Type.TrackerGun, Constant.Player_Secondary_Weapon_Type.LaserPallets };
		weapons.buttons = types.Select(type => WeaponButton(type, weapons)).ToArray();
		// ChooseWeapon sends onSecondarySelected to the ArsenalHandler rather than to the weapon
		// selection handler.
		MenuButton("ChooseWeapon", weapons.transform, arsenal, "onSecondarySelected");
	}

	static tk2dSprite PlaneButton(string name, PlaneSelectionHandler planes, Constant.PlayerPlane plane, GameObject attributes, GameObject next)
	{
		// A plane button sets handler and planeId, sets secondaryType to None and sends
		// onButtonPressed. WeaponButton instead sets handlerSecondary and its type and sends
		// onButtonPressedSecondary.
		PlaneSelectionButtonHandler button = Obj(name, planes.transform).AddComponent<PlaneSelectionButtonHandler>();
		button.bg = button.gameObject.AddComponent<tk2dSprite>();
		button.handler = planes;
		button.planeId = plane;
		button.secondaryType = Constant.Player_Secondary_Weapon_Type.None;
		button.AttributeUI = attributes;
		button.nextButton = next;
		Pressable(button, "onButtonPressed");
		return button.bg;
	}

	static tk2dSprite WeaponButton(Constant.Player_Secondary_Weapon_Type type, SecondarySelectionHandler weapons)
	{
		PlaneSelectionButtonHandler button = Obj(type.ToString(), weapons.transform).AddComponent<PlaneSelectionButtonHandler>();
		button.bg = button.gameObject.AddComponent<tk2dSprite>();
		button.handlerSecondary = weapons;
		button.secondaryType = type;
		Pressable(button, "onButtonPressedSecondary");
		return button.bg;
	}
}

public partial class Player
{
	// The top bar's values, the achievement's icons, and the screens of the router that are showing.
	static partial void ShowMenus(StringWriter w)
	{
		// Each of the three sections is written only if its object is found. The top bar line
		// reads PlayerPreferenceManager and FuelManager rather than the bar's texts, and the cast
		// truncates: FuelPercentage 0.756 prints "energy 75%".
		TopBarUIManager bar = Object.FindObjectOfType<TopBarUIManager>();
		if (bar != null)
			w.WriteLine("  top bar: cash " + PlayerPreferenceManager.GetCash() + ", gold " + PlayerPreferenceManager.GetGold() + ", level " + PlayerPreferenceManager.GetCurrentLevel() + ", energy " + (int)(FuelManager.FuelPercentage * 100) + "%");
		AchievementsUIManager achievements = Object.FindObjectOfType<AchievementsUIManager>();
		// Icons are listed only while the achievement screen is active in the hierarchy, and then
		// only those whose own active flag is set, by object name.
		if (achievements != null && achievements.AchievementScreen.activeInHierarchy)
			w.WriteLine("  achievement icons: " + string.Join(", ", achievements.AchievementIcons.Where(i => i.activeSelf).Select(i => i.name)));
		UIManager ui = Object.FindObjectOfType<UIManager>();
		// GetComponentsInChildren without true skips inactive objects, so a MenuPanelScreen, whose
		// own object is hidden, is found only while showing. A screen is listed by its panel's
		// name when that panel is active in the hierarchy.
		if (ui != null)
			w.WriteLine("  screens: " + string.Join(", ", ui.GetComponentsInChildren<AppearDisappearScript>().Where(s => s.Panel.activeInHierarchy).Select(s => s.Panel.name)));
	}
}
