using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The whole game from the start, as a new player plays it through the example's input lines.</summary>
public class SessionTests : GameTest
{
	readonly Player player = new Player(new StringWriter());

	void Do(params string[] lines)
	{
		foreach (string line in lines) player.Do(line);
	}

	// waits in steps of a tenth of a second until the condition holds, at most the seconds given
	bool WaitFor(System.Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && !condition(); t += 0.1f) Do("wait 0.1");
		return condition();
	}

	static int Number(string name) { return int.Parse(TextOf(name)); }

	[Fact]
	public void ANewPlayerFollowsTheTutorialsWinsAMissionSpendsTheGoldAndKeepsTheProgress()
	{
		// what a new program holds
		Constant.CURRENT_EP = Constant.CURRENT_LVL = 1;
		Constant.isSurvival = Constant.IS_BOSS_LEVEL = Constant.isGiftReceived = Constant.ShowStoreOnMain = Constant.ShowLevelsOnMain = false;
		PlayerPreferenceManager.IsComingFromGamePlay = false;
		Constant.enemyDeathStreek = 0;
		Constant.secondaryWeaponType = Constant.Player_Secondary_Weapon_Type.None;
		player.Load(Scenes.First);
		Assert.True(Shown("MainMenu") && Shown("PlayEnforcer"));
		Assert.Equal(new[] { 1000, 500, 1 }, new[] { Number("Cash"), Number("Gold"), Number("Level") });

		// the gameplay tutorial: its first step; its waves shot down until a tank, flown under, rams
		// the helicopter after the streak of kills and leaves a coin bomb; the coin bomb and the bomb
		// pressed when asked; then the boss, whose two guns the player flies under and shoots off;
		// the win screen credits the score's cash
		Do("tap Play", "wait 8");
		Assert.Equal("IntermediateScene", Application.loadedLevelName);
		Assert.StartsWith("Tap on plane", TextOf("TutorialText"));
		Assert.Equal(new[] { 1, 1 }, new[] { Number("BombCount"), Number("CoinBombCount") });
		Do("tap OkButton", "wait 17", "touch 640 400", "drag 200 400", "wait 3");
		Assert.Contains("power ups", TextOf("TutorialText"));
		Assert.True(Constant.isPaused() && Constant.EnemyDeathCount > 10);
		Assert.Equal("+CoinBomb", TextOf("PickUpText"));
		Assert.Equal(2, Number("CoinBombCount"));
		Do("tap OkButton", "touch 640 400", "drag 1080 400", "wait 11");
		Assert.Contains("Coins Converter", TextOf("TutorialText"));
		Do("tap CoinBombButton", "wait 8");
		Assert.Contains("Use Bombs", TextOf("TutorialText"));
		Do("tap BombButton", "wait 9");
		Assert.Contains("Danger Ahead", TextOf("TutorialText"));
		Assert.True(Constant.isPaused() && !PreferenceManager.getHasTutorialPlayed());
		Do("tap OkButton", "touch 640 120", "drag 440 120");
		Transform heli = GameObject.FindGameObjectWithTag("Player").transform;
		Assert.Equal(440, heli.position.x, 1);
		Assert.Equal(195, heli.position.y, 1);
		Do("wait 3", "drag 520 120");
		int cash = 0;
		Assert.True(WaitFor(() => { bool shown = Shown("FailComplete"); if (!shown) cash = PlayerPreferenceManager.GetCash(); return shown; }, 8));
		Assert.Equal("MISSION COMPLETE", TextOf("EndTitle"));
		Assert.True(PreferenceManager.getHasTutorialPlayed());
		Assert.Equal(cash + Number("EndCash"), PlayerPreferenceManager.GetCash());

		// back in the menus, the workshop tutorial: the starter rockets upgraded with gold, then mission 1
		Do("tap Continue", "wait 1");
		Assert.True(Shown("Workshop") && Shown("RocketEnforcer"));
		Do("tap RocketTab", "tap Starter", "wait 2.1");
		int won = Number("Gold");
		Do("tap UpgradeRocket");
		Assert.Equal(won - 150, Number("Gold"));
		Assert.True(PlayerPreferenceManager.GetPercentageRocketAttack(WorkshopUIManager.RocketType.STARTER) > 0);
		Do("tap WorkshopPlay", "wait 2");
		Assert.Equal("IntermediateScene", Application.loadedLevelName);
		Assert.Equal(0.8f, FuelManager.FuelPercentage, 2);

		// mission 1: its waves are shot down; the scenery's tank runs into the helicopter after the
		// streak of kills and leaves a pickup, which the helicopter collects
		Do("wait 14");
		Assert.True(Constant.EnemyDeathCount >= 6);
		Assert.True(AssemblyCSharp.RewardSystem.GetInstance().GetMissionScore(true) > 0);
		heli = GameObject.FindGameObjectWithTag("Player").transform;
		Do("touch 640 400", "drag 200 400");
		Assert.Equal(200, heli.position.x, 1);
		Assert.True(WaitFor(() => Shown("PickUpText"), 6));
		Assert.StartsWith("+", TextOf("PickUpText"));

		// pause stops the mission, resume goes on
		Do("wait 4", "tap PauseButton");
		float paused = Time.time;
		Do("wait 2");
		Assert.True(Shown("PauseScreen") && Time.time == paused);
		Do("tap Resume", "wait 6");
		Assert.False(Shown("PauseScreen") || Constant.isPaused());

		// the boss: its four guns shot off one by one, the helicopter flies off, the win screen credits
		BossScript boss = Object.FindObjectOfType<BossScript>();
		Assert.Equal(560, boss.transform.position.y, 1);
		Do("drag 520 400", "wait 3", "drag 600 400", "wait 3", "drag 680 400", "wait 3", "drag 760 400");
		Assert.True(WaitFor(() => { bool shown = Shown("FailComplete"); if (!shown) cash = PlayerPreferenceManager.GetCash(); return shown; }, 8));
		Assert.Equal("MISSION COMPLETE", TextOf("EndTitle"));
		Assert.True(Number("EndCash") > 0);
		Assert.Equal(cash + Number("EndCash"), PlayerPreferenceManager.GetCash());

		// the menus with the rewards kept; the gold buys, equips and upgrades the orange cannon
		Do("tap Continue", "wait 1");
		Assert.True(Shown("Workshop") && Shown("AchievementScreen"));
		Do("tap AchievementOk");
		Assert.Equal(PlayerPreferenceManager.GetCash(), Number("Cash"));
		int gold = Number("Gold");
		Do("tap Orange", "tap BuyCannon", "tap UpgradeCannon");
		Assert.Equal(gold - 200 - 60, Number("Gold"));
		Assert.Equal(WorkshopUIManager.CannonType.ORANGE, PlayerPreferenceManager.GetSelectedCannon());
		Assert.True(Shown("ChosenText") && PlayerPreferenceManager.GetPercentageCannonAttack(WorkshopUIManager.CannonType.ORANGE) > 0);

		// the store shows a helicopter's price; the mission list shows mission 1 played and starts mission 2
		Do("tap Back", "tap StoreButton", "tap Kawasaki");
		Assert.True(Shown("Store"));
		Assert.Equal("500 GOLD", TextOf("HeliPrice"));
		Do("tap Back", "tap Play", "tap WorkshopPlay");
		Assert.True(Shown("Missions") && Shown("Mission1Played") && Shown("Mission2Current") && Shown("Mission3Locked"));
		Do("tap Mission2Current", "wait 2");
		Assert.Equal("IntermediateScene", Application.loadedLevelName);
		Assert.Equal(2, Constant.CURRENT_LVL);
		Do("tap PauseButton", "tap Quit", "wait 3");
		Assert.Equal("UIMain", Application.loadedLevelName);
		cash = PlayerPreferenceManager.GetCash();
		gold = PlayerPreferenceManager.GetGold();

		// a restart: the progress is still there
		PlayerPrefs.Reload();
		player.Load(Scenes.First);
		Assert.True(Shown("MainMenu") && !Shown("PlayEnforcer") && !Shown("WorkshopEnforcer"));
		Assert.Equal(new[] { cash, gold }, new[] { Number("Cash"), Number("Gold") });
		Assert.Equal(WorkshopUIManager.CannonType.ORANGE, PlayerPreferenceManager.GetSelectedCannon());
		Assert.Equal(0.6f, FuelManager.FuelPercentage, 2);
		Do("tap Play", "tap WorkshopPlay");
		Assert.True(Shown("Mission1Played") && Shown("Mission2Current"));
		Assert.Empty(Engine.Errors);
	}
}
