// The start: the mission scene (enemies, waves, scenery, turrets, tutorial) and its prefabs, built
// from the game's components as the scene would wire them; the player and the HUD come from
// PlayerPrefabs.cs, the bosses from BossPrefabs.cs, the pause and end screens from MenuScenes.cs.
// World units are screen pixels; enemies come in from above the top of the screen.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// The air, ground and sea enemies a level file may name.
	static readonly string[] AirEnemies = { "Ufo", "Jet" }, GroundEnemies = { "Tank" }, SeaEnemies = { "Boat" };

	// The pickups a level's spawner drops (PickUpManager on it), from PlayerPrefabs.cs.
	static partial void PickUps(GameObject spawner);

	static partial void RegisterMissionScenes()
	{
		// LevelButtonController and the menus lead to IntermediateScene, the first run to
		// TutorialScene (level 0 with the tutorial), the older flow to SceneEp{episode}.
		// before the gameplay tutorial is played, LevelActivationScript activates nothing: the
		// tutorial's level 0 runs from the start, with the episode's own boss
		Engine.RegisterScene("IntermediateScene", delegate
		{
			bool tutorial = !PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial();
			Mission(tutorial);
			foreach (EnemySpawnHandler spawner in UnityEngine.Object.FindObjectOfType<LevelActivationScript>().Spawners.Skip(tutorial ? 1 : 0)) OtherEpisodeBosses(spawner);
			Constant.LevelMapping m;
			if (!tutorial && !Constant.isSurvival && Constant.Levelmapping.TryGetValue(Constant.CURRENT_LVL, out m) && m.SceneName == TankBossScene)
				BossLevel(m.LevelInScene);
		});
		Engine.RegisterScene("TutorialScene", delegate { Mission(true); });
		for (int ep = 1; ep <= 5; ep++)
			Engine.RegisterScene("SceneEp" + ep, delegate { Mission(false); });
		for (int ep = 1; ep <= 5; ep++)
			Engine.RegisterPrefab("EnvEpisode" + ep, Environment(ep));
		// What LevelActivationScript loads for a level: "{SceneName}-Lvl{n}", with its spawner.
		foreach (Constant.LevelMapping m in Constant.Levelmapping.Values)
		{
			string name = m.SceneName + "-Lvl" + (m.LevelInScene + 1);
			Engine.RegisterPrefab(name, Obj(name).AddComponent<EnemySpawnHandler>().gameObject);
		}
	}

	// The scene of the boss-level missions (Constant.Levelmapping).
	const string TankBossScene = "SceneTankBoss";

	/// <summary>
	/// A boss level of the mission scene: LevelActivationScript activates level i's tank boss area
	/// instead of its spawner and turrets, and the helicopter flies by the joystick as well.
	/// </summary>
	static void BossLevel(int i)
	{
		LevelActivationScript activation = UnityEngine.Object.FindObjectOfType<LevelActivationScript>();
		activation.IsBossLevel = true;
		TankBossLevel(activation, i, Joystick(null, UnityEngine.Object.FindObjectOfType<PlayerEntity>()).gameObject);
	}

	/// <summary>
	/// The mission scene. Its levels (scenery, spawner, turrets, boss manager) wait inactive for
	/// LevelActivationScript; in the tutorial scene the first level runs from the start.
	/// </summary>
	public static void Mission(bool tutorial)
	{
		Camera cam = Obj("tk2dCamera").AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.orthographicSize = 360;
		cam.transform.position = new Vector3(640, 360, -10);
		Obj("tk2dUIManager").AddComponent<tk2dUIManager>();
		Copter3DHUDHandler copterHud = Obj("Copter3DHUD").AddComponent<Copter3DHUDHandler>();
		copterHud.radar = Obj("Radar", copterHud.transform);
		Sounds(null);
		Obj("InGameMusic").AddComponent<AudioSource>().gameObject.AddComponent<InGameMusicScript>();
		NewCameraController holder = Obj("CameraHolder").AddComponent<NewCameraController>();
		holder.tag = "CameraHolder";
		holder.AmosArray = Enumerable.Range(0, 3).Select(i => Obj("Amo" + i, holder.transform).transform).ToArray();

		UIManager ui = MissionScreens(null);
		PlayerEntity heli = PlayerHeli(Obj("Root").transform, ui);
		HUDHandler hud = Hud(null, heli, ui);
		TutorialHandler tutorialHandler = Tutorial(heli.transform.parent.GetComponent<PlayerControlScript>());
		hud.tutorialHandler = tutorialHandler;

		int levels = Constant.Levelmapping.Values.Max(m => m.LevelInScene) + 1;
		LevelActivationScript activation = Obj("LevelActivation").AddComponent<LevelActivationScript>();
		// the helicopters the mission may fly, in StoreHeliType order, put under the player's by LevelActivationScript
		activation.Helis = new[] { "Littlebird", "Kawasaki", "Hind", "Apache" }.Select(n => Engine.Prefab(Obj(n))).ToArray();
		activation.PlayerHeliParent = heli.gameObject;
		activation.Levels = new ParallaxControllerRotating[levels];
		activation.Spawners = new EnemySpawnHandler[levels];
		activation.Turrets = new GameObject[levels];
		activation.BossLevelManagers = new GameObject[levels];
		for (int i = 0; i < levels; i++)
		{
			bool running = tutorial && i == 0;
			activation.Spawners[i] = Spawner(tutorialHandler, running);
			activation.Levels[i] = Level(i, activation.Spawners[i], running);
			activation.Turrets[i] = Turrets(i, running);
			activation.BossLevelManagers[i] = Obj("BossLevel" + i);
			activation.BossLevelManagers[i].SetActive(false);
		}
		Ep9Paths(new Vector3(640, 800, 0));
		if (Constant.CURRENT_EP == 4)
			Asteroids();
		// the debug read-outs: frame rate, play time, the device
		GameObject debug = Obj("DebugInfo");
		debug.AddComponent<FPSScript>();
		debug.AddComponent<TimerScript>();
		debug.AddComponent<GUIText>();
		debug.AddComponent<DeviceInfo>();
	}

	// One level's scrolling background, which the level's spawner stops for the boss.
	static ParallaxControllerRotating Level(int i, EnemySpawnHandler spawner, bool running)
	{
		ParallaxControllerRotating level = Obj("Level" + i).AddComponent<ParallaxControllerRotating>();
		GameObject bg = Obj("Background", level.transform);
		bg.AddComponent<MeshRenderer>();
		bg.AddComponent<ParallaxHandler>();
		level.transform.position = new Vector3(640, 360, 5);
		spawner.ParallaxScript = bg.GetComponent<ParallaxHandler>();
		level.gameObject.SetActive(running);
		return level;
	}

	/// <summary>
	/// A level's spawner at the top of the screen, with the enemy prefabs its level files name, and
	/// the ground scenery of the episode that carries its ground units (under it, so that its queues
	/// stand before the scenery asks for units).
	/// </summary>
	static EnemySpawnHandler Spawner(TutorialHandler tutorialHandler, bool running)
	{
		GameObject go = Obj("EnemySpawner");
		go.SetActive(false);
		go.tag = Constant.TAGS.ENEMY_SPAWNER;
		go.transform.position = new Vector3(640, 800, 0);
		EnemySpawnHandler spawner = go.AddComponent<EnemySpawnHandler>();
		spawner.EnvironmentScript = Obj("EnvironmentController", go.transform).AddComponent<EnvironmentControllerScript>();
		spawner.EnvironmentScript.transform.position = Vector3.zero;
		spawner.EnvironmentScript.EnemySpawner = spawner;
		spawner.airEnemyPrefabs = AirEnemies.Select(n => EnemyPrefab(n, 30)).ToList();
		spawner.airEnemyPrefabs.Add(Ep9DeathSpawner(Constant.EnemyMovePattern.STRAIGHT));
		spawner.groundEnemyPrefabs = GroundEnemies.Select(n => EnemyPrefab(n, 50)).ToList();
		spawner.seaEnemyPrefabs = SeaEnemies.Select(n => EnemyPrefab(n, 50)).ToList();
		spawner.tutorialHandler = tutorialHandler;
		spawner.Boss = Boss();
		PickUps(go);
		go.SetActive(running);
		return spawner;
	}

	// The boss of the episode, as BossPrefabs.cs registers it ("BossEp{episode}"), waiting inactive.
	static GameObject Boss()
	{
		GameObject prefab = Resources.Load<GameObject>("BossEp" + Constant.CURRENT_EP);
		GameObject boss = prefab != null ? (GameObject)UnityEngine.Object.Instantiate(prefab) : Obj("Boss");
		boss.name = "Boss";
		boss.tag = "Boss";
		boss.SetActive(false);
		return boss;
	}

	/// <summary>
	/// An enemy as its prefab holds it: a trigger with a kinematic body, its health bar, its death
	/// (its own clip, DeathAnimation where it has none) and each move, disabled until the spawner
	/// enables the one a level file names.
	/// </summary>
	public static EnemyScript EnemyPrefab(string name, float health)
	{
		GameObject go = Obj(name);
		go.tag = Constant.TAGS.ENEMY;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(40, 40, 20);
		go.AddComponent<Rigidbody>().isKinematic = true;
		EnemyScript enemy = go.AddComponent<EnemyScript>();
		enemy.BaseHealth = health;
		enemy.HealthBar = Obj("HealthBar", Obj("HealthBarHolder", go.transform).transform);
		enemy.deathAnimation = Obj("Blast", go.transform).AddComponent<tk2dSpriteAnimator>();
		go.AddComponent<OrignalAnimationEnded>();
		go.AddComponent<DeathAnimation>();
		foreach (Type move in new[] { typeof(SimpleMovementScript), typeof(CircularMovementScript), typeof(FollowMovementScript), typeof(WaveMovementScript), typeof(WaypointScript) })
		{
			Entity e = (Entity)go.AddComponent(move);
			e.minPosLimits = new Vector2(-200, -100);
			e.maxPosLimits = new Vector2(1480, 1000);
			e.enabled = false;
		}
		return Engine.Prefab(enemy);
	}

	/// <summary>
	/// The scenery patch of an episode ("EnvEpisode{ep}"): two layouts of three free ground points
	/// (spawn points that hand their dead units back), scrolling down at 100 a second.
	/// </summary>
	static GameObject Environment(int ep)
	{
		GameObject go = Obj("EnvEpisode" + ep);
		EnvironmentItem item = go.AddComponent<EnvironmentItem>();
		item.Y_SPEED = 100;
		item.maxSpeedLimit = 200;
		GameObject[] layouts = new GameObject[2];
		for (int k = 0; k < layouts.Length; k++)
		{
			layouts[k] = Obj("Layout" + k, go.transform);
			for (int p = 0; p < 3; p++)
			{
				GameObject point = Obj("ground", layouts[k].transform);
				point.tag = "SpawnPoint";
				point.transform.localPosition = new Vector3(-150 + 150 * p, 100 * k, 0);
				point.AddComponent<EnemyObjectPoolScript>();
			}
			layouts[k].SetActive(false);
		}
		SetInspectorField(item, "EnvironmentItemArray", layouts);
		SetInspectorField(item, "EnemyPrefab", EnemyPrefab(GroundEnemies[0], 50));
		return Engine.Prefab(go);
	}

	/// <summary>
	/// The level's 3D tank: it chases the player seen within its sight and fires rockets from its
	/// turret, whose pivot turns toward the player and whose barrel pitches at it. Its kill counts
	/// for the HUD and is worth cash and gold.
	/// </summary>
	static GameObject Turrets(int i, bool running)
	{
		GameObject go = Obj("Turrets" + i);
		GameObject tank = Obj("Tank3D", go.transform);
		tank.tag = Constants.TANK3D_TAG_ENEMY;
		// its body, which the player's bullets hit, and around it its sight, whose contacts the tank
		// hears through its rigidbody
		tank.AddComponent<BoxCollider>().size = new Vector3(80, 80, 80);
		tank.collider.isTrigger = true;
		GameObject sight = Obj("Sight", tank.transform);
		sight.AddComponent<SphereCollider>().radius = 250;
		sight.collider.isTrigger = true;
		tank.AddComponent<Rigidbody>().isKinematic = true;
		tank.AddComponent<NavMeshAgent>();
		HealthController health = tank.AddComponent<HealthController>();
		health.TotalHealth = 60;
		health.killCashValue = 100;
		health.killGoldValue = 5;
		// the marker over the tank, bobbing and facing the camera
		SceneToUIPosition pointer = Obj("TankPointer", tank.transform).AddComponent<SceneToUIPosition>();
		pointer.transform.localPosition = new Vector3(0, 80, 0);
		SetInspectorField(pointer, "isPointer", true);
		GameObject turret = Obj("Turret", tank.transform);
		turret.AddComponent<TurretPivot>();
		ShipController gun = tank.AddComponent<ShipController>();
		gun.muzzle = Obj("Barrel", turret.transform).transform;
		gun.muzzle.gameObject.AddComponent<TurretBarrelPivot>();
		gun.rocketPrefab = Rocket();
		AIController ai = tank.AddComponent<AIController>();
		ai.tankObject = tank;
		ai.tankController = gun;
		ai.turret = turret;
		ai.minTime = 2;
		ai.maxTime = 4;
		ai.TimeFromReload = 2;
		ai.distanceThreshold = 300;
		ai.BossRocketControllers = new RocketController[0];
		tank.transform.position = new Vector3(1100, 450, 0);
		go.SetActive(running);
		return go;
	}

	// The tank's rocket, which hits what it flies into.
	static RocketController Rocket()
	{
		GameObject go = Obj("Rocket");
		go.AddComponent<SphereCollider>().radius = 10;
		go.collider.isTrigger = true;
		RocketController rocket = go.AddComponent<RocketController>();
		rocket.speed = 400;
		return Engine.Prefab(rocket);
	}

	// Episode 4's asteroid field: three asteroids that the player's bullets break into a blast.
	static void Asteroids()
	{
		GameObject field = Obj("Asteroids");
		for (int i = 0; i < 3; i++)
		{
			GameObject a = Obj("Asteroid" + i, field.transform);
			a.transform.localPosition = new Vector3(320 * (i + 1), 600, 0);
			a.AddComponent<BoxCollider>().size = new Vector3(80, 80, 20);
			a.collider.isTrigger = true;
			a.AddComponent<Rigidbody>().isKinematic = true;
			a.AddComponent<MeshRenderer>();
			a.AddComponent<RandomRotationScript>();
			AsteroidCollosionOnly asteroid = a.AddComponent<AsteroidCollosionOnly>();
			asteroid.health = 30;
			asteroid.deathAnimationPrefab = Blast();
			asteroid.hitAnimationPrefab = HitAnimation();
		}
		Obj("AsteroidController").AddComponent<AsteroidHandler3D>().AsteroidsPrefab = Engine.Prefab(field);
	}

	// A blast whose clip hides what it hit and then ends.
	static tk2dSpriteAnimator Blast()
	{
		tk2dSpriteAnimator blast = Obj("Blast").AddComponent<tk2dSpriteAnimator>();
		blast.clips.Add(Clip(""));
		return Engine.Prefab(blast);
	}

	// A bullet's hit, whose clips ("Hit", and "HitLazer" for a laser) hide it and then end.
	static HitAnimationHandler HitAnimation()
	{
		tk2dSpriteAnimator hit = Obj("HitAnimation").AddComponent<tk2dSpriteAnimator>();
		hit.gameObject.AddComponent<MeshRenderer>();
		hit.clips.Add(Clip("Hit"));
		hit.clips.Add(Clip("HitLazer"));
		return Engine.Prefab(hit.gameObject.AddComponent<HitAnimationHandler>());
	}

	static tk2dSpriteAnimationClip Clip(string name)
	{
		tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
		clip.name = name;
		clip.fps = 10;
		clip.frames = new[] { "", "DisbleRenderOfParent", "", "AnimationEnded" }.Select(e => new tk2dSpriteAnimationFrame { eventInfo = e }).ToArray();
		return clip;
	}

	/// <summary>
	/// The in-mission tutorial: its text panel, arrow and OK button, a position for each step, the
	/// start effects (shadow, teleport, fades), the runway, and the HUD's bomb buttons it points at.
	/// </summary>
	static TutorialHandler Tutorial(PlayerControlScript root)
	{
		GameObject go = Obj("TutorialHandler");
		go.tag = Constant.TAGS.tutorialHandler;
		GameObject ui = Obj("TutorialUI", go.transform);
		TutorialHandler t = go.AddComponent<TutorialHandler>();
		t.tutorialUI = ui;
		t.TutorialTextPanel = Obj("TutorialTextPanel", ui.transform);
		t.TutorialText = Text("TutorialText", t.TutorialTextPanel.transform);
		t.TutorialArrow = Obj("TutorialArrow", ui.transform);
		t.OkButton = Obj("OkButton", t.TutorialTextPanel.transform);
		tk2dUIItem ok = t.OkButton.AddComponent<tk2dUIItem>();
		ok.sendMessageTarget = go;
		ok.SendMessageOnClickMethodName = "onOkbuttonPressed";
		t.positionSource = Obj("TutorialPositions", ui.transform);
		foreach (GameData.TutorialStep step in Enum.GetValues(typeof(GameData.TutorialStep)))
			Obj(step.ToString(), t.positionSource.transform).transform.localPosition = new Vector3(640, 500, 0);
		t.StartShadow = Obj("StartShadow", ui.transform).AddComponent<tk2dSprite>();
		t.telePortAnim = Obj("TeleportAnim", ui.transform);
		t.runway = Obj("Runway", go.transform);
		t.runway.AddComponent<Animator>();
		t.playerMoveIndicatins = Obj("PlayerMoveIndications", ui.transform);
		t.playerObject = root.gameObject;
		t.root = root;
		t.coinsButton = GameObject.Find("CoinBombButton");
		t.bombButton = GameObject.Find("BombButton");
		foreach (GameObject g in new[] { t.TutorialTextPanel, t.TutorialArrow, t.OkButton, t.StartShadow.gameObject, t.telePortAnim, t.playerMoveIndicatins })
			g.SetActive(false);
		FadeInAllSprites fadeIn = go.AddComponent<FadeInAllSprites>();
		FadeOutAllSprites fadeOut = go.AddComponent<FadeOutAllSprites>();
		fadeIn.sprites = fadeOut.sprites = new[] { t.StartShadow };
		fadeIn.enabled = fadeOut.enabled = false;
		return t;
	}
}
