using UnityEngine;
using DTO;

/// <summary>
/// The player's helicopter. It moves by the finger's offsets, kept within minPosLimits and
/// maxPosLimits; its cannon fires, and from the start it brings the secondary weapon chosen in the
/// menus into play. It fires the bombs and hands pickups on to the HUD and the stores.
/// </summary>
public class PlayerEntity : Entity
{
	public Cannon mCannon;
	public Bomb mBomb;
	public CannonSecondryEmo mSecondryCannon;
	public WingMen wingMen;
	public GameObject lightning;

	void Start ()
	{
		// The cannon deals the attack of the cannon type selected in the workshop.
		mCannon.damage = PlayerPreferenceManager.GetCannonAttack (PlayerPreferenceManager.GetSelectedCannon ());
		// Wingmen fly along, the lazer tracker zaps the enemies with lightning, and the other
		// shooting weapons fire secondary shots of the bullet data with the weapon's number.
		switch (Constant.secondaryWeaponType) {
		case Constant.Player_Secondary_Weapon_Type.None:
		case Constant.Player_Secondary_Weapon_Type.Bomb:
		case Constant.Player_Secondary_Weapon_Type.Shield:
		case Constant.Player_Secondary_Weapon_Type.CoinBomb:
			break;
		case Constant.Player_Secondary_Weapon_Type.Wingmen:
			wingMen.Enable ();
			break;
		case Constant.Player_Secondary_Weapon_Type.LazerTracker:
			lightning.SetActive (true);
			break;
		default:
			mSecondryCannon.triggerOn (Constant.Bullet_Pattern.STRAIGHT, (int)Constant.secondaryWeaponType);
			break;
		}
	}

	public void setMovement (float x, float y)
	{
		setMovementTemp (x, y);
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3 (Mathf.Clamp (p.x, minPosLimits.x, maxPosLimits.x), Mathf.Clamp (p.y, minPosLimits.y, maxPosLimits.y), p.z);
	}

	public int getBombCount ()
	{
		return PreferenceManager.GetWeaponBought (Constant.Player_Secondary_Weapon_Type.Bomb);
	}

	/// <summary>
	/// Turns the bomb launcher to the rotation and drops a bomb of its pattern: a growing radius
	/// blast or two line blasts.
	/// </summary>
	public void fireBomb (Quaternion rotation)
	{
		mBomb.transform.rotation = rotation;
		mBomb.triggerOn (mBomb.mBulletPattern, mBomb.bulletPrefab);
	}

	/// <summary>
	/// Coins are captured, to be saved when the mission is won; cash goes to the store at once;
	/// health heals up to the full health; shields and bombs go to the HUD's stock; a secondary
	/// weapon upgrade adds one of that weapon.
	/// </summary>
	public void pickUpUpgrade (Pickup pickup)
	{
		HUDHandler hud = FindObjectOfType<HUDHandler> ();
		if (pickup.isSecondaryWeaponUpgrade) {
			PreferenceManager.SetWeaponBought (pickup.mSecondaryWeaponType, 1);
			hud.updateCoinBombText ();
			return;
		}
		switch (pickup.mType) {
		case Constant.PICK_UP.Coins:
			GetComponent<PlayerCollisionScript> ().capturedCoins += pickup.mValue;
			break;
		case Constant.PICK_UP.Cash:
			PlayerPreferenceManager.AddCash (pickup.mValue);
			break;
		case Constant.PICK_UP.Health:
			HealthController health = GetComponent<HealthController> ();
			health.health = Mathf.Min (health.TotalHealth, health.health + pickup.mValue);
			hud.PickUpHealth ();
			break;
		case Constant.PICK_UP.Shield:
			hud.PickUpShield ();
			break;
		case Constant.PICK_UP.Bomb:
			hud.PickUpBomb ();
			break;
		}
	}

	public static string GetPlaneSpriteName (Constant.PlayerPlane plane)
	{
		return plane.ToString ();
	}
}
