/*
 * Tests that load the mission scene, or the tutorial scene, and drive the game forward with Run,
 * then check scene objects, static Constant fields, scorecard totals and stored preferences. Most
 * tests set the static Constant and preference values before Load, because the scene's start reads
 * them. For example, the first test sees IS_BOSS_LEVEL reset by the load. Many tests end by
 * asserting that Engine.Errors is empty, so the steps they drive must log no error. Objects are
 * looked up fresh through FindObjectOfType, so a lookup only sees what exists at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The mission's enemies, level files, waves, scenery, tutorial, turrets and 3D AI, in the example's mission scene.</summary>
public class MissionTests : GameTest
{
	/// <summary>
	/// Returns the first active object of type T, or null when there is none, so each caller relies
	/// on the scene holding the object it asks for.
	/// </summary>
	static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	/// <summary>
	/// Takes a fresh snapshot on each call, so enemies that spawned or died since the last call are
	/// counted correctly.
	/// </summary>
	static EnemyScript[] Enemies() { return UnityEngine.Object.FindObjectsOfType<EnemyScript>(); }

	// The mission after the tutorial, on episode ep, mission lvl, with no secondary weapon.
	static void Mission(int ep, int lvl)
	{
		PreferenceManager.setTutorialPlayed();
		Constant.secondaryWeaponType = Constant.Player_Secondary_Weapon_Type.None;
		Constant.CURRENT_EP = ep;
		Constant.CURRENT_LVL = lvl;
		// The constants above must be set before Load, because the scene reads them while it
		// starts.
		Load("IntermediateScene");
		// A short run lets the scene's start-up scripts activate the chosen level before any test
		// inspects it.
		Run(0.1f);
	}

	[Fact]
	public void MissionStartActivatesTheChosenLevelSpawnerAndTurrets()
	{
		// Picks the first level key whose mapping puts it in slot 1 of the scene. That makes slot
		// 1 the active one and slot 0 the inactive one in the assertions below.
		int lvl = Constant.Levelmapping.First(m => m.Value.LevelInScene == 1).Key;
		PlayerPreferenceManager.SetSelectedHelicopter(StoreUIManager.StoreHeliType.APACHE);
		// a boss level played before leaves no boss level behind
		Constant.IS_BOSS_LEVEL = true;
		Mission(1, lvl);
		LevelActivationScript activation = Find<LevelActivationScript>();
		// the equipped helicopter flies
		Assert.NotNull(Find<PlayerEntity>().transform.FindChild("Apache(Clone)"));
		Assert.False(Constant.IS_BOSS_LEVEL);
		Assert.Equal(1, activation.CurrentLevel);
		// Only the first two slots are checked: slot 0 must be off and slot 1 on, matching
		// CurrentLevel 1.
		Assert.Equal(new[] { false, true }, activation.Levels.Take(2).Select(l => l.gameObject.activeSelf));
		Assert.Equal(new[] { false, true }, activation.Spawners.Take(2).Select(s => s.gameObject.activeSelf));
		Assert.Equal(new[] { false, true }, activation.Turrets.Take(2).Select(t => t.activeSelf));
		Assert.False(activation.BossLevelManagers[1].activeSelf);
		// FindObjectOfType skips inactive objects, so the spawner found here has to be the one in
		// the active slot.
		Assert.Same(activation.Spawners[1], Find<EnemyContaierHandler>());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ABossLevelActivatesItsBossManagerInsteadOfSpawnerAndTurrets()
	{
		PreferenceManager.setTutorialPlayed();
		Constant.CURRENT_EP = 1;
		Constant.CURRENT_LVL = 1;
		Load("IntermediateScene");
		LevelActivationScript activation = Find<LevelActivationScript>();
		// The flags are set after Load but before the first Run, so the activation script reads
		// them when it starts.
		activation.IsBossLevel = true;
		activation.IsSeaLevel = true;
		Run(0.2f);
		Assert.True(activation.Levels[0].gameObject.activeSelf && activation.BossLevelManagers[0].activeSelf);
		Assert.False(activation.Spawners[0].gameObject.activeSelf || activation.Turrets[0].activeSelf);
		// The activation script's flags carry over to the global Constant flags.
		Assert.True(Constant.IS_BOSS_LEVEL && Constant.IsSeaLevel);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ALevelFilesWavesSpawnOneAfterAnotherWithTheirMovesThenTheBossComes()
	{
		Mission(1, 1);
		// first time each enemy kind is seen, with the move it flies
		List<string> seen = new List<string>();
		ParallaxHandler parallax = null;
		// The loop runs at most 30 * 40 steps and stops as soon as the boss appears.
		for (int f = 0; f < 30 * 40 && !Find<EnemyContaierHandler>().Boss.activeSelf; f++)
		{
			Run(Player.Frame);
			foreach (EnemyScript e in Enemies())
			{
				// SingleOrDefault throws if more than one Entity is enabled, so this also checks
				// that each enemy flies with at most one move.
				Entity move = e.GetComponents<Entity>().SingleOrDefault(m => m.enabled);
				// Builds a kind such as "Ufo/SimpleMovementScript", or "Tank/none" when no move
				// component is enabled.
				string kind = e.name.Replace("(Clone)", "") + "/" + (move == null ? "none" : move.GetType().Name);
				if (!seen.Contains(kind)) seen.Add(kind);
			}
			parallax = Find<ParallaxHandler>();
		}
		// The list keeps the order of first appearance, so this checks both which enemies and
		// moves turn up and in what order the waves bring them.
		Assert.Equal(new[] { "Ufo/SimpleMovementScript", "Jet/CircularMovementScript", "Tank/none", "Ufo/FollowMovementScript", "Boat/SimpleMovementScript", "Jet/WaypointScript" }, seen);
		Assert.True(Find<EnemyContaierHandler>().Boss.activeSelf);
		// the boss stops the scenery and the background, which slow down to a halt
		Assert.All(UnityEngine.Object.FindObjectsOfType<EnvironmentItem>(), p => Assert.True(p.isStopping));
		// Waits slightly longer than BOSS_STOPTIME so the slowdown has fully finished.
		Run(Constant.BOSS_STOPTIME + 0.1f);
		Assert.Equal(0f, parallax.SPEED);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheGroundSceneryScrollsAndCarriesItsGroundUnits()
	{
		Mission(1, 1);
		Run(1);
		EnvironmentItem patch = Find<EnvironmentItem>();
		float y = patch.getY(), offset = Find<ParallaxHandler>().textureOffset.y;
		Run(8);
		// The patch either moved down or was sent back above 1000, which allows for it wrapping
		// around to the top.
		Assert.True(patch.getY() < y || patch.getY() > 1000);
		Assert.NotEqual(offset, Find<ParallaxHandler>().textureOffset.y);
		EnemyScript[] tanks = Enemies().Where(e => e.name.StartsWith("Tank")).ToArray();
		Assert.Equal(2, tanks.Length);
		Assert.All(tanks, t => Assert.Equal("ground", t.transform.parent.name));
		// GroundEnemyCount is a float that matches the two tanks.
		Assert.Equal(2f, Constant.GroundEnemyCount);
		Vector3 at = tanks[0].transform.position;
		Run(1);
		// A tank parented to the ground moves down with it, without moving on its own.
		Assert.True(tanks[0].transform.position.y < at.y);
	}

	[Fact]
	public void ABadLevelFileCellIsReportedAndSkipped()
	{
		Mission(1, 1);
		EnemyContaierHandler spawner = Find<EnemyContaierHandler>();
		Run(5);
		int queued = spawner.airEnemies.Count;
		// Calls the private parser with a cell whose move name is unknown. The air queue must stay
		// the same size, and the logged error must name the bad token.
		typeof(EnemyContaierHandler).GetMethod("loadEnemyFromString", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			.Invoke(spawner, new object[] { 1, 1, "2:[Ufo->zigzag]", Constant.EnemyLocation.AIR });
		Assert.Equal(queued, spawner.airEnemies.Count);
		Assert.Contains(Engine.Errors, e => e.Contains("zigzag"));
	}

	[Fact]
	public void ABulletDamagesAnEnemyAndKillsItWithItsBlastAndSound()
	{
		Mission(1, 1);
		Constant.IS_BOSS_LEVEL = true;
		// The prefab's 30 is the enemy's health: 30 - 20 leaves 10, and the bar scale becomes 10 /
		// 30 = 1/3.
		EnemyScript ufo = (EnemyScript)UnityEngine.Object.Instantiate(Scenes.EnemyPrefab("Ufo", 30));
		ufo.transform.position = new Vector3(100, 500, 0);
		Run(0.1f);
		Bullet(ufo.transform.position, 20);
		Run(0.1f);
		Assert.Equal(10f, ufo.CurrentHealth);
		Assert.Equal(1f / 3, ufo.HealthBar.transform.localScale.y, 3);
		// The second 20-point bullet is more than the 10 health left, so it kills the enemy.
		Bullet(ufo.transform.position, 20);
		// A single step, so the checks below see the state right after the kill.
		Engine.Step(Player.Frame);
		Assert.True(ufo == null);
		Assert.Equal(1f, Constant.EnemyDeathCount);
		Assert.True(Constant.enemySurvivalScore > 0);
		Assert.Equal(1, Find<SoundManagerScript>().EnemyDie.playCount);
		// One kill gives 1 XP.
		Assert.Equal(1, AssemblyCSharp.Scorecard.GetInstance().GetXP());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnAsteroidShowsItsHitsAndBreaksUnderThePlayersBullets()
	{
		// Episode 4, mission 1 is the scene that holds an asteroid.
		Mission(4, 1);
		AsteroidCollosionOnly asteroid = Find<AsteroidCollosionOnly>();
		// Fires three player bullets at the asteroid, one per step.
		for (int i = 0; i < 3; i++)
		{
			UnityEngine.Object.Instantiate(Scenes.Bullet(false), asteroid.transform.position, Quaternion.identity);
			Run(Player.Frame);
		}
		// After the third hit the collider is off, and two hit effects remain from the earlier
		// hits.
		Assert.False(asteroid.collider.enabled);
		HitAnimationHandler[] hits = UnityEngine.Object.FindObjectsOfType<HitAnimationHandler>();
		Assert.Equal(2, hits.Length);
		// Exactly one blast animator sits at the asteroid's position.
		tk2dSpriteAnimator blast = UnityEngine.Object.FindObjectsOfType<tk2dSpriteAnimator>().Single(b => b.transform.position == asteroid.transform.position);
		Run(0.5f);
		Assert.False(asteroid.renderer.enabled);
		Assert.True(blast == null && hits.All(h => h == null));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnEnemyABulletKillsGoesBackToItsPoolWhenItsBlastEnds()
	{
		Mission(1, 1);
		EnemyScript prefab = Scenes.EnemyPrefab("Ufo", 30);
		// The pool must exist before Spawn. The 40-point bullet kills the 30-health enemy, which
		// is then only deactivated, and the next Spawn hands back the same instance.
		ObjectPool.CreatePool(prefab);
		EnemyScript ufo = ObjectPool.Spawn(prefab, new Vector3(100, 500, 0));
		Run(0.1f);
		Bullet(ufo.transform.position, 40);
		Engine.Step(Player.Frame);
		Assert.True(ufo != null && !ufo.gameObject.activeSelf);
		Assert.Same(ufo, ObjectPool.Spawn(prefab));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnAsteroidEnemyFallenBelowTheScreenGoesBackToItsPlace()
	{
		Mission(1, 1);
		EnemyScript rock = (EnemyScript)UnityEngine.Object.Instantiate(Scenes.EnemyPrefab("Ufo", 30));
		rock.isAstroid = true;
		// Its place is the position it holds when the game runs. It then drops to -60, below the
		// screen, and after one step it is back at (300, 600).
		rock.transform.position = new Vector3(300, 600, 0);
		Run(0.1f);
		rock.transform.position = new Vector3(300, -60, 0);
		Run(Player.Frame);
		Assert.Equal(new Vector3(300, 600, 0), rock.transform.position);
	}

	/// <summary>
	/// Builds a bare trigger object that carries a BulletScript with the given damage. It does not
	/// move; it only overlaps what stands at that position.
	/// </summary>
	static void Bullet(Vector3 at, float damage)
	{
		GameObject b = Scenes.Obj("bullet");
		b.transform.position = at;
		b.AddComponent<BoxCollider>().isTrigger = true;
		b.AddComponent<BulletScript>().damage = damage;
	}

	[Fact]
	public void AnEnemyWithoutItsOwnBlastShrinksAwayAndIsRecycled()
	{
		Mission(1, 1);
		EnemyScript ufo = (EnemyScript)UnityEngine.Object.Instantiate(Scenes.EnemyPrefab("Ufo", 30));
		Run(0.1f);
		// 50 damage is more than the 30 health. The collider switches off at once, the enemy
		// shrinks within 0.3 s, and it is gone by 0.8 s.
		ufo.InflictDamage(50);
		Assert.False(ufo.collider.enabled);
		Run(0.3f);
		Assert.True(ufo.transform.localScale.x < 1);
		Run(0.5f);
		Assert.True(ufo == null);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheTutorialShowsItsStepsInOrderPausingTheGameAndIsMarkedPlayedAtTheEnd()
	{
		// The tutorial is not marked as played here; the loop below waits for it to mark itself.
		Constant.CURRENT_EP = 1;
		Load("TutorialScene");
		TutorialHandler tutorial = Find<TutorialHandler>();
		List<string> steps = new List<string>();
		// The loop runs at most 30 * 120 steps and ends as soon as the tutorial records that it
		// has been played.
		for (int f = 0; f < 30 * 120 && !PreferenceManager.getHasTutorialPlayed(); f++)
		{
			Run(Player.Frame);
			if (tutorial.getCurrentTutorialStep() == GameData.TutorialStep.NONE) continue;
			// Every tutorial step pauses the game and shows its text panel.
			Assert.True(Constant.isPaused() && tutorial.TutorialTextPanel.activeSelf);
			steps.Add(tutorial.getCurrentTutorialStep().ToString());
			// Steps that have an OK button are answered with a click. The others expect a bomb
			// press, which is the bomb button for USE_BOMB and the coin bomb button otherwise.
			if (tutorial.OkButton.activeSelf) tutorial.OkButton.GetComponent<tk2dUIItem>().SimulateClick();
			else tutorial.SendMessage(steps.Last() == "USE_BOMB" ? "BombButtonPressed" : "coinBombButtonPressed");
			// Each answer must resume the game.
			Assert.False(Constant.isPaused());
			// After the first step the test starts the PICKUP_GET step by hand, with a bare pickup
			// object.
			if (steps.Count == 1) tutorial.StartCoroutine(tutorial.PerformTutorialStep(GameData.TutorialStep.PICKUP_GET, Scenes.Obj("pickup"), 0));
		}
		Assert.Equal(new[] { "PLAYER_MOVE", "PICKUP_GET", "USE_COINBOMB", "USE_BOMB", "BOSS_COMING" }, steps);
		Assert.False(Constant.IS_TUTORIAL_ACTIVE);
	}

	[Fact]
	public void TheTutorialsLevelWithOtherEpisodesBossesBringsTheMissionsBoss()
	{
		Constant.CURRENT_EP = 1;
		Constant.CURRENT_LVL = 1;
		Load("TutorialScene");
		// The helper is given the spawner before any frame runs. The test then checks that the
		// boss named Boss1 is the one that arrives.
		Scenes.OtherEpisodeBosses(Find<EnemyContaierHandler>());
		TutorialHandler tutorial = Find<TutorialHandler>();
		for (int f = 0; f < 30 * 90 && GameObject.Find("Boss1") == null; f++)
		{
			Run(Player.Frame);
			GameData.TutorialStep step = tutorial.getCurrentTutorialStep();
			if (step != GameData.TutorialStep.NONE)
				tutorial.SendMessage(tutorial.OkButton.activeSelf ? "onOkbuttonPressed" : step == GameData.TutorialStep.USE_BOMB ? "BombButtonPressed" : "coinBombButtonPressed");
		}
		Assert.NotNull(GameObject.Find("Boss1"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheTankTurnsItsTurretToThePlayerChasesItInSightAndFiresRocketsThatHitIt()
	{
		Mission(1, 1);
		AIController ai = Find<AIController>();
		Transform turret = Find<TurretPivot>().transform;
		Transform player = Find<PlayerEntity>().transform;
		// Places the player 200 units to the left of the tank and 100 below it.
		player.position = ai.transform.position + new Vector3(-200, -100, 0);
		HealthController health = player.GetComponent<HealthController>();
		// its timer counts once a frame: the first rocket leaves 2 s (TimeFromReload) after the player comes in sight
		Run(1.9f);
		Assert.Null(Find<RocketController>());
		// By 12.1 s the turret aims within 2 degrees of the player, and the nav agent's
		// destination lies within 1 unit of the player.
		Run(10.2f);
		Vector3 to = (player.position - turret.position).normalized;
		Assert.True(Vector3.Angle(turret.forward, to) < 2f);
		Assert.True(Vector3.Distance(player.position, ai.GetComponent<NavMeshAgent>().destination) < 1);
		float before = health.health;
		// Four more seconds are enough for a rocket to reach the player and lower its health.
		Run(4);
		Assert.True(health.health < before);
	}

	[Fact]
	public void TheAirCarrierSailsItsLegTurnsAboutAndSailsBack()
	{
		// A bare object carrying AirCarrierMovement. Precision 0 compares whole numbers: z is
		// about 10 after 11 s.
		Transform carrier = Scenes.Obj("Carrier").AddComponent<AirCarrierMovement>().transform;
		Run(11f);
		Assert.Equal(10f, carrier.position.z, 0);
		// 36 s to turn at 5 degrees a second, 10 s back
		Run(47f);
		// 11 + 47 = 58 s in all, and z is back at about 0.
		Assert.Equal(0f, carrier.position.z, 0);
	}

	[Fact]
	public void ShootingDownAllTheTanksWinsAndTheWinScreenShowsAndCreditsTheirCashAndGold()
	{
		Mission(1, 1);
		int gold = PlayerPreferenceManager.GetGold(), cash = PlayerPreferenceManager.GetCash();
		Run(1);
		// the helicopter's cannon fires up at the tank from below, out of its sight
		HealthController tank = Find<AIController>().GetComponent<HealthController>();
		// Puts the helicopter at the tank's x, low at y = 100.
		Find<PlayerEntity>().transform.position = new Vector3(tank.transform.position.x, 100, 0);
		Run(1f);
		// One kill is worth a score of 100 and 5 gold.
		Assert.Equal(0f, tank.health);
		Assert.Equal(1, AssemblyCSharp.Scorecard.GetInstance().EnemiesKilled);
		Assert.Equal(100, AssemblyCSharp.Scorecard.GetInstance().GetScore());
		Assert.Equal(5, AssemblyCSharp.Scorecard.GetInstance().GetGold());
		Assert.False(Constant.isPaused());
		// The end screen comes within 3 s. It pauses the game and hides the radar.
		Run(3);
		Assert.True(Constant.isPaused());
		Assert.False(Find<Copter3DHUDHandler>().radar.activeSelf);
		FailCompleteUIManager end = Find<FailCompleteUIManager>();
		Assert.Equal(new[] { "MISSION COMPLETE", "100", "5", "10" }, new[] { end.Title.text, end.Score.text, end.GoldReward.text, end.CashReward.text });
		// The rewards are also credited to stored gold and cash.
		Assert.Equal(gold + 5, PlayerPreferenceManager.GetGold());
		Assert.Equal(cash + 10, PlayerPreferenceManager.GetCash());
	}
}
