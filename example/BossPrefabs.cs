// The start: the bosses as their prefabs would hold them, from the game's components: the boss of
// each episode ("BossEp{episode}", which the mission scene loads), the bosses that the missions of
// the episode-one flow pick by level ("Boss1".."Boss5"), the player's level-ending flight, the tank
// boss area of a boss level and the episode 9 death spawner. World units are screen pixels; a boss
// comes down from above the screen to the top of it.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static readonly Vector3 BossEntry = new Vector3(640, 900, 0), BossStop = new Vector3(640, 560, 0);

	static partial void RegisterBossPrefabs()
	{
		GameObject path = Engine.Prefab(BossPath("BossPath"));
		GameObject pyramid = GunBoss<BossPyramidScript>("BossPyramid", path, 6), boss2 = GunBoss<Boss2Script>("Boss2", path, 8), boss4 = Boss4(path);
		Engine.RegisterPrefab("BossEp1", pyramid);
		Engine.RegisterPrefab("BossEp2", boss2);
		Engine.RegisterPrefab("BossEp3", BossUS(path));
		Engine.RegisterPrefab("BossEp4", boss4);
		Engine.RegisterPrefab("BossEp5", pyramid);
		Engine.RegisterPrefab("Boss1", GunBoss<BossScript>("Boss1", path, 4));
		Engine.RegisterPrefab("Boss2", boss2);
		Engine.RegisterPrefab("Boss3", Boss3());
		Engine.RegisterPrefab("Boss4", boss4);
		Engine.RegisterPrefab("Boss5", Boss5());
	}

	/// <summary>
	/// Gives a spawner of the episode-one flow the bosses its missions pick by level (mission n
	/// meets bosses[n - 1]), and the scene the "BossSource" path that those bosses come in along.
	/// </summary>
	public static void OtherEpisodeBosses(EnemyContaierHandler spawner)
	{
		spawner.canHaveOtherEpisodeBosses = true;
		spawner.bosses = new[] { 1, 2, 3, 4, 5, 1, 2, 3, 4, 5 }.Select(n => Resources.Load<GameObject>("Boss" + n)).ToArray();
		if (GameObject.Find("BossSource") == null)
			BossPath("BossSource");
	}

	// Where a boss comes in: from above the screen down to the top of it.
	static GameObject BossPath(string name)
	{
		GameObject path = Obj(name);
		Obj("Entry", path.transform).transform.position = BossEntry;
		Obj("Stop", path.transform).transform.position = BossStop;
		return path;
	}

	// The boss's object, tagged Boss, with its blast and its body, whose rigidbody its parts'
	// colliders report to.
	static T BossRoot<T>(string name) where T : BaseBossScript
	{
		GameObject go = Obj(name);
		go.tag = "Boss";
		go.transform.position = BossEntry;
		go.AddComponent<Rigidbody>().isKinematic = true;
		T boss = go.AddComponent<T>();
		boss.blastAnimation = Blast();
		return boss;
	}

	// Comes in along path (the spawner sets BossSource where none is given). A boss told of the end
	// hears AnimationEnded (Boss3RandomMovement with the boss as its events' target); the others
	// are not told (RandomMovement, overrideUpdateCallBack).
	static void BossMover(GameObject boss, GameObject path, bool told)
	{
		Boss3RandomMovement mover = told ? boss.AddComponent<Boss3RandomMovement>() : boss.AddComponent<RandomMovement>();
		mover.source = path;
		mover.time = 3;
		mover.delay = 0;
		if (told)
			mover.eventsTarget = boss;
		else
			((RandomMovement)mover).overrideUpdateCallBack = true;
	}

	// A trigger of the size, off until the boss exposes it where on is not set.
	static BoxCollider Trigger(GameObject go, float size, bool on)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(size, size, 20);
		box.enabled = on;
		return box;
	}

	/// <summary>
	/// A gun of a boss firing down at the player, triggered off. A part is one the player can shoot
	/// down: a trigger, off until the boss exposes it, with TankPartCollision.
	/// </summary>
	static Cannon BossGun(string name, Transform parent, Vector3 localPosition, PlayerBullet bullet, bool part)
	{
		Cannon gun = Gun(name, parent, localPosition, bullet);
		gun.angleOfFire = -90;
		gun.rateOfFire = 1;
		if (part)
		{
			Trigger(gun.gameObject, 50, false);
			gun.gameObject.AddComponent<TankPartCollision>();
		}
		return gun;
	}

	static Cannon[] BossGuns(string name, Transform parent, PlayerBullet bullet, bool part, params Vector3[] at)
	{
		return at.Select((p, i) => BossGun(name + i, parent, p, bullet, part)).ToArray();
	}

	/// <summary>
	/// A boss of the BossScript kind: it comes in along path, its guns in two rows below it, each a
	/// part with its collider on, and opens fire when it stops.
	/// </summary>
	static GameObject GunBoss<T>(string name, GameObject path, int guns) where T : BossScript
	{
		T boss = BossRoot<T>(name);
		PlayerBullet bullet = Bullet(true);
		boss.guns = BossGuns("Gun", boss.transform, bullet, true, Enumerable.Range(0, guns).Select(i => new Vector3((i - (guns - 1) / 2f) * 80, -60 - i % 2 * 40, 0)).ToArray());
		foreach (Cannon gun in boss.guns)
			gun.collider.enabled = true;
		BossMover(boss.gameObject, path, true);
		return boss.gameObject;
	}

	/// <summary>
	/// Episode 3's boss: guns that open by difficulty, each on a part (Boss5PartCollosion) whose
	/// collider colliders holds in the order the boss opens them: the centre, the inner left and
	/// right guns, the sides, then the outer left and right pairs.
	/// </summary>
	static GameObject BossUS(GameObject path)
	{
		BossUSScript boss = BossRoot<BossUSScript>("BossUS");
		Trigger(boss.gameObject, 300, true);
		BossMover(boss.gameObject, path, false);
		tk2dSpriteAnimator death = Blast();
		PlayerBullet bullet = Bullet(true);
		Boss5PartCollosion center = BossPart("Center", boss.transform, new Vector3(0, 0, 0), death);
		boss.Center = BossGuns("CenterGun", center.transform, bullet, false, new Vector3(-30, -60, 0), new Vector3(30, -60, 0));
		Boss5PartCollosion leftOuter = BossPart("LeftOuter", boss.transform, new Vector3(-380, 0, 0), death);
		Boss5PartCollosion rightOuter = BossPart("RightOuter", boss.transform, new Vector3(380, 0, 0), death);
		boss.Left = BossGuns("Left", boss.transform, bullet, false, new Vector3(-130, -30, 0)).Concat(BossGuns("LeftOuter", leftOuter.transform, bullet, false, new Vector3(-20, -40, 0), new Vector3(20, -40, 0))).ToArray();
		boss.Right = BossGuns("Right", boss.transform, bullet, false, new Vector3(130, -30, 0)).Concat(BossGuns("RightOuter", rightOuter.transform, bullet, false, new Vector3(-20, -40, 0), new Vector3(20, -40, 0))).ToArray();
		boss.Sides = BossGuns("Side", boss.transform, bullet, false, new Vector3(-250, 30, 0), new Vector3(250, 30, 0));
		foreach (Cannon gun in new[] { boss.Left[0], boss.Right[0], boss.Sides[0], boss.Sides[1] })
			MakePart(gun.gameObject, death);
		center.disableObjects = boss.Center.Select(c => c.gameObject).ToArray();
		leftOuter.disableObjects = boss.Left.Skip(1).Select(c => c.gameObject).ToArray();
		rightOuter.disableObjects = boss.Right.Skip(1).Select(c => c.gameObject).ToArray();
		boss.colliders = new GameObject[] { center.gameObject, boss.Left[0].gameObject, boss.Right[0].gameObject, boss.Sides[0].gameObject, boss.Sides[1].gameObject, leftOuter.gameObject, rightOuter.gameObject }.Select(g => g.GetComponent<Collider>()).ToArray();
		// the guns wait, firing from the start, until the difficulty opens them
		foreach (Cannon gun in boss.Center.Concat(boss.Left).Concat(boss.Right).Concat(boss.Sides))
		{
			gun.isTriggerOn = true;
			gun.gameObject.SetActive(false);
		}
		FadeOutAllSprites fade = boss.gameObject.AddComponent<FadeOutAllSprites>();
		fade.sprites = boss.GetComponentsInChildren<tk2dSprite>(true);
		fade.enabled = false;
		return boss.gameObject;
	}

	/// <summary>
	/// A part of the Boss5PartCollosion kind: it takes bullets on its own body, its collider off
	/// until the boss exposes it, and blows up with death.
	/// </summary>
	static Boss5PartCollosion BossPart(string name, Transform parent, Vector3 localPosition, tk2dSpriteAnimator death)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = localPosition;
		return MakePart(go, death);
	}

	static Boss5PartCollosion MakePart(GameObject go, tk2dSpriteAnimator death)
	{
		go.AddComponent<tk2dSprite>().spriteNames.Add(go.name);
		Trigger(go, 80, false);
		go.AddComponent<Rigidbody>().isKinematic = true;
		Boss5PartCollosion part = go.AddComponent<Boss5PartCollosion>();
		part.deathAnimation = death;
		part.hitAnimationPrefab = HitAnimation();
		part.disableObjects = new GameObject[0];
		return part;
	}

	/// <summary>
	/// Episode 4's boss, a tank behind a wall of enemies: two rows of eight guns (lvl1, lvl2), four
	/// towers and the centre gun with its two cannons, each a part, and the wall, which lets the
	/// tank down when its enemies are gone.
	/// </summary>
	static GameObject Boss4(GameObject path)
	{
		Boss4Script boss = BossRoot<Boss4Script>("Boss4");
		BossMover(boss.gameObject, path, false);
		PlayerBullet bullet = Bullet(true);
		SetInspectorField(boss, "lvl1Cannons", BossGuns("Lvl1Gun", boss.transform, bullet, true, Enumerable.Range(0, 8).Select(i => new Vector3(-350 + 100 * i, -120, 0)).ToArray()));
		SetInspectorField(boss, "lvl2Cannons", BossGuns("Lvl2Gun", boss.transform, bullet, true, Enumerable.Range(0, 8).Select(i => new Vector3(-350 + 100 * i, -60, 0)).ToArray()));
		SetInspectorField(boss, "towerCannons", BossGuns("Tower", boss.transform, bullet, true, new Vector3(-250, 20, 0), new Vector3(-120, 40, 0), new Vector3(120, 40, 0), new Vector3(250, 20, 0)));
		GameObject centerGun = Obj("CenterGun", boss.transform);
		centerGun.transform.localPosition = new Vector3(0, 30, 0);
		Trigger(centerGun, 80, false);
		centerGun.AddComponent<TankPartCollision>();
		Cannon[] centerCannons = BossGuns("CenterCannon", centerGun.transform, bullet, false, new Vector3(-25, -40, 0), new Vector3(25, -40, 0));
		centerGun.AddComponent<Boss4CenterController>().mGun = centerCannons;
		SetInspectorField(boss, "centerCannons", centerCannons);
		SetInspectorField(boss, "centerGun", centerGun);
		Boss4Wall wall = Obj("Wall", boss.transform).AddComponent<Boss4Wall>();
		wall.transform.localPosition = new Vector3(0, -200, 0);
		wall.boss = boss.gameObject;
		wall.yOffset = 150;
		// between the columns the guns fire down
		wall.enemiesInWall = new[] { -300, -200, 200, 300 }.Select(x => WallEnemy(wall.transform, new Vector3(x, 0, 0))).ToArray();
		return boss.gameObject;
	}

	static GameObject WallEnemy(Transform wall, Vector3 localPosition)
	{
		EnemyScript enemy = EnemyPrefab(AirEnemies[0], 30);
		enemy.transform.parent = wall;
		enemy.transform.localPosition = localPosition;
		return enemy.gameObject;
	}

	/// <summary>
	/// The crab: it comes in along BossSource, steps its legs and body left and right, and fires
	/// its guns, head, tail, two shoulders and eight on its body, while its two claws (pieces under
	/// CollisionParentScript) open and close.
	/// </summary>
	static GameObject Boss3()
	{
		Boss3Script boss = BossRoot<Boss3Script>("Boss3");
		Obj("ripple", boss.transform);
		BossMover(boss.gameObject, null, true);
		PlayerBullet bullet = Bullet(true);
		GameObject shift = Obj("Body", boss.transform);
		shift.transform.localPosition = Vector3.zero;
		SetInspectorField(boss, "ShiftObjects", shift);
		SetInspectorField(boss, "HeadGun", BossGun("HeadGun", shift.transform, new Vector3(0, -90, 0), bullet, true));
		// the tail, which swings from side to side with its gun
		BossTailOcilation tail = Obj("Tail", shift.transform).AddComponent<BossTailOcilation>();
		tail.transform.localPosition = new Vector3(0, 90, 0);
		tail.magnitude = 30;
		SetInspectorField(boss, "TailGun", BossGun("TailGun", tail.transform, Vector3.zero, bullet, true));
		SetInspectorField(boss, "ShoulderGuns", BossGuns("ShoulderGun", shift.transform, bullet, true, new Vector3(-90, -50, 0), new Vector3(90, -50, 0)));
		SetInspectorField(boss, "BodyGuns", BossGuns("BodyGun", shift.transform, bullet, true, Enumerable.Range(0, 8).Select(i => new Vector3(i % 2 == 0 ? -40 : 40, 60 - i / 2 * 35, 0)).ToArray()));
		foreach (Cannon gun in shift.GetComponentsInChildren<Cannon>())
			gun.collider.enabled = true;
		SetInspectorField(boss, "ChildClaws", new[] { Claw("LeftClaw", shift.transform, -130), Claw("RightClaw", shift.transform, 130) });
		GameObject left = Obj("LeftLegs", boss.transform), right = Obj("RightLegs", boss.transform);
		left.transform.localPosition = right.transform.localPosition = Vector3.zero;
		SetInspectorField(boss, "LeftLegs", left);
		SetInspectorField(boss, "RightLegs", right);
		SetInspectorField(boss, "ChildLegs", new[] { Leg(left.transform, -100, 20), Leg(left.transform, -100, -30), Leg(right.transform, 100, 20), Leg(right.transform, 100, -30) });
		return boss.gameObject;
	}

	// A claw that opens and closes; its two pieces take the hits for it.
	static GameObject Claw(string name, Transform parent, float x)
	{
		GameObject claw = Obj(name, parent);
		claw.transform.localPosition = new Vector3(x, -110, 0);
		claw.AddComponent<Animation>();
		claw.AddComponent<Rigidbody>().isKinematic = true;
		claw.AddComponent<CollisionParentScript>();
		for (int i = 0; i < 2; i++)
			Trigger(Obj("Piece" + i, claw.transform), 30, true).transform.localPosition = new Vector3(i * 30 - 15, 0, 0);
		return claw;
	}

	// A leg that keeps swinging (LegMovementScript), so the boss can pause its tween.
	static GameObject Leg(Transform parent, float x, float y)
	{
		GameObject leg = Obj("Leg", parent);
		leg.transform.localPosition = new Vector3(x, y, 0);
		leg.AddComponent<LegMovementScript>().magnitude = 20;
		return leg;
	}

	/// <summary>
	/// The boss of three parts (Boss5PartCollosion), each under its controller: the centre, which
	/// fights alone at the end along the CenterPath, with its fin guns (Boss5GunsContoller) and its
	/// glow, and the left and right wings. They wait apart and come together when the boss starts.
	/// </summary>
	static GameObject Boss5()
	{
		Boss5Script boss = BossRoot<Boss5Script>("Boss5");
		BossMover(boss.gameObject, null, false);
		tk2dSpriteAnimator death = Blast();
		PlayerBullet bullet = Bullet(true);
		GameObject centerPath = Obj("CenterPath");
		Obj("Left", centerPath.transform).transform.position = new Vector3(-200, -40, 0);
		Obj("Right", centerPath.transform).transform.position = new Vector3(200, -40, 0);
		Boss5CenterPartController center = Boss5Part("Center", boss, new Vector3(0, 300, 0), new Vector3(0, 80, 0), Vector3.zero, death, bullet);
		center.movementSource = Engine.Prefab(centerPath);
		Boss5GunsContoller fins = center.gameObject.AddComponent<Boss5GunsContoller>();
		fins.leftGun = FinGun("LeftGun", center.transform, -60);
		fins.rightGun = FinGun("RightGun", center.transform, 60);
		fins.leftGunFin = fins.leftGun.GetComponent<Boss5BackGunContoller>().fin;
		fins.rightGunFin = fins.rightGun.GetComponent<Boss5BackGunContoller>().fin;
		Obj("Glow", center.transform).AddComponent<tk2dSprite>().gameObject.AddComponent<Boss5GlowHandler>();
		boss.centerPart = center;
		Boss5Part("LeftWing", boss, new Vector3(-500, 200, 0), new Vector3(-250, 60, 0), new Vector3(-180, 0, 0), death, bullet);
		Boss5Part("RightWing", boss, new Vector3(500, 200, 0), new Vector3(250, 60, 0), new Vector3(180, 0, 0), death, bullet);
		boss.guns = boss.GetComponentsInChildren<Cannon>(true).Where(c => c.GetComponent<Boss5PartCollosion>() != null).ToArray();
		return boss.gameObject;
	}

	// A part of Boss5 with its gun, under its own controller, which retreats it when it falls below
	// half health.
	static Boss5CenterPartController Boss5Part(string name, Boss5Script boss, Vector3 retreat, Vector3 waiting, Vector3 combined, tk2dSpriteAnimator death, PlayerBullet bullet)
	{
		Cannon gun = BossGun(name, boss.transform, retreat, bullet, false);
		Boss5CenterPartController part = gun.gameObject.AddComponent<Boss5CenterPartController>();
		part.retreatPosition = retreat;
		part.combinedWaitingPosition = waiting;
		part.combinedPosition = combined;
		part.rootBoos = boss;
		part.easeType = part.easeType2 = iTween.EaseType.easeInOutSine;
		MakePart(gun.gameObject, death).eventTarget = gun.gameObject;
		return part;
	}

	// A gun of the centre whose fin folds in when the parts join.
	static GameObject FinGun(string name, Transform parent, float x)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = new Vector3(x, 20, 0);
		go.AddComponent<Boss5BackGunContoller>().fin = Obj("Fin", go.transform);
		return go;
	}

	/// <summary>
	/// The flight that ends a won mission: PlayerLevelEndingAnimation on the player's helicopter,
	/// with its thruster and the path ("LevelEndPath", beside it) up and off the top of the screen.
	/// </summary>
	public static void LevelEndingFlight(PlayerEntity heli)
	{
		PlayerLevelEndingAnimation flight = heli.gameObject.AddComponent<PlayerLevelEndingAnimation>();
		flight.thruster = Obj("Thruster", heli.transform);
		flight.source = Obj("LevelEndPath", heli.transform.parent);
		foreach (Vector3 p in new[] { Vector3.zero, new Vector3(640, 300, 0), new Vector3(640, 1000, 0) })
			Obj("Point", flight.source.transform).transform.localPosition = p;
	}

	/// <summary>
	/// Level i of a boss level: its area (moves in from below when the level starts, and lets the
	/// joystick show 10 seconds later) and the tank that BossTankManager sets up.
	/// </summary>
	public static void TankBossLevel(LevelActivationScript activation, int i, GameObject joystick)
	{
		GameObject area = activation.BossLevelManagers[i];
		AnimateTweenUsingPositionArray approach = area.AddComponent<AnimateTweenUsingPositionArray>();
		approach.positions = new[] { Vector3.zero };
		approach.time = 3;
		area.transform.localPosition = new Vector3(0, -400, 0);
		area.AddComponent<TankBossAreaStartController>().joystick = joystick;
		joystick.SetActive(false);
		GameObject tank = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Boss4"));
		tank.transform.parent = area.transform;
		tank.transform.localPosition = BossStop;
		Object.DestroyImmediate(tank.GetComponent<RandomMovement>());
		tank.SetActive(false);
		activation._BossTankManager = Obj("BossTankManager", area.transform).AddComponent<BossTankManager>();
		activation._BossTankManager.Tank = tank.GetComponent<Boss4Script>();
	}

	/// <summary>
	/// The paths of the scene's "SourceContainer" that episode 9 death spawners fly, one named after
	/// each move pattern: from where the level's spawner lets its units in, 400 down into the
	/// screen and 100 further right for each pattern after the first.
	/// </summary>
	public static void Ep9Paths(Vector3 from)
	{
		GameObject container = Obj("SourceContainer");
		foreach (Constant.EnemyMovePattern p in System.Enum.GetValues(typeof(Constant.EnemyMovePattern)))
		{
			GameObject path = Obj(p.ToString(), container.transform);
			Obj("From", path.transform).transform.position = from;
			Obj("To", path.transform).transform.position = from + new Vector3(100 * (int)p, -400, 0);
		}
	}

	/// <summary>
	/// The episode 9 death spawner, a unit a level file may name ("Ep9DeathSpawner"): it flies the
	/// path of its move pattern, then dies, letting go of its items, which come out of it, fire
	/// and vanish.
	/// </summary>
	public static EnemyScript Ep9DeathSpawner(Constant.EnemyMovePattern pattern)
	{
		EnemyScript unit = EnemyPrefab("Ep9DeathSpawner", 30);
		Ep9DeathSpawnerContoller spawner = unit.gameObject.AddComponent<Ep9DeathSpawnerContoller>();
		spawner.movePattern = pattern;
		PlayerBullet bullet = Bullet(true);
		spawner.objsToActivate = Enumerable.Range(0, 3).Select(i =>
		{
			Cannon gun = BossGun("Item" + i, spawner.transform, new Vector3(-60 + 60 * i, -40, 0), bullet, false);
			gun.isTriggerOn = true;
			gun.enabled = false;
			gun.gameObject.AddComponent<tk2dSprite>();
			gun.gameObject.AddComponent<Ep9DeathSpawnedItemContoller>();
			gun.gameObject.SetActive(false);
			return gun.transform;
		}).ToArray();
		return Engine.Prefab(unit);
	}
}
