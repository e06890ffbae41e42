/*
 * Tests of the helicopter's side of a mission: movement, cannons, secondary weapons, damage,
 * pickups, pause and the end screens. Mission loads the scene and stores the helicopter and HUD in
 * fields. Most tests call it first, because heli and hud are null until then. Input is given
 * through text commands such as touch, drag, tap and wait, passed to a Player that writes to
 * TextWriter.Null. Tests build extra enemies and guns with small helpers, then assert on
 * positions, counts, HUD labels and stored preferences after set run times.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player's side of the mission: flying, firing, secondary weapons, damage, pickups, pause.</summary>
public class PlayerTests : GameTest
{
	/// <summary>
	/// Both are set by Mission and read by the test methods.
	/// </summary>
	PlayerEntity heli;
	HUDHandler hud;
	/// <summary>
	/// TextWriter.Null discards whatever the Player writes; only the effects of its commands
	/// matter.
	/// </summary>
	readonly Player player = new Player(TextWriter.Null);

	// Episode 1, mission 1 after the tutorial, with a helicopter that carries bombs; the waves are
	// kept away.
	void Mission(Constant.Player_Secondary_Weapon_Type secondary = Constant.Player_Secondary_Weapon_Type.None)
	{
		PreferenceManager.setTutorialPlayed();
		// The helicopter selection is stored before Load so the scene starts with it.
		PlayerPreferenceManager.SetSelectedHelicopter(StoreUIManager.StoreHeliType.KAWASAKI);
		Constant.secondaryWeaponType = secondary;
		Constant.CURRENT_EP = 1;
		Constant.CURRENT_LVL = 1;
		// The kill streak is a static value, and another test sets it to 11, so each mission
		// starts it at 0.
		Constant.enemyDeathStreek = 0;
		Load("IntermediateScene");
		Run(0.2f);
		// The spawner's coroutines are stopped after the first 0.2 s, once they have started, so
		// that no waves arrive.
		Object.FindObjectOfType<EnemyContaierHandler>().StopAllCoroutines();
		heli = Object.FindObjectOfType<PlayerEntity>();
		hud = Object.FindObjectOfType<HUDHandler>();
	}

	static PlayerBullet[] Bullets(bool players)
	{
		// isPlayerBullet separates the helicopter's shots (true) from enemy shots (false).
		return Object.FindObjectsOfType<PlayerBullet>().Where(b => b.isPlayerBullet == players).ToArray();
	}

	static EnemyScript Ufo(Vector3 at)
	{
		EnemyScript ufo = (EnemyScript)Object.Instantiate(Scenes.EnemyPrefab("Ufo", 30));
		ufo.transform.position = at;
		return ufo;
	}

	static Cannon EnemyGun(Vector3 at)
	{
		// Fires at 270 degrees, so its shots fall downward, and they count among Bullets(false).
		Cannon gun = Scenes.Gun("EnemyGun", null, at, Scenes.Bullet(true));
		gun.angleOfFire = 270;
		return gun;
	}

	static void AssertScreen(string name)
	{
		// Reads the end screen's title text.
		Assert.Equal(name, GameObject.Find("EndTitle").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TouchDragFliesTheHelicopterWithinBoundsAndATouchOnItLiftsIt()
	{
		Mission();
		// A touch that starts on the helicopter lifts it clear of the finger; elsewhere it does not.
		Vector3 onHeli = Camera.main.WorldToScreenPoint(heli.transform.position);
		// A touch on the helicopter lifts it to y = 195. The touch at (100, 600) then leaves it
		// where it is.
		player.Do("touch " + (int)onHeli.x + " " + (int)onHeli.y);
		Assert.Equal(195f, heli.transform.localPosition.y, 1);
		player.Do("touch 100 600");
		Assert.Equal(195f, heli.transform.localPosition.y, 1);
		// The drag moves the helicopter by the finger's offset. From (100, 600) to (250, 700) is
		// +150, +100, which gives x 790 and y 295.
		player.Do("drag 250 700");
		Assert.Equal(790f, heli.transform.localPosition.x, 1);
		Assert.Equal(295f, heli.transform.localPosition.y, 1);
		// An offset of +750 would go past the edge, so x stops at the bound of 1240.
		player.Do("drag 1000 700");
		Assert.Equal(1240f, heli.transform.localPosition.x, 1);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void JoystickFliesWithinBoundsAndTheCopterFollowsWithItsRotorsTurning()
	{
		Mission();
		CNJoystick stick = Scenes.Joystick(null, heli);
		Transform copter = GameObject.Find("Copter").transform, rotor = GameObject.Find("MainRotor").transform, heliRotor = heli.transform.FindChild("Rotor");
		Run(0.1f);
		Quaternion rotorWas = rotor.localRotation, heliRotorWas = heliRotor.localRotation;
		// Pushing the stick right gives x = 760 after 0.2 s. The Copter object follows the
		// helicopter's x, and both rotors turn.
		stick.Move(new Vector3(1, 0, 0));
		Run(0.2f);
		Assert.Equal(760f, heli.transform.position.x, 0);
		Assert.Equal(heli.transform.position.x, copter.position.x, 0);
		Assert.NotEqual(rotorWas, rotor.localRotation);
		Assert.NotEqual(heliRotorWas, heliRotor.localRotation);
		Run(1f);
		// Further pushing stops near the right bound.
		Assert.InRange(heli.transform.position.x, 1240, 1260);
		// Once the stick is let go, the helicopter holds still.
		stick.Lift();
		float x = heli.transform.position.x;
		Run(0.5f);
		Assert.Equal(x, heli.transform.position.x, 2);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheCannonFiresTheSelectedCannonsBulletsAndReloadsUnderTheWarning()
	{
		// The cannon is chosen before Mission, because the scene reads the selection when it
		// loads.
		PlayerPreferenceManager.SetSelectedCannon(WorkshopUIManager.CannonType.RED);
		Mission();
		// A player bullet already exists right after Mission, so the cannon fires from the start.
		PlayerBullet bullet = Bullets(true).First();
		float y = bullet.transform.position.y;
		Run(0.1f);
		Assert.True(bullet.transform.position.y > y);
		Assert.Equal(PlayerPreferenceManager.GetCannonAttack(WorkshopUIManager.CannonType.RED), bullet.DAMAGE);
		Run(1f);
		// Part of the magazine has been used, so between 1 and 9 ammo dots remain.
		Assert.InRange(GameObject.FindGameObjectsWithTag("AmmoDot").Length, 1, 9);
		// The magazine of 30 rounds, one every 0.15 s, runs dry at 4.35 s; the reload takes 2 s.
		Run(3.4f);
		Assert.True(hud.ReloadText.gameObject.activeSelf);
		Assert.Empty(GameObject.FindGameObjectsWithTag("AmmoDot"));
		// After the 2 s reload the warning is gone and all 10 dots show again.
		Run(2f);
		Assert.False(hud.ReloadText.gameObject.activeSelf);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("AmmoDot").Length);
		heli.mCannon.triggerOff();
		// With the trigger off, 1.1 s is enough for every player bullet to be gone.
		Run(1.1f);
		Assert.Empty(Bullets(true));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnEnemyCannonFiresAtItsRateUntilTriggeredOffDisabledOrDestroyed()
	{
		Mission();
		Cannon gun = EnemyGun(new Vector3(60, 700, 0));
		gun.rateOfFire = 0.5f;
		gun.startDelay = 1f;
		// With a 1 s delay and one shot every 0.5 s, none is out at 0.9 s, and three are out by
		// 2.1 s (at 1.0, 1.5 and 2.0).
		gun.triggerOn();
		Run(0.9f);
		Assert.Empty(Bullets(false));
		Run(1.2f);
		Assert.Equal(3, Bullets(false).Length);
		Assert.True(Bullets(false).All(b => b.transform.position.y < 700));
		// While the gun is disabled it fires nothing; once it is enabled again it adds one shot in
		// 0.5 s.
		gun.enabled = false;
		Run(0.5f);
		Assert.Equal(3, Bullets(false).Length);
		gun.enabled = true;
		Run(0.5f);
		Assert.Equal(4, Bullets(false).Length);
		// With the trigger off the count stays at 4.
		gun.triggerOff();
		Run(0.5f);
		Assert.Equal(4, Bullets(false).Length);
		gun.triggerOn();
		Run(1.1f);
		// 3.1 s after the gun is destroyed, none of its shots are left.
		Object.Destroy(gun.gameObject);
		Run(3.1f);
		Assert.Empty(Bullets(false));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WingmenFireBesideTheHelicopter()
	{
		Mission(Constant.Player_Secondary_Weapon_Type.Wingmen);
		// With the main cannon off, only the wingmen's bullets remain, at x 570 and 710.
		heli.mCannon.triggerOff();
		Run(1f);
		Assert.True(heli.wingMen.gameObject.activeSelf);
		Assert.Contains(Bullets(true), b => b.transform.position.x == 570);
		Assert.Contains(Bullets(true), b => b.transform.position.x == 710);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheBombButtonDropsRadiusAndLineBombsWhileTheStockLasts()
	{
		// a new player's bomb and one more
		PreferenceManager.SetWeaponBought(Constant.Player_Secondary_Weapon_Type.Bomb, 1);
		Mission();
		// The HUD shows the stock: "2".
		Assert.Equal("2", hud.bombCount.text);
		heli.mCannon.triggerOff();
		// The enemy is placed close to the helicopter, inside the radius bomb's reach.
		EnemyScript ufo = Ufo(new Vector3(640, 190, 0));
		heli.mBomb.mBulletPattern = Constant.Bomb_Type.RADIUS;
		player.Do("tap BombButton");
		Assert.Equal("1", hud.bombCount.text);
		PlayerBomb radius = Object.FindObjectOfType<PlayerBomb>();
		Run(0.5f);
		// Within 0.5 s the radius bomb grows past scale 10 and either kills the enemy or disables
		// its collider.
		Assert.True(radius.transform.localScale.x > 10);
		Assert.True(ufo == null || !ufo.collider.enabled);
		heli.mBomb.mBulletPattern = Constant.Bomb_Type.STRAIGHT;
		// The second tap uses the last bomb, so the bought count drops to 0.
		player.Do("tap BombButton");
		Assert.Equal(0, PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Bomb));
		// Line bombs are recognized by their x scale of 798; one tap drops two of them.
		PlayerBomb[] lines = Object.FindObjectsOfType<PlayerBomb>().Where(b => b.transform.localScale.x == 798).ToArray();
		Assert.Equal(2, lines.Length);
		Run(0.2f);
		// Two lines sweep out sideways, one each way.
		Assert.True(lines.Min(b => b.transform.position.x) < 520 && lines.Max(b => b.transform.position.x) > 760);
		// Out of bombs, the button drops none.
		heli.mBomb.mBulletPattern = Constant.Bomb_Type.RADIUS;
		player.Do("tap BombButton");
		Assert.Equal("0", hud.bombCount.text);
		// With no stock left, no new radius bomb appears; a fresh one would have a scale below 5.
		Assert.DoesNotContain(Object.FindObjectsOfType<PlayerBomb>(), b => b.transform.localScale.x < 5);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AStreaksPickupGivesACoinBombThatTurnsEnemyBulletsIntoCoinsThatTheHelicopterCaptures()
	{
		// the new player's coin bomb used up; the HUD counts from the start
		PreferenceManager.SetWeaponConsumed(Constant.Player_Secondary_Weapon_Type.CoinBomb, 1);
		Mission();
		Assert.Equal("0", hud.coinBombCount.text);
		// The streak pickup, spawned on the helicopter, adds a coin bomb within 0.1 s.
		Object.FindObjectOfType<PickUpManager>().showPickUp(false, heli.transform.position);
		Run(0.1f);
		Assert.Equal("1", hud.coinBombCount.text);
		Cannon gun = EnemyGun(new Vector3(60, 750, 0));
		gun.triggerOn();
		Run(1f);
		gun.triggerOff();
		// The number of enemy bullets is recorded before the press; each one should become a
		// captured coin.
		int bullets = Bullets(false).Length;
		player.Do("tap CoinBombButton");
		// Every enemy bullet turns into a coin, and the coin bomb count falls back to 0.
		Assert.True(Bullets(false).All(b => b.isCoin));
		Assert.Equal("0", hud.coinBombCount.text);
		// Within 3 s every coin is caught. Coins cost no health, so health stays at its maximum.
		Run(3f);
		Assert.Empty(Bullets(false));
		PlayerCollisionScript collision = heli.GetComponent<PlayerCollisionScript>();
		Assert.Equal(bullets, collision.capturedCoins);
		Assert.Equal(collision.getMaxHealth(), collision.getCurrentHealth());
		int gold = PlayerPreferenceManager.GetGold();
		// Saving adds the captured coins to the stored gold.
		collision.saveCapturedCoins();
		Assert.Equal(gold + bullets, PlayerPreferenceManager.GetGold());
		// with none left, a press turns nothing
		gun.triggerOn();
		Run(1f);
		gun.triggerOff();
		// A press with no coin bomb left turns no bullet into a coin.
		player.Do("tap CoinBombButton");
		Assert.Contains(Bullets(false), b => !b.isCoin);
		Assert.Equal(0, PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.CoinBomb));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SecondaryShotsFlyAwayInTheirPattern()
	{
		Mission(Constant.Player_Secondary_Weapon_Type.RocketI);
		Run(1.1f);
		// The RocketI ring is picked out as free-flying shots (no parent) that are away from the
		// origin. At least 20 of them are expected.
		SecondryEmo[] ring = Object.FindObjectsOfType<SecondryEmo>().Where(s => s.transform.parent == null && s.transform.position != Vector3.zero).ToArray();
		Assert.True(ring.Length >= 20);
		Vector3[] at = ring.Select(s => s.transform.position).ToArray();
		Run(0.1f);
		// At least 20 of the shots must be farther from the helicopter 0.1 s later.
		Assert.True(ring.Where((s, i) => s != null && Vector3.Distance(s.transform.position, heli.transform.position) > Vector3.Distance(at[i], heli.transform.position)).Count() >= 20);
		// Another pattern fires one shot from under each side cannon, flying straight ahead.
		CannonSecondryEmo side = heli.mSecondryCannon;
		// The trigger is switched off before the pattern changes and back on after.
		side.triggerOff();
		side.mBulletPattern = Constant.Bullet_Pattern.WAVE;
		side.triggerOn();
		Run(1.05f);
		SecondryEmo left = side.leftCannon.GetComponentInChildren<SecondryEmo>();
		float y = left.transform.position.y;
		Run(0.1f);
		// The left shot rises more than 20 units in 0.1 s, and the right cannon also carries a
		// shot.
		Assert.True(left.transform.position.y > y + 20);
		Assert.NotNull(side.RightCannon.GetComponentInChildren<SecondryEmo>());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheLightningZapsAnEnemyAndAKillStreakDropsAPickupThatFalls()
	{
		Mission(Constant.Player_Secondary_Weapon_Type.LazerTracker);
		heli.mCannon.triggerOff();
		// The kill streak is preset to 11. The kill below resets it to 0 and drops a pickup.
		Constant.enemyDeathStreek = 11;
		EnemyScript ufo = Ufo(new Vector3(100, 600, 0));
		Run(0.6f);
		Assert.True(ufo == null);
		Assert.Equal(1f, Constant.EnemyDeathCount);
		Assert.Equal(0, Constant.enemyDeathStreek);
		PickUpScript pickup = Object.FindObjectOfType<PickUpScript>();
		float y = pickup.transform.position.y;
		Run(0.5f);
		// The pickup falls more than 50 units in 0.5 s.
		Assert.True(pickup.transform.position.y < y - 50);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EnemyFireAndContactTakeHealthTheBarTurnsYellowThenRedAndDeathFailsTheMission()
	{
		Mission();
		PlayerCollisionScript collision = heli.GetComponent<PlayerCollisionScript>();
		Assert.Equal(550f, collision.getMaxHealth());
		EnemyScript ufo = Ufo(new Vector3(400, 700, 0));
		Run(0.1f);
		// Ramming the enemy costs 50 health (550 to 500), kills the enemy, and shows the first
		// (yellow) health bar.
		ufo.transform.position = heli.transform.position;
		Run(0.1f);
		Assert.Equal(500f, collision.getCurrentHealth());
		Assert.True(ufo == null);
		Assert.Equal(1f, Constant.EnemyDeathCount);
		Assert.True(hud.healthBars[0].activeSelf);
		// With god mode on, damage leaves health unchanged.
		PlayerPreferenceManager.SetGodMode(true);
		collision.damagePlayer(100);
		Assert.Equal(500f, collision.getCurrentHealth());
		PlayerPreferenceManager.SetGodMode(false);
		Cannon gun = EnemyGun(heli.transform.position + new Vector3(0, 300, 0));
		gun.damage = 120;
		gun.triggerOn();
		// One 120-damage shot in 1.1 s: 500 - 120 = 380, and the bar switches to the second (red)
		// one.
		Run(1.1f);
		Assert.Equal(380f, collision.getCurrentHealth());
		Assert.True(hud.healthBars[1].activeSelf && !hud.healthBars[0].activeSelf);
		// Three more shots: 380 - 360 = 20, and the red bar hides.
		Run(1.5f);
		Assert.Equal(20f, collision.getCurrentHealth());
		Assert.False(hud.healthBars[1].activeSelf);
		Run(0.5f);
		// At 0 health the collider turns off, and 2.1 s later the paused fail screen is showing.
		Assert.Equal(0f, collision.getCurrentHealth());
		Assert.False(heli.collider.enabled);
		Run(2.1f);
		Assert.True(Constant.isPaused());
		AssertScreen("MISSION FAILED");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ADeathInTheGameplayTutorialRefillsTheHelicopterWhichFliesAndFiresOn()
	{
		// Without marking the tutorial played, the mission runs with the gameplay tutorial, where
		// a death is not final.
		Constant.CURRENT_EP = Constant.CURRENT_LVL = 1;
		Load("IntermediateScene");
		Run(1f);
		heli = Object.FindObjectOfType<PlayerEntity>();
		PlayerCollisionScript collision = heli.GetComponent<PlayerCollisionScript>();
		// Damage equal to the maximum empties the health.
		collision.damagePlayer(collision.getMaxHealth());
		Run(2.1f);
		Assert.False(Constant.isPaused());
		Assert.Equal(collision.getMaxHealth(), collision.getCurrentHealth());
		Assert.True(heli.collider.enabled && heli.mCannon.isTriggerOn);
		player.Do("touch 640 400");
		// Dragging 100 units left from 640 puts the helicopter at x 540, and its bullets then
		// leave from that x.
		player.Do("drag 540 400");
		Assert.Equal(540f, heli.transform.position.x, 1);
		Run(0.3f);
		Assert.Contains(Bullets(true), b => Mathf.Abs(b.transform.position.x - 540) < 1);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AMissionThatEndsWithThePlayerAliveIsWon()
	{
		Mission();
		// Asks for the end screen while the helicopter still has health, so the screen shows a
		// win.
		heli.transform.parent.GetComponent<PlayerControlScript>().showLevelFailCompleteScreen();
		Run(0.1f);
		AssertScreen("MISSION COMPLETE");
	}

	[Fact]
	public void CollectingPickupsGivesCoinsCashHealthShieldAndBombs()
	{
		Mission();
		PlayerCollisionScript collision = heli.GetComponent<PlayerCollisionScript>();
		PickUpManager manager = Object.FindObjectOfType<PickUpManager>();
		// 550 - 300 = 250; the 100-point health pickup brings it to 350.
		collision.damagePlayer(300);
		int cash = PlayerPreferenceManager.GetCash();
		foreach (Constant.PICK_UP kind in new[] { Constant.PICK_UP.Coins, Constant.PICK_UP.Cash, Constant.PICK_UP.Health, Constant.PICK_UP.Shield, Constant.PICK_UP.Bomb })
		{
			// Each pickup is spawned on the helicopter and given 1.1 s to be collected.
			PickUpScript pickup = (PickUpScript)Object.Instantiate(manager.mPickUpPrefab, heli.transform.position, Quaternion.identity);
			pickup.mPickUp = new DTO.Pickup(kind, 100);
			Run(1.1f);
		}
		// Coins go to the captured coins, cash to stored cash, the shield to the bought count, and
		// the bomb label reads 2.
		Assert.Equal(100, collision.capturedCoins);
		Assert.Equal(cash + 100, PlayerPreferenceManager.GetCash());
		Assert.Equal(350f, collision.getCurrentHealth());
		Assert.Equal(1, PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Shield));
		Assert.Equal("2", hud.bombCount.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void APickupBringsADefaultOneFromTheTopFiveSecondsLater()
	{
		Mission();
		PickUpManager manager = Object.FindObjectOfType<PickUpManager>();
		// Showing one pickup brings a second one 5 s later, at x 640 near the top of the screen.
		manager.showPickUp(false, new Vector3(100, 500, 0));
		Run(5.1f);
		Assert.Contains(Object.FindObjectsOfType<PickUpScript>(), p => p.transform.position.x == 640 && p.transform.position.y > 650);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void APickupsAmountIsDrawnFromItsRange()
	{
		Mission();
		PickUpDataHandler data = Object.FindObjectOfType<PickUpDataHandler>();
		// Draws 40 pickups; every coin pickup among them must have a value between 10 and 49.
		DTO.Pickup[] coins = Enumerable.Range(0, 40).Select(i => data.getPickUp()).Where(p => p.mType == Constant.PICK_UP.Coins).ToArray();
		Assert.NotEmpty(coins);
		Assert.All(coins, p => Assert.InRange(p.mValue, 10, 49));
	}

	[Fact]
	public void PauseStopsTheMissionAndResumeGoesOn()
	{
		PlayerPreferenceManager.SetHasBeenThroughCompleteTutorial(true);
		Mission();
		// While paused, a 1 s wait leaves the bullet where it was. After Resume the bullet moves
		// on.
		player.Do("tap PauseButton");
		Assert.True(Constant.isPaused());
		Assert.True(GameObject.Find("PauseScreen") != null);
		PlayerBullet bullet = Bullets(true).First();
		float y = bullet.transform.position.y;
		player.Do("wait 1");
		Assert.Equal(y, bullet.transform.position.y);
		player.Do("tap Resume");
		Assert.False(Constant.isPaused());
		Assert.Null(GameObject.Find("PauseScreen"));
		Run(0.1f);
		Assert.True(bullet.transform.position.y > y);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheHudCountsEnemiesThatComeLaterAndWinsWhenAllAreKilled()
	{
		Mission();
		// The enemies tagged at the start, plus one tagged a moment later, are all counted in
		// TotalEnemies.
		HealthController[] first = Object.FindObjectsOfType<HealthController>().Where(h => h.CompareTag(Constants.TANK3D_TAG_ENEMY)).ToArray();
		HealthController later = Scenes.Obj("LaterTank").AddComponent<HealthController>();
		later.tag = Constants.TANK3D_TAG_ENEMY;
		Run(1f);
		Assert.Equal(first.Length + 1, AssemblyCSharp.Scorecard.GetInstance().TotalEnemies);
		foreach (HealthController h in first)
			h.TakeDamage(h.TotalHealth);
		// Killing only the first enemies does not end the mission. Killing the later one as well
		// pauses the game on the win screen.
		Run(3.1f);
		Assert.False(Constant.isPaused());
		later.TakeDamage(later.TotalHealth);
		Run(3.1f);
		Assert.True(Constant.isPaused());
		AssertScreen("MISSION COMPLETE");
		Assert.Empty(Engine.Errors);
	}
}
