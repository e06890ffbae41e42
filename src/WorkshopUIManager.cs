using UnityEngine;

/// <summary>
/// The workshop screen: a tab for cannons, rockets, bombs and the four extra slots. The item shown
/// is chosen when it is bought, else it can be bought; cannons and rockets are upgraded a step of
/// their attack bar at a time, until the bar is full. Purchases and upgrades cost gold and are
/// refused without enough. PlayerPreferenceManager keeps what is bought, chosen and upgraded.
/// While the workshop tutorial runs, its steps move MenusTutorialManager on.
/// </summary>
public class WorkshopUIManager : UIManagerComponent {

	/// <summary>
	/// Stored as YELLOW 0 to BLUE 3; inspector fields of this type keep the number.
	/// </summary>
	public enum CannonType { YELLOW, ORANGE, RED, BLUE }
	public enum RocketType { STARTER, INTERMEDIATE, ADVANCED, EXPERT, NONE }
	public enum BombType { SMALL, MEDIUM, LARGE, GIANT, NONE }
	public enum SlotType { SLOT1, SLOT2, SLOT3, SLOT4 }
	/// <summary>
	/// The slots store this number, so the order must stay.
	/// </summary>
	public enum ExtraSlot { NONE, BOMB, ROCKET }
	/// <summary>
	/// The order of OptionPanels.
	/// </summary>
	public enum WorkshopOption { CANNON, ROCKET, BOMB, EXTRA_SLOT }

	/// <summary>
	/// Gold prices in the order of each enum.
	/// </summary>
	public int[] CannonPrices = { 0, 200, 400, 800 };
	public int[] RocketPrices = { 25, 300, 600, 1200 };
	public int[] BombPrices = { 25, 100, 200, 400 };

	public GameObject[] OptionPanels;
	public TextMesh ItemName;
	public TextMesh Cost;
	/// <summary>
	/// The buy buttons of the cannon, rocket and bomb tabs, and the upgrade buttons of the first two.
	/// </summary>
	public GameObject[] BuyButtons;
	public GameObject[] UpgradeButtons;
	public GameObject SelectedIcon;
	/// <summary>
	/// Its x scale is the shown item's attack, from 0 to a full bar of 1.
	/// </summary>
	public GameObject AttackBar;
	public TextMesh[] SlotTexts;
	public GameObject[] Helis;
	public GameObject PlayButton;

	private WorkshopOption option = WorkshopOption.CANNON;
	private CannonType cannon;
	private RocketType rocket;
	private BombType bomb;
	private SlotType slot;

	public override void OnAppear()
	{
		base.OnAppear();
		HeliView();
		SelectOption(option);
	}

	bool TutorialRuns()
	{
		return !PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial();
	}

	/// <summary>
	/// Opens a tab on the item chosen in it (the first one when none is).
	/// </summary>
	public void SelectOption(WorkshopOption option)
	{
		this.option = option;
		for (int i = 0; i < OptionPanels.Length; i++)
			OptionPanels[i].SetActive(i == (int)option);
		switch (option) {
		case WorkshopOption.CANNON:
			cannon = PlayerPreferenceManager.GetSelectedCannon();
			break;
		case WorkshopOption.ROCKET:
			RocketType selectedRocket = PlayerPreferenceManager.GetSelectedRocket();
			rocket = selectedRocket == RocketType.NONE ? RocketType.STARTER : selectedRocket;
			if (TutorialRuns())
				FindObjectOfType<MenusTutorialManager>().EnforceStarterPack();
			break;
		case WorkshopOption.BOMB:
			BombType selectedBomb = PlayerPreferenceManager.GetSelectedBomb();
			bomb = selectedBomb == BombType.NONE ? BombType.SMALL : selectedBomb;
			break;
		}
		ShowItem();
	}

	void ShowItem()
	{
		for (int i = 0; i < SlotTexts.Length; i++)
			SlotTexts[i].text = PlayerPreferenceManager.GetExtraSlot((SlotType)i).ToString();
		switch (option) {
		case WorkshopOption.CANNON:
			bool cannonBought = PlayerPreferenceManager.IsCannonBought(cannon);
			ShowDetails(cannon.ToString(), cannonBought, cannonBought && PlayerPreferenceManager.GetSelectedCannon() == cannon,
				cannonBought ? PlayerPreferenceManager.GetCannonUpgradeCost(cannon) : CannonPrices[(int)cannon], PlayerPreferenceManager.GetPercentageCannonAttack(cannon));
			break;
		case WorkshopOption.ROCKET:
			bool rocketBought = PlayerPreferenceManager.IsRocketBought(rocket);
			ShowDetails(rocket.ToString(), rocketBought, rocketBought && PlayerPreferenceManager.GetSelectedRocket() == rocket,
				rocketBought ? PlayerPreferenceManager.GetRocketUpgradeCost(rocket) : RocketPrices[(int)rocket], PlayerPreferenceManager.GetPercentageRocketAttack(rocket));
			break;
		case WorkshopOption.BOMB:
			bool bombBought = PlayerPreferenceManager.IsBombBought(bomb);
			ShowDetails(bomb.ToString(), bombBought, bombBought && PlayerPreferenceManager.GetSelectedBomb() == bomb,
				bombBought ? 0 : BombPrices[(int)bomb], PlayerPreferenceManager.GetPercentageBombAttack(bomb));
			break;
		case WorkshopOption.EXTRA_SLOT:
			ShowDetails(slot.ToString(), true, true, 0, 0f);
			break;
		}
	}

