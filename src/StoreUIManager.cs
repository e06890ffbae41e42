using UnityEngine;

/// <summary>
/// The helicopter store: previews a helicopter, buys it with gold or cash (refused when short) and
/// equips a bought one. Ownership and the choice are kept by PlayerPreferenceManager.
/// </summary>
public class StoreUIManager : UIManagerComponent {

	/// <summary>
	/// The order is the stored index of a helicopter and the index into MainMenuUIManager.Helis.
	/// </summary>
	public enum StoreHeliType { LITTLEBIRD, KAWASAKI, HIND, APACHE }

	/// <summary>
	/// Price of each helicopter in StoreHeliType order, and whether it is paid in cash rather
	/// than gold.
	/// </summary>
	public int[] Prices = { 0, 500, 20000, 1500 };
	public bool[] PaidInCash = { false, false, true, false };

	public GameObject[] Helis;
	public TextMesh Price;
	public GameObject BuyButton;
	public GameObject SelectButton;
	public GameObject SelectedIcon;

	private StoreHeliType heli;

	public override void OnAppear()
	{
		base.OnAppear();
		SelectHeli(PlayerPreferenceManager.GetSelectedHelicopter());
	}

	/// <summary>
	/// Shows the helicopter, with its price until it is bought and the select button until it is
	/// the equipped one.
	/// </summary>
	public void SelectHeli(StoreHeliType type)
	{
		heli = type;
		for (int i = 0; i < Helis.Length; i++)
			Helis[i].SetActive(i == (int)type);
		bool bought = PlayerPreferenceManager.IsHeliBought(type);
		bool selected = bought && PlayerPreferenceManager.GetSelectedHelicopter() == type;
		Price.text = bought ? "" : Prices[(int)type] + (PaidInCash[(int)type] ? " CASH" : " GOLD");
		BuyButton.SetActive(!bought);
		SelectButton.SetActive(bought && !selected);
		SelectedIcon.SetActive(selected);
	}

	public void Buy()
	{
		int price = Prices[(int)heli];
		if (PlayerPreferenceManager.IsHeliBought(heli))
			return;
		if (PaidInCash[(int)heli]) {
			if (PlayerPreferenceManager.GetCash() < price)
				return;
			PlayerPreferenceManager.AddCash(-price);
		} else {
			if (PlayerPreferenceManager.GetGold() < price)
				return;
			PlayerPreferenceManager.AddGold(-price);
		}
		PlayerPreferenceManager.SetHeliBought(heli);
		SelectHeli(heli);
	}

	/// <summary>
	/// Equips the shown helicopter, if bought, with the best bought cannon it can carry.
	/// </summary>
	public void Select()
	{
		if (!PlayerPreferenceManager.IsHeliBought(heli))
			return;
		PlayerPreferenceManager.SetSelectedHelicopter(heli);
		PlayerPreferenceManager.SelectAppropriateCannon();
		SelectHeli(heli);
	}
}
