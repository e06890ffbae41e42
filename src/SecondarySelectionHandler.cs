using UnityEngine;

/// <summary>
/// The Arsenal's secondary weapon choice, beside the plane choice it derives from (its camera,
/// buttons and in-app screen). The weapon prices are the weapon store's table.
/// </summary>
public class SecondarySelectionHandler : PlaneSelectionHandler {
	public GameObject selectedIcon;

	/// <summary>
	/// StoreMain's table of {description, price}: row i is weapon i+1.
	/// </summary>
	public static string[,] WeaponsDetail { get { return StoreMain.WeaponsDetail; } }

	/// <summary>
	/// Hides PlaneSelectionHandler's Start: there is no plane to set up here.
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// Shows the weapon's price and whether it is the equipped one; ArsenalHandler acts on it.
	/// </summary>
	public void setPlaneSecondary(Constant.Player_Secondary_Weapon_Type type)
	{
		ArsenalHandler.selectedSecondaryType = type;
		price.text = WeaponsDetail[(int)type - 1, 1];
		selectedIcon.SetActive(PreferenceManager.GetSelectedWeapon() == (int)type);
	}

	/// <summary>
	/// Buys and equips the weapon with cash; short of cash, the in-app screen comes in instead.
	/// </summary>
	public void BuyWeapon(Constant.Player_Secondary_Weapon_Type type)
	{
		int cost = System.Convert.ToInt32(WeaponsDetail[(int)type - 1, 1]);
		if (PreferenceManager.GetCash() < cost) {
			bringInAppScreen();
			return;
		}
		PreferenceManager.addCash(-cost);
		PreferenceManager.SetWeaponBought(type, 1);
		PreferenceManager.SetSelectedWeapon((int)type);
		Constant.SELECTED_SECONDARY_WEAPON = (int)type;
		Constant.secondaryWeaponType = type;
		selectedIcon.SetActive(true);
	}
}
