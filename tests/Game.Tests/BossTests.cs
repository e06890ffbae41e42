/*
 * Plays the boss fights of the mission scenes on the simulated engine and checks each stage from
 * the boss's arrival to the win screen. Most tests share one sequence: Mission loads a scene with
 * the tutorial marked played and god mode on, Boss then steps frames until the spawner's Boss
 * object is active, and Run advances simulated time between checks. Shoot deals damage by placing
 * player bullets on a part, so a hit goes through the game's own bullets and is not set directly.
 * Field reads the private gun and part arrays of the boss scripts through reflection. Most tests
 * end by asserting that Engine.Errors is still empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The bosses that end a mission, built as their prefabs hold them, in the example's mission scene.</summary>
public class BossTests : GameTest
{
	// Constant's statics outlive a test.
	public BossTests()
	{
		// Both flags are cleared before every test: the survival test sets one and the mission-4
		// test sees the other set by its scene.
		Constant.isSurvival = false;
		Constant.IS_BOSS_LEVEL = false;
	}

	/// <summary>
	/// Returns the first object of type T found; used for objects each scene holds once, such as
	/// the player or the spawner.
	/// </summary>
	static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

	static T Field<T>(object o, string name)
	{
		// Reads a field by name whether it is public or not; a name the type lacks makes GetField
		// return null, and then GetValue throws.
		return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(o);
	}

	// The mission scene: the older flow's SceneEp{ep} holds the episode's own boss, the episode-one
	// flow's IntermediateScene the bosses its missions pick by level. The player, with no secondary
	// weapon, cannot be killed and keeps to the left, out of the bosses' way.
	static EnemyContaierHandler Mission(string scene, int ep, int lvl)
	{
		PreferenceManager.setTutorialPlayed();
		PlayerPreferenceManager.SetGodMode(true);
		Constant.secondaryWeaponType = Constant.Player_Secondary_Weapon_Type.None;
		Constant.CURRENT_EP = ep;
		Constant.CURRENT_LVL = lvl;
		// The episode and level are set before Load, so they are already in place while the scene
		// starts.
		Load(scene);
		Run(0.1f);
		Find<PlayerEntity>().transform.localPosition = new Vector3(60, 120, 0);
		EnemyContaierHandler spawner = Find<EnemyContaierHandler>();
		return spawner;
	}

	// The mission run until its boss comes, at the difficulty of mission bossLevel (default: lvl).
	static EnemyContaierHandler Boss(string scene, int ep, int lvl, int bossLevel = 0)
	{
		EnemyContaierHandler spawner = Mission(scene, ep, lvl);
		if (bossLevel > 0)
			Constant.CURRENT_LVL = bossLevel;
		// Up to 30 * 60 = 1800 steps of Player.Frame for the boss to appear; a boss that never
		// comes ends the loop, and the assertion after it fails the test.
		for (int f = 0; f < 30 * 60 && !spawner.Boss.activeSelf; f++)
			Run(Player.Frame);
		Assert.True(spawner.Boss.activeSelf);
		return spawner;
	}

	// n of the player's bullets on the part at once.
	static void Shoot(Component part, int n)
	{
		// Every copy of the bullet is placed on the part's own position, so all n of them meet it
		// in the single step that follows.
		PlayerBullet bullet = Scenes.Bullet(false);
		for (int i = 0; i < n; i++)
			Object.Instantiate(bullet, part.transform.position, Quaternion.identity);
		Run(Player.Frame);
	}

	static bool Won()
	{
		// Both flags are needed, since isLevelCompleteFailShown is also true after a loss, which
		// the survival test tells apart with !isWon.
		PlayerControlScript root = Find<PlayerControlScript>();
		return root.isLevelCompleteFailShown && root.isWon;
	}

	// The boss, just destroyed, blows up and goes, the player flies off and the win screen shows.
	static void Ends(Component boss)
	{
		// Checked first, so a boss already gone before the final shot fails here and the caller's
		// last Shoot is shown to be what destroys it.
		Assert.True(boss.gameObject.activeSelf);
		// Five seconds cover the explosion, the exit and the win screen; the player's exit alone
		// takes about two, as the ending test shows.
		Run(5f);
		Assert.False(boss.gameObject.activeSelf);
		Assert.True(Won());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheEpisodesBossStartsAfterTheWavesAndTheSceneryStops()
	{
		EnemyContaierHandler spawner = Boss("SceneEp2", 2, 1);
		Boss2Script boss = spawner.Boss.GetComponent<Boss2Script>();
		Assert.NotNull(boss);
		// level 1 brings two of its eight guns
		Assert.Equal(2, boss.guns.Count(g => g.gameObject.activeSelf));
		// As soon as the boss is out, every scenery piece is stopping; BOSS_STOPTIME plus a tenth
		// of a second later the parallax speed is zero.
		Assert.All(Object.FindObjectsOfType<EnvironmentItem>(), p => Assert.True(p.isStopping));
		Run(Constant.BOSS_STOPTIME + 0.1f);
		Assert.Equal(0f, Find<ParallaxHandler>().SPEED);
		Assert.Empty(Engine.Errors);
	}

	// The boss that comes next, alone.
	static BossScript NextBoss(EnemyContaierHandler spawner)
	{
		// Waits up to 1800 steps for anything tagged Boss; Single then checks that only one boss
		// came.
		for (int f = 0; f < 30 * 60 && GameObject.FindGameObjectWithTag("Boss") == null; f++)
			Run(Player.Frame);
		Assert.Single(GameObject.FindGameObjectsWithTag("Boss"));
		return spawner.Boss.GetComponent<BossScript>();
	}

	[Fact]
	public void SurvivalStartsFromItsButtonBringsOneBossAtATimeWithWavesBetweenAndEndsWhenThePlayerDies()
	{
		PreferenceManager.setTutorialPlayed();
		PlayerPreferenceManager.SetGodMode(true);
		Constant.CURRENT_EP = Constant.CURRENT_LVL = Constant.CURRENT_LVL_SURVIVAL = 1;
		Load("SceneMenu");
		// The menu path: Survival, its play button, one frame, three Next taps, and one more frame
		// before the scene name is checked.
		Tap("Survival");
		Tap("SurvivalPlay");
		Engine.Step(Player.Frame);
		Tap("Next");
		Tap("Next");
		Tap("Next");
		Engine.Step(Player.Frame);
		Assert.Equal("IntermediateScene", Application.loadedLevelName);
		EnemyContaierHandler spawner = Find<EnemyContaierHandler>();
		BossScript boss = NextBoss(spawner);
		// 3.5 seconds, as in the other tests, for the boss to reach the place where it opens fire
		// before its active guns are shot.
		Run(3.5f);
		foreach (Cannon gun in boss.guns.Where(g => g.gameObject.activeSelf))
			Shoot(gun, 10);
		Run(3f);
		// Compared with ==, which is true for a destroyed object even though the test still holds
		// the reference.
		Assert.True(boss == null);
		// One boss killed is counted, but the mission is not won: survival goes on with waves.
		Assert.Equal(1, Constant.BossKilledCount);
		Assert.False(Won());
		// Up to 300 steps for a regular enemy to appear between the first boss and the next.
		for (int f = 0; f < 30 * 10 && Find<EnemyScript>() == null; f++)
			Run(Player.Frame);
		Assert.NotNull(Find<EnemyScript>());
		NextBoss(spawner);
		// God mode is turned off first so that the 1000 damage kills the player; the result must
		// be the fail screen, not the win.
		PlayerPreferenceManager.SetGodMode(false);
		Find<PlayerCollisionScript>().damagePlayer(1000);
		Run(3f);
		PlayerControlScript root = Find<PlayerControlScript>();
		Assert.True(root.isLevelCompleteFailShown && !root.isWon);
		Assert.Empty(Engine.Errors);
		Constant.isSurvival = false;
	}

	[Fact]
	public void TheBossesOfEpisodes125FightAndCompleteTheMission()
	{
		foreach (int ep in new[] { 1, 2, 5 })
		{
			// Each episode starts again from a reset engine with its scenes registered anew, since
			// the previous loop ended on the win screen.
			Methods.resumeGame();
			Engine.Reset();
			Scenes.RegisterAll();
			BossScript boss = Boss("SceneEp" + ep, ep, 1).Boss.GetComponent<BossScript>();
			// Episode 2 brings Boss2Script; episodes 1 and 5 bring the pyramid boss.
			Assert.IsType(ep == 2 ? typeof(Boss2Script) : typeof(BossPyramidScript), boss);
			Cannon[] guns = boss.guns.Where(g => g.gameObject.activeSelf).ToArray();
			Assert.Equal(2, guns.Length);
			// No gun fires while the boss is still coming in.
			Assert.DoesNotContain(guns, g => g.isTriggerOn);
			// it opens fire where its path ends
			Run(3.5f);
			Assert.Equal(new Vector3(640, 560, 0), boss.transform.position);
			Assert.True(guns.All(g => g.isTriggerOn));
			// Every gun but the first is shot and the boss must still stand; the first one's ten
			// bullets then destroy it, as Ends checks.
			foreach (Cannon gun in guns.Skip(1))
				Shoot(gun, 10);
			Assert.True(boss.gameObject.activeSelf);
			Shoot(guns[0], 10);
			Ends(boss);
		}
	}

	[Fact]
	public void Boss3EntersStepsFiresHitsThePlayerLosesItsPartsAndCompletesTheMission()
	{
		// Level 3 of episode one in IntermediateScene brings Boss3, with forcePause set on the
		// spawner.
		EnemyContaierHandler spawner = Boss("IntermediateScene", 1, 3);
		Boss3Script boss = spawner.Boss.GetComponent<Boss3Script>();
		Assert.Equal("Boss3", boss.name);
		Assert.Null(boss.transform.FindChild("ripple"));
		Assert.True(spawner.forcePause);
		// The timeline: 3.2 s to arrive and start the tail gun, 4 s more for the body to shift
		// sideways, and 8 s more until hasFiredAll is set and every body gun fires.
		Run(3.2f);
		Assert.Equal(new Vector3(640, 560, 0), boss.transform.position);
		Assert.True(Field<Cannon>(boss, "TailGun").isTriggerOn);
		Transform body = Field<GameObject>(boss, "ShiftObjects").transform;
		Run(4f);
		Assert.NotEqual(0f, body.localPosition.x);
		Run(8f);
		Assert.True(Field<bool>(boss, "hasFiredAll"));
		Assert.True(Field<Cannon[]>(boss, "BodyGuns").All(g => g.isTriggerOn));
		// level 10 of the episode-one flow: all fourteen parts, each counted once, on the boss
		TankPartCollision[] parts = boss.GetComponentsInChildren<TankPartCollision>();
		Assert.Equal(14, parts.Length);
		Assert.All(parts, p => Assert.True((p.transform.position - boss.transform.position).magnitude < 250));
		// its guns hit the player, who holds fire
		PlayerCollisionScript player = Find<PlayerCollisionScript>();
		Find<PlayerEntity>().mCannon.triggerOff();
		PlayerPreferenceManager.SetGodMode(false);
		// The player goes under the body's x so that its shots reach it; 3 s later health must be
		// below the maximum.
		player.transform.position = new Vector3(body.position.x, 120, 0);
		Run(3f);
		Assert.True(player.getCurrentHealth() < player.getMaxHealth());
		PlayerPreferenceManager.SetGodMode(true);
		// Back in god mode and to the left before the parts are shot.
		player.transform.localPosition = new Vector3(60, 120, 0);
		// Thirteen parts shot leave the boss standing; the fourteenth destroys it.
		foreach (TankPartCollision part in parts.Take(13))
			Shoot(part, 10);
		Assert.True(boss.gameObject.activeSelf);
		Shoot(parts[13], 10);
		Ends(boss);
		// a part of another boss destroyed later, play going on, is none of the gone boss's
		Methods.resumeGame();
		// The copy is made from the gone boss's first part, so it carries the same part script.
		GameObject later = (GameObject)Object.Instantiate(parts[0].gameObject);
		later.AddComponent<Rigidbody>();
		later.SetActive(true);
		Shoot(later.transform, 10);
		Assert.False(later.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Boss4FollowsTheDifficultyExposesItsCentreAndTheWallLetsItDown()
	{
		EnemyContaierHandler spawner = Boss("SceneEp4", 4, 1);
		Boss4Script boss = spawner.Boss.GetComponent<Boss4Script>();
		Run(3.5f);
		// The cannon groups and the centre gun are private fields, read through Field.
		Cannon[] lvl1 = Field<Cannon[]>(boss, "lvl1Cannons"), lvl2 = Field<Cannon[]>(boss, "lvl2Cannons"), towers = Field<Cannon[]>(boss, "towerCannons");
		GameObject centre = Field<GameObject>(boss, "centerGun");
		// easy: the first row and the towers fire, both rows can be hit
		Assert.True(lvl1.Concat(towers).All(g => g.isTriggerOn) && !lvl2.Any(g => g.isTriggerOn));
		Assert.True(lvl1.Concat(lvl2).All(g => g.collider.enabled) && !towers.Any(g => g.collider.enabled) && !centre.collider.enabled);
		foreach (Cannon gun in lvl1.Concat(lvl2))
			Shoot(gun, 10);
		// Both rows shot down switch on the colliders of the towers and the centre and start the
		// centre cannons.
		Assert.True(towers.All(g => g.collider.enabled) && centre.collider.enabled);
		Assert.True(Field<Cannon[]>(boss, "centerCannons").All(g => g.isTriggerOn));
		// the wall's enemies gone, the tank comes down
		Boss4Wall wall = boss.GetComponentInChildren<Boss4Wall>();
		float y = boss.transform.position.y;
		foreach (GameObject enemy in wall.enemiesInWall)
			Shoot(enemy.transform, 10);
		Run(5f);
		// The tank ends up wall.yOffset lower than where it stood, checked to one decimal place.
		Assert.Equal(y - wall.yOffset, boss.transform.position.y, 1);
		foreach (Cannon gun in towers)
			Shoot(gun, 10);
		Assert.True(boss.gameObject.activeSelf);
		// With the towers gone the boss still stands; the centre gun is the last hit, and after it
		// the centre cannons stop firing.
		Shoot(centre.transform, 10);
		Assert.DoesNotContain(Field<Cannon[]>(boss, "centerCannons"), g => g.isTriggerOn);
		Ends(boss);
	}

	[Fact]
	public void TheUSBossShakesTheCameraOpensItsCannonsByDifficultyRevealsTheOuterOnesAndDies()
	{
		// the waves of mission 1, the boss of mission 6
		BossUSScript boss = Boss("SceneEp3", 3, 1, 6).Boss.GetComponent<BossUSScript>();
		Transform cam = GameObject.Find("tk2dCamera").transform;
		Vector3 at = cam.position;
		// Half a second in, the camera has moved: the boss's shake.
		Run(0.5f);
		Assert.NotEqual(at, cam.position);
		// The centre and side cannons and the first of Left and of Right, all hidden while the
		// boss comes in.
		Cannon[] inner = boss.Center.Concat(boss.Sides).Concat(new[] { boss.Left[0], boss.Right[0] }).ToArray();
		Assert.DoesNotContain(inner, g => g.gameObject.activeSelf);
		Run(7f);
		Assert.True(inner.All(g => g.gameObject.activeSelf && g.isTriggerOn));
		// 7.5 s in all: the first five colliders take hits and the sixth does not yet.
		Assert.True(boss.colliders.Take(5).All(c => c.enabled) && !boss.colliders[5].enabled);
		Assert.False(boss.Left[1].gameObject.activeSelf);
		// 300 bullets on Left[0] bring out the rest of Left and switch on colliders[5] within 1.2
		// s.
		Shoot(boss.Left[0], 300);
		Run(1.2f);
		Assert.True(boss.Left.Skip(1).All(g => g.gameObject.activeSelf) && boss.colliders[5].enabled);
		// Index 1 is not in the list; the boss must stand before each shot, so the last one, on
		// index 6, is the one that destroys it.
		foreach (int i in new[] { 0, 2, 3, 4, 5, 6 })
		{
			Assert.True(boss.gameObject.activeSelf);
			Run(1.2f);
			Shoot(boss.colliders[i], 300);
		}
		Ends(boss);
	}

	[Fact]
	public void Boss5sPartsRetreatRecombineTheCentreFightsAloneAndTheyDieOneByOne()
	{
		Boss5Script boss = Boss("IntermediateScene", 1, 5).Boss.GetComponent<Boss5Script>();
		Assert.Equal("Boss5", boss.name);
		Boss5PartCollosion[] parts = boss.GetComponentsInChildren<Boss5PartCollosion>();
		Boss5PartCollosion centre = boss.centerPart.GetComponent<Boss5PartCollosion>(), left = parts.Single(p => p.name == "LeftWing"), right = parts.Single(p => p.name == "RightWing");
		// The centre starts 300 units above its place and has reached it within 2.2 s.
		Assert.Equal(new Vector3(0, 300, 0), centre.transform.localPosition);
		Run(2.2f);
		Assert.Equal(Vector3.zero, centre.transform.localPosition);
		Assert.True(parts.All(p => p.collider.enabled) && boss.guns.All(g => g.isTriggerOn));
		foreach (Boss5PartCollosion wing in new[] { left, right })
		{
			// below half health the part retreats, and the boss holds fire until they recombine
			Shoot(wing, 60);
			Assert.NotEmpty(Object.FindObjectsOfType<HitAnimationHandler>());
			// While a wing is retreating, each part is either destroyed or has its collider off
			// and no gun fires; g != null skips guns already destroyed.
			Assert.True(parts.All(p => p.getDestroyedStatus() || !p.collider.enabled) && !boss.guns.Any(g => g != null && g.isTriggerOn));
			// 4.3 s later the wing is back at combinedPosition and firing, and 60 more bullets
			// destroy it.
			Run(4.3f);
			Assert.True(wing.collider.enabled && wing.GetComponent<Cannon>().isTriggerOn);
			Assert.Equal(wing.GetComponent<Boss5CenterPartController>().combinedPosition, wing.transform.localPosition);
			Shoot(wing, 60);
			Assert.True(wing.getDestroyedStatus());
		}
		// the centre fights alone along its path
		Vector3 at = centre.transform.position;
		Run(1.5f);
		Assert.NotNull(centre.GetComponent<RandomMovement>());
		Assert.NotEqual(at, centre.transform.position);
		Shoot(centre, 60);
		// One frame after 60 hits the centre loses its RandomMovement; 4.3 s later another 60
		// destroy it.
		Run(Player.Frame);
		Assert.Null(centre.GetComponent<RandomMovement>());
		Run(4.3f);
		Shoot(centre, 60);
		Ends(boss);
	}

	/// <summary>
	/// Counts AnimationEnded messages; the mover test expects exactly one.
	/// </summary>
	class EndCounter : MonoBehaviour { public int ends; void AnimationEnded() { ends++; } }

	[Fact]
	public void ABossMoverAlongItsWholePathTellsTheBossOnceThatItHasArrived()
	{
		GameObject path = Scenes.Obj("Path");
		Scenes.Obj("From", path.transform).transform.position = new Vector3(640, 900, 0);
		Scenes.Obj("To", path.transform).transform.position = new Vector3(640, 560, 0);
		GameObject boss = Scenes.Obj("Boss");
		EndCounter counter = boss.AddComponent<EndCounter>();
		Boss3RandomMovement mover = boss.AddComponent<Boss3RandomMovement>();
		mover.source = path;
		mover.useSourceAsPath = true;
		mover.time = 1;
		// From y 900 to 560 over a time of 1; after 2 s the boss is at 560, rounded to whole
		// units, and has been told only once.
		Run(2f);
		Assert.Equal(560f, boss.transform.position.y, 0);
		Assert.Equal(1, counter.ends);
	}

	[Fact]
	public void AfterTheBossThePlayerStopsFiringFliesOffAndTheWinScreenShows()
	{
		EnemyContaierHandler spawner = Mission("SceneEp1", 1, 1);
		PlayerEntity player = Find<PlayerEntity>();
		Run(1f);
		Assert.True(player.mCannon.isTriggerOn);
		// The ending is started directly, with no boss fought.
		player.GetComponent<PlayerLevelEndingAnimation>().playAnimation(spawner.Boss.GetComponent<BaseBossScript>());
		// At once the cannon, the collider and the control script are all off.
		Assert.False(player.mCannon.isTriggerOn || player.collider.enabled || Find<PlayerControlScript>().enabled);
		float y = player.transform.position.y;
		Run(1f);
		Assert.True(player.transform.position.y > y);
		// One second in the player is rising and nothing is won; after two it stands at (640,
		// 1000) and the win screen is up.
		Assert.False(Won());
		Run(1f);
		Assert.Equal(new Vector3(640, 1000, 0), player.transform.position);
		Assert.True(Won());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Mission4IsABossLevelFlownByTheJoystickWithinBoundsWhoseTankIsDestroyedForAWinWithXP()
	{
		PreferenceManager.setTutorialPlayed();
		PlayerPreferenceManager.SetGodMode(true);
		Constant.CURRENT_EP = 1;
		Constant.CURRENT_LVL = 4;
		Load("IntermediateScene");
		Run(0.2f);
		LevelActivationScript activation = Find<LevelActivationScript>();
		GameObject area = activation.BossLevelManagers[0];
		Boss4Script tank = area.GetComponentInChildren<Boss4Script>();
		// Level 4 is a boss level: the scene sets IS_BOSS_LEVEL, switches on the boss area and the
		// tank, and leaves the first spawner and turret off.
		Assert.True(activation.IsBossLevel && Constant.IS_BOSS_LEVEL && area.activeSelf && tank.gameObject.activeSelf);
		Assert.False(activation.Spawners[0].gameObject.activeSelf || activation.Turrets[0].activeSelf);
		Run(3.5f);
		Assert.Equal(new Vector3(640, 560, 0), tank.transform.position);
		Assert.True(Field<Cannon[]>(tank, "lvl1Cannons").All(g => g.isTriggerOn));
		// No joystick 3.7 s into the mission; it is looked for again 7 s later.
		Assert.Null(Find<CNJoystick>());
		Run(7f);
		// the finger works the joystick as well, which takes the helicopter further up than the
		// finger alone, and held up it stops at the upper bound
		Transform heli = Find<PlayerEntity>().transform;
		Player player = new Player(new System.IO.StringWriter());
		player.Do("touch 640 60");
		player.Do("drag 640 400");
		// From y 120, a drag of 340 would leave the helicopter near 460 on the finger alone; above
		// 120 + 340 + 50 = 510 shows the joystick adding to it.
		Assert.True(heli.position.y > 120 + 340 + 50);
		CNJoystick stick = Find<CNJoystick>();
		stick.Move(Vector3.up);
		Run(2f);
		stick.Lift();
		Assert.InRange(heli.position.y, 660, 700);
		// the wall's enemies give their XP, the tank's parts are shot off, the mission is won
		heli.localPosition = new Vector3(60, 120, 0);
		int xp = PlayerPreferenceManager.GetTotalXP();
		foreach (GameObject enemy in tank.GetComponentInChildren<Boss4Wall>().enemiesInWall)
			Shoot(enemy.transform, 3);
		foreach (Cannon gun in Field<Cannon[]>(tank, "lvl1Cannons").Concat(Field<Cannon[]>(tank, "lvl2Cannons")).Concat(Field<Cannon[]>(tank, "towerCannons")))
			Shoot(gun, 10);
		Shoot(Field<GameObject>(tank, "centerGun").transform, 10);
		Run(5f);
		Assert.True(Won());
		// XP is compared with the total read before the wall's enemies were shot: four more.
		Assert.Equal(xp + 4, PlayerPreferenceManager.GetTotalXP());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Mission2sEpisode9DeathSpawnerFliesItsPathThenDiesAndItsItemsComeOutFireAndVanish()
	{
		Mission("IntermediateScene", 1, 2);
		Ep9DeathSpawnerContoller spawner = null;
		// Up to 900 steps for the spawner to appear.
		for (int f = 0; f < 30 * 30 && spawner == null; f++)
		{
			Run(Player.Frame);
			spawner = Find<Ep9DeathSpawnerContoller>();
		}
		Transform[] items = spawner.objsToActivate;
		Run(1f);
		// One second in it has flown below y 800, with its items still hidden.
		Assert.True(spawner.transform.position.y < 800);
		Assert.DoesNotContain(items, t => t.gameObject.activeSelf);
		Run(1.2f);
		// 1.2 s later the spawner is destroyed and its items are active, without a parent and at
		// three different x positions.
		Assert.True(spawner == null);
		Assert.True(items.All(t => t.gameObject.activeSelf && t.parent == null));
		Assert.Equal(3, items.Select(t => t.position.x).Distinct().Count());
		Run(2.6f);
		// 2.6 s more and their cannons are enabled; 0.4 s after that, every item is destroyed.
		Assert.True(items.All(t => t.GetComponent<Cannon>().enabled));
		Run(0.4f);
		Assert.True(items.All(t => t == null));
		Assert.Empty(Engine.Errors);
	}
}
