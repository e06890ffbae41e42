using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;
using DTO;

/// <summary>
/// The game's shared state, constants, tags and enums. It derives from Methods, so the pause and
/// helper statics (GAME_TIMESCALE, pauseGame, _sync, getAngle, AnimateText, ...) are reached as
/// Constant.X as well.
/// </summary>
public class Constant : Methods {

	public enum PlayerPlane {
		Heli1, Heli2, Heli3, Heli4
	}

	public enum PICK_UP {
		Health, Shield, Bomb, Cash, Coins
	}

	/// <summary>
	/// Stored as its int (PreferenceManager.SetSelectedWeapon, SELECTED_SECONDARY_WEAPON), and 0 is
	/// no weapon. Values 1 to 10 are the rows of the weapon store's WeaponsDetail table, read at
	/// value-1, so only they have a price; Bomb (7) and Shield (8) are its consumables. The names
	/// are also sprite names.
	/// </summary>
	public enum Player_Secondary_Weapon_Type {
		None = 0,
		RocketI = 1,
		TrackerGun = 2,
		LaserPallets = 3,
		LazerTracker = 4,
		DiamondShot = 5,
		Lazer = 6,
		Bomb = 7,
		Shield = 8,
		Wingmen = 9,
		FlameThrower = 10,
		CoinBomb = 11,
		TwinLaser = 12,
		GreenWave = 13,
		LaserWall = 14,
		LaserBurst = 15
	}

	/// <summary>
	/// OFF is 0 and ON is 1, as the settings are stored.
	/// </summary>
	public enum BOOL_STATE {
		OFF, ON
	}

	public enum Theater {
		LAND, SEA
	}

	public enum Bullet_Pattern {
		STRAIGHT, CIRCULAR, WAVE, FOLLOW
	}

	public enum Bomb_Type {
		STRAIGHT, RADIUS
	}

	/// <summary>
	/// The plane attributes that the store upgrades, each stored per plane.
	/// </summary>
	public enum Upgrades {
		Armor, Firepower, Speed
	}

	public enum Sounds {
		PLAYERHIT, PLAYERSHIELDHIT, PLAYERDIE, PLAYERDROPBOMB, PLAYERPICKUPSOUND, BULLETSEND,
		BOSSHIT, BOSSEXPLODE, FIRE1, FIRE2, FIRE3, FIRE4, FIRELAZER, ENEMYDIE, ENEMYHELIDIE,
		MISSILEEXPLOSION, NEWHIGHSCORE
	}

	public enum GroupQuantity {
		SINGLE, GROUP
	}

	/// <summary>
	/// The names are also the names of the paths under "SourceContainer" (Ep9DeathSpawnerContoller).
	/// </summary>
	public enum EnemyMovePattern {
		STRAIGHT, CIRCULAR, FOLLOW, WAVE, WAYPOINT
	}

	/// <summary>
	/// In the order of a level file's column groups: 0 to 3 air, 4 to 7 ground, 8 and up sea.
	/// </summary>
	public enum EnemyLocation {
		AIR, GROUND, SEA
	}

	public enum DAILY_GIFT {
		NONE, COIN, CASH, BOMB, SHEILD
	}

	/// <summary>
	/// A cannon's bullet; its int is the bullet id in bullets, and its name the sprite.
	/// </summary>
	public enum BulletSprite {
		LaserShotGreen, Fire1, Boss10Fire2
	}

	public enum CurrentView {
		MAIN, WEAPON, UPGRADES
	}

	/// <summary>
	/// Tags of scene objects, looked up with FindGameObjectWithTag.
	/// </summary>
	public static class TAGS {
		public const string PLAYER = "Player";
		public const string ENEMY = "enemy";
		public const string BULLET_FACTORY = "BulletFactory";
		public const string ENEMY_SPAWNER = "EnemySpawner";
		public const string tutorialHandler = "TutorialHandler";
	}

	/// <summary>
	/// Where a mission is played: the scene, and the index of the level inside it that
	/// LevelActivationScript switches on. Its spawner data is the prefab
	/// "{SceneName}-Lvl{LevelInScene + 1}".
	/// </summary>
	public class LevelMapping {
		public int LevelInScene;
		public string SceneName;

