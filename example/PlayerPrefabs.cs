// The start: the player's side of the mission scene, as its prefabs would hold it: the helicopter
// with its guns, bombs, secondary weapons and bullet factory; the HUD with its buttons; the pickups
// a spawner drops; the joystick with the 3D copter that follows the helicopter. World units are
// screen pixels.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The player's helicopter "Player" under the scene's "Root", which gets the PlayerControlScript
	/// (touch-drag flying; the win or fail screen on ui), and the bullet factory beside it.
	/// </summary>
	public static PlayerEntity PlayerHeli(Transform root, UIManager ui)
	{
		GameObject heli = Trigger("Player", root, 60, 60);
		heli.SetActive(false);
		heli.tag = "Player";
		heli.AddComponent<Rigidbody>().isKinematic = true;
		heli.AddComponent<HealthController>();
		PlayerCollisionScript collision = heli.AddComponent<PlayerCollisionScript>();
		collision.blast = Obj("Blast", heli.transform);
		collision.blast.SetActive(false);
		Obj("Rotor", heli.transform).AddComponent<RotorRotation>();

		PlayerEntity player = heli.AddComponent<PlayerEntity>();
		player.minPosLimits = new Vector2(40, 40);
		player.maxPosLimits = new Vector2(1240, 680);
		player.mCannon = Gun("Canon", heli.transform, new Vector3(0, 40, 0), Bullet(false));
		player.mCannon.isTriggerOn = true;
		player.mCannon.rateOfFire = 0.15f;
		player.mCannon.magazineSize = 30;
		player.mBomb = Obj("BombLauncher", heli.transform).AddComponent<Bomb>();
		player.mBomb.bulletPrefab = Shot<PlayerBomb>("PlayerBomb", 10, 200);
		player.mBomb.bulletPrefab.tag = "Bomb";

		player.mSecondryCannon = Obj("SecondaryCannon", heli.transform).AddComponent<CannonSecondryEmo>();
		player.mSecondryCannon.leftCannon = Obj("LeftCannon", player.mSecondryCannon.transform);
		player.mSecondryCannon.leftCannon.transform.localPosition = new Vector3(-30, 0, 0);
		player.mSecondryCannon.RightCannon = Obj("RightCannon", player.mSecondryCannon.transform);
		player.mSecondryCannon.RightCannon.transform.localPosition = new Vector3(30, 0, 0);

		player.wingMen = Obj("WingMen", heli.transform).AddComponent<WingMen>();
		player.wingMen.gameObject.SetActive(false);
		player.wingMen.cannonLeft = Gun("WingmanLeft", player.wingMen.transform, new Vector3(-70, -30, 0), Bullet(false));
		player.wingMen.cannonRight = Gun("WingmanRight", player.wingMen.transform, new Vector3(70, -30, 0), Bullet(false));

		player.lightning = Obj("Lightning", heli.transform);
		player.lightning.SetActive(false);
		player.lightning.AddComponent<LineRenderer>().positions = new Vector3[5];
		player.lightning.AddComponent<Lightening>();

		heli.AddComponent<Apache>().playerUnit = player;
		PlayerControlScript control = root.gameObject.AddComponent<PlayerControlScript>();
		SetInspectorField(control, "Player", player);
		control._UIManager = ui;
		BulletFactory(root);
		LevelEndingFlight(player);
		// Placed last: Obj keeps a new child's world position, so the children of a parent already
		// moved would be offset.
		heli.transform.localPosition = new Vector3(640, 120, 0);
		heli.SetActive(true);
		return player;
	}

	/// <summary>
	/// A gun firing the bullet prefab straight up, triggered off.
	/// </summary>
	public static Cannon Gun(string name, Transform parent, Vector3 localPosition, PlayerBullet bullet)
	{
		Cannon gun = Obj(name, parent).AddComponent<Cannon>();
		gun.transform.localPosition = localPosition;
		gun.bulletPrefab = bullet;
		return gun;
	}

	/// <summary>
	/// A bullet prefab: the player's, or an enemy's that the coin bomb can turn into a coin.
	/// </summary>
	public static PlayerBullet Bullet(bool enemy)
	{
		PlayerBullet bullet = Trigger(enemy ? "EnemyBullet" : "PlayerBullet", null, 12, 24).AddComponent<PlayerBullet>();
		bullet.IsEnemyBullet = enemy;
		bullet.speed = enemy ? 300 : 900;
		bullet.lifeTime = enemy ? 3 : 1;
		return Engine.Prefab(bullet);
	}

	// A new object with a sprite and a trigger box of that width and height.
	static GameObject Trigger(string name, Transform parent, float width, float height)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<tk2dSprite>();
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 20);
		box.isTrigger = true;
		return go;
	}

	// A shot prefab that deals its damage and is gone once it leaves the mission's world.
	static T Shot<T>(string name, float size, float damage) where T : Entity
	{
		GameObject go = Trigger(name, null, size, size);
		go.AddComponent<BulletScript>().damage = damage;
		T shot = go.AddComponent<T>();
		shot.minPosLimits = new Vector2(-100, -100);
		shot.maxPosLimits = new Vector2(1380, 820);
		return Engine.Prefab(shot);
	}

	// The factory of the bullets and of the secondary shots, found by its tag.
	static void BulletFactory(Transform parent)
	{
		GameObject go = Obj("BulletFactory", parent);
		go.tag = Constant.TAGS.BULLET_FACTORY;
		BulletFactory factory = go.AddComponent<BulletFactory>();
		factory.playerBullet = Bullet(true);
		factory.secondryEmo = Shot<SecondryEmo>("SecondryEmo", 16, 40);
		factory.secondryEmo.gameObject.AddComponent<Animation>();
		factory.mAnimationsList = new AnimationClip[16];
		for (int i = 0; i < factory.mAnimationsList.Length; i++) factory.mAnimationsList[i] = new AnimationClip();
	}

	/// <summary>
	/// The mission's HUD for the player's helicopter: the health bars, the ammo dots and reload
	/// warning, the bomb, shield and coin-bomb stock with their buttons, and the pause button, which
	/// opens ui's pause screen.
	/// </summary>
	public static HUDHandler Hud(Transform parent, PlayerEntity player, UIManager ui)
	{
		GameObject go = Obj("HUD", parent);
		go.SetActive(false);
		HUDHandler hud = go.AddComponent<HUDHandler>();
		SetInspectorField(hud, "Player", player);
		hud.player = player.GetComponent<HealthController>();
		hud._UIManager = ui;
		hud.healthBars = new GameObject[] { Obj("HealthBarGreen", go.transform), Obj("HealthBarYellow", go.transform), Obj("HealthBarRed", go.transform) };
		hud.sheildBar = Obj("ShieldBar", go.transform);
		hud.HealthUI = Obj("HealthUI", go.transform);
		hud.BombUI = Obj("BombUI", go.transform);
		MenuButton("BombButton", hud.BombUI.transform, hud, "onBombPressed");
		hud.bombCount = Text("BombCount", hud.BombUI.transform);
		hud.SheildUI = Obj("ShieldUI", go.transform);
		hud.sheildCount = Text("ShieldCount", hud.SheildUI.transform);
		hud.coinBombCount = Text("CoinBombCount", MenuButton("CoinBombButton", go.transform, hud, "onConvertToCoinsPressed").transform);
		hud.Ammo = Obj("Ammo", go.transform);
		for (int i = 0; i < 10; i++)
		{
			GameObject dot = Obj("AmmoDot" + i, hud.Ammo.transform);
			dot.tag = "AmmoDot";
			dot.transform.localEulerAngles = new Vector3(0, 0, i * 36);
		}
		hud.ReloadText = Text("ReloadText", go.transform, "RELOAD");
		hud.ReloadText.gameObject.SetActive(false);
		PauseScript pause = Obj("Pause", go.transform).AddComponent<PauseScript>();
		pause._UIManager = ui;
		SetInspectorField(pause, "PausePanel", ui.PauseScreen.gameObject);
		MenuButton("PauseButton", pause.transform, pause, "onPauseClicked");
		go.SetActive(true);
		return hud;
	}

	/// <summary>
	/// What a level's spawner drops after a kill streak: a pickup that falls, of any kind, with 10-49
	/// coins, 20-99 cash or 100 health (PickUpDataHandler draws from each range, its top left out).
	/// </summary>
	static partial void PickUps(GameObject spawner)
	{
		GameObject go = Trigger("PickUp", null, 40, 40);
		go.AddComponent<PickUpScript>();
		Obj("spinner", go.transform).AddComponent<tk2dSprite>();
		Text("PickUpText", go.transform).gameObject.SetActive(false);

		PickUpManager manager = spawner.AddComponent<PickUpManager>();
		manager.mPickUpPrefab = Engine.Prefab(go.GetComponent<PickUpScript>());
		manager.positionTopLeft = new Vector3(40, 720, 0);
		manager.positionTopMiddle = new Vector3(640, 720, 0);
		manager.isStreekBased = true;
		PickUpDataHandler data = spawner.AddComponent<PickUpDataHandler>();
		Constant.PICK_UP[] all = (Constant.PICK_UP[])System.Enum.GetValues(typeof(Constant.PICK_UP));
		data.level1pickups = data.level2pickups = data.level3pickups = data.level4pickups = data.level5pickups = all;
		data.level6pickups = data.level7pickups = data.level8pickups = data.level9pickups = data.level10pickups = all;
		data.CoinsRange = new DTO.ValueRangeForRandom { MinValue = 10, MaxValue = 50 };
		data.CashRange = new DTO.ValueRangeForRandom { MinValue = 20, MaxValue = 100 };
		data.HealthRange = new DTO.ValueRangeForRandom { MinValue = 100, MaxValue = 100 };
		manager.objPickUpDataHandler = data;
	}

	/// <summary>
	/// The joystick that flies the helicopter (JoystickMovement, within the bounds "LowerBound" and
	/// "UpperBound" beside it), and the 3D copter "Copter" that follows it with its rotors turning.
	/// </summary>
	public static CNJoystick Joystick(Transform parent, PlayerEntity heli)
	{
		CNJoystick stick = Obj("Joystick", parent).AddComponent<CNJoystick>();
		heli.gameObject.SetActive(false);
		JoystickMovement movement = heli.gameObject.AddComponent<JoystickMovement>();
		movement._Joystick = stick;
		movement.SpeedVector = new Vector2(600, 600);
		movement.RotationOffset = new Vector2(20, 30);
		movement.RotationSpeed = 30;
		movement.LowerBound = Obj("LowerBound", heli.transform.parent).transform;
		movement.LowerBound.localPosition = new Vector3(heli.minPosLimits.x, heli.minPosLimits.y, 0);
		movement.UpperBound = Obj("UpperBound", heli.transform.parent).transform;
		movement.UpperBound.localPosition = new Vector3(heli.maxPosLimits.x, heli.maxPosLimits.y, 0);
		movement.View = Obj("View", parent);
		Obj("ViewCenter", movement.View.transform).transform.localPosition = new Vector3(640, 500, 0);
		movement.MainCameraPivot = Obj("CameraPivot", parent);
		GameObject target = Obj("CopterTarget", heli.transform);
		target.transform.localPosition = Vector3.zero;
		heli.gameObject.SetActive(true);

		NewHelicopterController copter = Obj("Copter", parent).AddComponent<NewHelicopterController>();
		copter.helicopterMainRotor = Obj("MainRotor", copter.transform).transform;
		copter.helicopterRearRotor = Obj("RearRotor", copter.transform).transform;
		copter.helicopterBody = Obj("Body", copter.transform).transform;
		copter.target = target.transform;
		return stick;
	}

	/// <summary>
	/// Sets a private field that the inspector would set ([SerializeField]).
	/// </summary>
	static void SetInspectorField(object component, string field, object value)
	{
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}
}

public partial class Player
{
	// The helicopter flown, the player's health and place, the enemies and bosses alive and the mission's score.
	static partial void ShowMission(StringWriter w)
	{
		PlayerCollisionScript player = Object.FindObjectOfType<PlayerCollisionScript>();
		if (player == null)
			return;
		LevelActivationScript activation = Object.FindObjectOfType<LevelActivationScript>();
		foreach (GameObject heli in activation != null ? activation.Helis : new GameObject[0])
			if (activation.PlayerHeliParent.transform.FindChild(heli.name + "(Clone)") != null) w.WriteLine("  helicopter: " + heli.name);
		w.WriteLine("  health: " + player.getCurrentHealth() + "/" + player.getMaxHealth() + " at " + (Vector2)player.transform.position);
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constant.TAGS.ENEMY);
		w.WriteLine("  enemies alive: " + enemies.Length + " (" + string.Join(", ", enemies.GroupBy(e => e.name.Replace("(Clone)", "")).Select(g => g.Count() + " " + g.Key)) + "), bosses: " + string.Join(", ", GameObject.FindGameObjectsWithTag("Boss").Select(b => b.name)));
		w.WriteLine("  score: " + AssemblyCSharp.RewardSystem.GetInstance().GetMissionScore(false));
	}
}