	/// <summary>
	/// A bought item shows its upgrade cost (0: it has no upgrades) and an unbought one its price.
	/// </summary>
	void ShowDetails(string name, bool bought, bool selected, int cost, float attack)
	{
		ItemName.text = name;
		Cost.text = cost > 0 ? cost.ToString() : "";
		for (int i = 0; i < BuyButtons.Length; i++)
			BuyButtons[i].SetActive(i == (int)option && !bought);
		for (int i = 0; i < UpgradeButtons.Length; i++)
			UpgradeButtons[i].SetActive(i == (int)option && bought && cost > 0);
		SelectedIcon.SetActive(selected);
		AttackBar.transform.localScale = new Vector3(Mathf.Clamp01(attack), 1f, 1f);
	}

	bool Pay(int gold)
	{
		if (PlayerPreferenceManager.GetGold() < gold)
			return false;
		PlayerPreferenceManager.AddGold(-gold);
		return true;
	}

	public void SetCannon(CannonType type)
	{
		cannon = type;
		if (PlayerPreferenceManager.IsCannonBought(type))
			PlayerPreferenceManager.SetSelectedCannon(type);
		ShowItem();
	}

	public void BuyCannon()
	{
		if (PlayerPreferenceManager.IsCannonBought(cannon) || !Pay(CannonPrices[(int)cannon]))
			return;
		PlayerPreferenceManager.SetCannonBought(cannon);
		SetCannon(cannon);
	}

	public void Upgradecannon()
	{
		if (!PlayerPreferenceManager.IsCannonBought(cannon) || PlayerPreferenceManager.GetPercentageCannonAttack(cannon) >= 1f || !Pay(PlayerPreferenceManager.GetCannonUpgradeCost(cannon)))
			return;
		PlayerPreferenceManager.IncreaseCannonAttack(cannon);
		ShowItem();
	}

	public void SetRocket(RocketType type)
	{
		rocket = type;
		if (PlayerPreferenceManager.IsRocketBought(type))
			PlayerPreferenceManager.SetSelectedRocket(type);
		ShowItem();
		if (TutorialRuns() && type == RocketType.STARTER)
			FindObjectOfType<MenusTutorialManager>().EnforceGoldIncrement();
	}

	public void BuyRocket()
	{
		if (PlayerPreferenceManager.IsRocketBought(rocket) || !Pay(RocketPrices[(int)rocket]))
			return;
		PlayerPreferenceManager.SetRocketBought(rocket);
		PlayerPreferenceManager.SetSelectedRocket(rocket);
		ShowItem();
		if (TutorialRuns())
			FindObjectOfType<MenusTutorialManager>().EnforceUpgradeStarterPack();
	}

	/// <summary>
	/// The tutorial's last workshop step: after the upgrade, play from here.
	/// </summary>
	public void UpgradeRocket()
	{
		if (!PlayerPreferenceManager.IsRocketBought(rocket) || PlayerPreferenceManager.GetPercentageRocketAttack(rocket) >= 1f || !Pay(PlayerPreferenceManager.GetRocketUpgradeCost(rocket)))
			return;
		PlayerPreferenceManager.IncreaseRocketAttack(rocket);
		ShowItem();
		if (TutorialRuns())
			ShowPlayButton(true);
	}

	public void SetBomb(BombType type)
	{
		bomb = type;
		if (PlayerPreferenceManager.IsBombBought(type))
			PlayerPreferenceManager.SetSelectedBomb(type);
		ShowItem();
	}

	public void BuyBomb()
	{
		if (PlayerPreferenceManager.IsBombBought(bomb) || !Pay(BombPrices[(int)bomb]))
			return;
		PlayerPreferenceManager.SetBombBought(bomb);
		SetBomb(bomb);
	}

	/// <summary>
	/// Picks the extra slot that SelectRocketBomb fills.
	/// </summary>
	public void SelectSlot(SlotType slot)
	{
		this.slot = slot;
		ShowItem();
	}

	public void SelectRocketBomb(ExtraSlot type)
	{
		PlayerPreferenceManager.SetExtraSlot(slot, type);
		ShowItem();
	}

	/// <summary>
	/// Shows the equipped helicopter. The main menu calls it as it appears; between the gameplay and
	/// the workshop tutorials it then points out the workshop button.
	/// </summary>
	public void HeliView()
	{
		for (int i = 0; i < Helis.Length; i++)
			Helis[i].SetActive(i == (int)PlayerPreferenceManager.GetSelectedHelicopter());
		if (PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial() && TutorialRuns())
			FindObjectOfType<MenusTutorialManager>().EnforceWorkShop();
	}

	public void ShowPlayButton(bool show)
	{
		PlayButton.SetActive(show);
	}
}