		public LevelMapping(int levelInScene, string sceneName) {
			LevelInScene = levelInScene;
			SceneName = sceneName;
		}
	}

	public const string TAG_PLAYER = "Player";
	// Names of the spawn points of a scenery patch.
	public const string TAG_GROUND = "ground";
	public const string TAG_SEA = "sea";
	public const string TAG_CARRIER = "carrier";
	public const string TAG_TOWER = "tower";

	/// <summary>
	/// Seconds the scenery and the parallax take to stop when the boss comes.
	/// </summary>
	public const float BOSS_STOPTIME = 2f;
	public const float MIN_ENEMY_HEALTH = 100f;
	private const float ENEMY_HEALTH_PER_LEVEL = 20f;
	public const float BOMB_DAMAGE = 100f;
	public const int FB_LIKE_CASH_REWARD = 50;
	private static readonly int[] planeUnlockPrices = { 0, 2000, 5000, 10000 };

	public static int CURRENT_EP = 1;
	public static int CURRENT_LVL = 1;
	/// <summary>
	/// The level whose waves survival plays again after each boss.
	/// </summary>
	public static int CURRENT_LVL_SURVIVAL = 1;
	public static bool isSurvival;
	public static bool IS_BOSS_LEVEL;
	public static bool IsSeaLevel;
	public static bool IS_TUTORIAL_ACTIVE;
	public static bool IS_CURRENTLY_PLAYING_TUTORIAL;
	public static bool IS_LEVEL_COMPLETE_SCREEN_ACTIVE;

	public static int SELECTED_SECONDARY_WEAPON;
	public static Player_Secondary_Weapon_Type secondaryWeaponType;
	public static int SHEILD_INVETORY_COUNT;
	public static CurrentView selectedView;
	public static bool showWeaponMenuInArsenal;
	public static bool ShowLevelsOnMain;
	public static bool ShowStoreOnMain;
	public static bool isGiftReceived;
	public static bool playWithOneTimeChopperOffer;

	// Counters of the mission being played.
	public static float EnemyDeathCount;
	public static int enemyDeathStreek;
	public static float GroundEnemyCount;
	public static int BossKilledCount;
	public static float enemySurvivalScore;
	public static float bossSurvivalScore;
	public static float BossHealth;

	/// <summary>
	/// Prices by product id, filled when the store answers a price query; empty until then.
	/// </summary>
	public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();

	/// <summary>
	/// Missions 1 to 10 (CURRENT_LVL) are the levels of the episode 1 scene, but for missions 4 and
	/// 9, the two levels of the tank boss scene, a boss level (LevelActivationScript.IsBossLevel).
	/// </summary>
	public static Dictionary<int, LevelMapping> Levelmapping = new Dictionary<int, LevelMapping> {
		{ 1, new LevelMapping(0, "SceneEp1") },
		{ 2, new LevelMapping(1, "SceneEp1") },
		{ 3, new LevelMapping(2, "SceneEp1") },
		{ 4, new LevelMapping(0, "SceneTankBoss") },
		{ 5, new LevelMapping(4, "SceneEp1") },
		{ 6, new LevelMapping(5, "SceneEp1") },
		{ 7, new LevelMapping(6, "SceneEp1") },
		{ 8, new LevelMapping(7, "SceneEp1") },
		{ 9, new LevelMapping(1, "SceneTankBoss") },
		{ 10, new LevelMapping(9, "SceneEp1") }
	};

	/// <summary>
	/// Bullet data by id: its firing pattern and sprite. The ids are the BulletSprite values, or the
	/// secondary weapon whose shots they are, and also index BulletFactory.mAnimationsList.
	/// </summary>
	public static string bullets =
		"[{\"id\":0,\"pattern\":\"STRAIGHT\",\"spriteName\":\"LaserShotGreen\"}," +
		"{\"id\":1,\"pattern\":\"CIRCULAR\",\"spriteName\":\"Fire1\"}," +
		"{\"id\":2,\"pattern\":\"CIRCULAR\",\"spriteName\":\"Boss10Fire2\"}," +
		"{\"id\":3,\"pattern\":\"STRAIGHT\",\"spriteName\":\"LaserPallets\"}," +
		"{\"id\":5,\"pattern\":\"CIRCULAR\",\"spriteName\":\"DiamondShot\"}," +
		"{\"id\":6,\"pattern\":\"STRAIGHT\",\"spriteName\":\"Lazer\"}," +
		"{\"id\":10,\"pattern\":\"WAVE\",\"spriteName\":\"FlameThrower\"}]";

	/// <summary>
	/// Read from the stored settings at each call, so a mission sees what the menus chose last; a
	/// tried one-time offer flies its Kawasaki instead.
	/// </summary>
	public static StoreUIManager.StoreHeliType CachedSelectedHeli {
		get { return playWithOneTimeChopperOffer ? StoreUIManager.StoreHeliType.KAWASAKI : PlayerPreferenceManager.GetSelectedHelicopter(); }
	}

	public static bool CachedHasBeenThroughGameplayTutorial {
		get { return PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial(); }
	}

	public static Dictionary<int, BulletMetaInfo> parseJsonToBulletsData(string json) {
		Dictionary<int, BulletMetaInfo> data = new Dictionary<int, BulletMetaInfo>();
		using (JsonDocument doc = JsonDocument.Parse(json)) {
			foreach (JsonElement item in doc.RootElement.EnumerateArray()) {
				BulletMetaInfo info = new BulletMetaInfo();
				info.id = item.GetProperty("id").GetInt32();
				info.pattern = (Bullet_Pattern)System.Enum.Parse(typeof(Bullet_Pattern), item.GetProperty("pattern").GetString());
				info.spriteName = item.GetProperty("spriteName").GetString();
				data[info.id] = info;
			}
		}
		return data;
	}

	/// <summary>
	/// An enemy's health on a level: MIN_ENEMY_HEALTH on level 1 (and below), then
	/// ENEMY_HEALTH_PER_LEVEL more per level, e.g. 280 on level 10.
	/// </summary>
	public static float getEnemyHealth(int level) {
		return MIN_ENEMY_HEALTH + ENEMY_HEALTH_PER_LEVEL * System.Math.Max(level - 1, 0);
	}

	/// <summary>
	/// Cash to unlock a plane: Heli1 is free, then 2000, 5000 and 10000.
	/// </summary>
	public static int getPlaneUnlockPrice(PlayerPlane plane) {
		return planeUnlockPrices[(int)plane];
	}

	/// <summary>
	/// Never null: the scene's SoundManagerScript, or else a new one kept across scenes, whose
	/// effects all play one AudioSource.
	/// </summary>
	public static SoundManagerScript getSoundManager() {
		SoundManagerScript manager = Object.FindObjectOfType<SoundManagerScript>();
		if (manager == null) {
			GameObject holder = new GameObject("SoundManager");
			Object.DontDestroyOnLoad(holder);
			AudioSource source = holder.AddComponent<AudioSource>();
			source.playOnAwake = false;
			manager = holder.AddComponent<SoundManagerScript>();
			manager.PlayerHit = manager.PlayerShieldHit = manager.PlayerDie = manager.PlayerDropBomb = source;
			manager.PlayerPickUpSound = manager.bulletEndSound = manager.Fire1 = manager.Fire2 = source;
			manager.Fire3 = manager.Fire4 = manager.FireLazer = manager.EnemyDie = source;
			manager.EnemyHeliDie = manager.MissileExplosion = source;
		}
		return manager;
	}

	/// <summary>
	/// The mute button: switches sound on or off and music to match, both stored, and pauses or
	/// plays the music of the scene.
	/// </summary>
	public static void handleSound() {
		bool isOn = PlayerPreferenceManager.ToggleSound() == BOOL_STATE.ON;
		if (PlayerPreferenceManager.IsMusicOn() != isOn)
			PlayerPreferenceManager.ToggleMusic();

		Component[] music = { Object.FindObjectOfType<InGameMusicScript>(), Object.FindObjectOfType<BgAudio>() };
		foreach (Component player in music) {
			if (player == null)
				continue;
			if (isOn)
				player.audio.Play();
			else
				player.audio.Pause();
		}
	}
}
