/*
 * Runs a store screen made of a main panel, a weapon panel and an upgrades panel, switching
 * between them by moving each panel to index 0 or 1 of its AnimateTweenUsingPositionArray.
 * Constant.selectedView records the shown panel, so Start can reopen the weapon or upgrades panel
 * when the scene loads again. The weapon panel pages through ten entries with weaponIndex (1 to
 * 10). That index selects a WeaponsDetail row at weaponIndex-1 and is cast to
 * Constant.Player_Secondary_Weapon_Type for the sprite, the label and the saved purchase count.
 * Purchases compare the displayed cash text with the row's price, deduct through
 * PreferenceManager, then animate the cash text toward the stored value.
 */
using UnityEngine;
using System.Collections;

public class StoreMain : MonoBehaviour {
	
	/// <summary>
	/// Rest local position of WeaponView, captured in Start; both slide coroutines leave from it
	/// and return to it.
	/// </summary>
	private Vector3 position;
	private bool isAnimating;
	public GameObject StoreMainView;
	public GameObject StoreWeapon;
	public GameObject StoreUpgrades;
	public GameObject WeaponView;
	public TextMesh coinsText;
	public TextMesh cashText;
	
	/// <summary>
	/// Each row holds a description and a price kept as a string and parsed with Convert.ToInt32.
	/// Row r belongs to weaponIndex r+1, so row 6 (price "75") is weaponIndex 7.
	/// </summary>
	public static string[,] WeaponsDetail = {
		{"An ideal sidekick for battling enemies","650"},
		{"Track and shoot enemies not in line" + System.Environment.NewLine +  "of sight","1600"},
		{"Reinforced set of rockets to give" + System.Environment.NewLine +  "enemies a tough battle","4000"},
		{"A laser beam tracking enemies all " + System.Environment.NewLine +  "around","10000"},
		{"Ultimate solution to fire power.","15000"},
		{"High power focused laser beam to" + System.Environment.NewLine +  "pierce through enemy armours","25000"},
		{"Blow away all enemies visible. Damages" + System.Environment.NewLine +  "boss slighty","75"},
		{"Protect yourself with some extra life","50"},
		{"Couple of Sidekicks to boost your" + System.Environment.NewLine+  " firepower","40000"},
		{"Ultimate solution to fire power." + System.Environment.NewLine +  "One hit and your enemy is wiped away!","50000"}
	};
	
	void Start () {
		// Must run before any slide, since the coroutines compute their exit and entry points from
		// this value.
		position = WeaponView.transform.localPosition;
		loadWeaponDetails();
		// Seeds the texts with plain integers, because updateCash and updateCoins int.Parse the
		// current text as the animation start.
		cashText.text = PreferenceManager.GetCash().ToString();
		coinsText.text = PreferenceManager.GetCoins().ToString();
		
		Constant.SELECTED_SECONDARY_WEAPON = PreferenceManager.GetSelectedWeapon();
		
		if(Constant.selectedView == Constant.CurrentView.UPGRADES)
			showUpgradeView();
		
		if(Constant.selectedView == Constant.CurrentView.WEAPON)
			showWeaponsViewNoAnimation();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void showWeaponsViewNoAnimation()
	{
		Constant.selectedView = Constant.CurrentView.WEAPON;
		StoreWeapon.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false, 0); 
	    StoreMainView.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false, 0); 
	}
	
	public void showWeaponsView()
	{
		Constant.selectedView = Constant.CurrentView.WEAPON;
		StoreWeapon.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false, 0); 
	    StoreMainView.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false, 0); 
	}
	
	public void showUpgradeView()
	{
		Constant.selectedView = Constant.CurrentView.UPGRADES;
	    StoreMainView.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false, 0); 
		StoreUpgrades.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false, 0);
	}
	
	public void backFromUpgradeView()
	{
		Constant.selectedView = Constant.CurrentView.MAIN;
		StoreMainView.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0);
		StoreUpgrades.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0);
	}
	
	public void backFromWeaponsView()
	{
		Constant.selectedView = Constant.CurrentView.MAIN;
		StoreMainView.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0);
		StoreWeapon.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0);
	}
	
	public void backKeyPressed()
	{
		Constant.selectedView = Constant.CurrentView.MAIN;
		StoreMainView.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0); 
		StoreWeapon.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0); 		
		StoreUpgrades.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0); 
	}
	/// <summary>
	/// Starts at the first weapon and stays within 1 to 10, the ten rows of WeaponsDetail.
	/// </summary>
	int weaponIndex = 1;
	public void weaponNextPressed()
	{
		if(isAnimating)
			return;
		
		if(weaponIndex < 10)
		{
			// Incremented before the coroutine starts, so loadWeaponDetails at the slide midpoint
			// already shows the new entry.
			weaponIndex++;
			StartCoroutine(animatedLoadNextWeapon());
		}
	}
	
	void loadWeaponDetails()
	{
		WeaponView.transform.FindChild("CashText").gameObject.SetActive(true);
		WeaponView.transform.FindChild("CashIcon").gameObject.SetActive(true);
		
		// The sprite is looked up by the enum name, so sprite names in the collection must match
		// the enum member names.
		WeaponView.transform.FindChild("WeaponImg").GetComponent<tk2dSprite>().spriteId = 
		WeaponView.transform.FindChild("WeaponImg").GetComponent<tk2dSprite>().GetSpriteIdByName(((Constant.Player_Secondary_Weapon_Type)weaponIndex).ToString());
		
		WeaponView.transform.FindChild("WeaponText").GetComponent<TextMesh>().text =  ((Constant.Player_Secondary_Weapon_Type)weaponIndex).ToString();
		
		WeaponView.transform.FindChild("WeaponDetails").GetComponent<TextMesh>().text = WeaponsDetail[weaponIndex-1,0];
		
		WeaponView.transform.FindChild("CashText").GetComponent<TextMesh>().text =  WeaponsDetail[weaponIndex-1,1];
		
		WeaponView.transform.FindChild("WeaponCountText").GetComponent<TextMesh>().text = string.Empty;
		int count = PreferenceManager.GetWeaponBought((Constant.Player_Secondary_Weapon_Type)weaponIndex );
		Debug.Log(PreferenceManager.GetWeaponBought((Constant.Player_Secondary_Weapon_Type)weaponIndex ));
		if(Constant.SELECTED_SECONDARY_WEAPON == weaponIndex)
			WeaponView.transform.FindChild("BtnSelected").gameObject.SetActive(true);
		else 
			WeaponView.transform.FindChild("BtnSelected").gameObject.SetActive(false);
		
		// Weapon indices 7 and 8 are bought repeatedly: they show an owned count and always offer
		// "Buy". Other weapons switch to "Select" once their saved count is above zero.
		if(weaponIndex >= 7 && weaponIndex <9)
		{
			WeaponView.transform.FindChild("WeaponCountText").GetComponent<TextMesh>().text = "You Have " + count + " " + ((Constant.Player_Secondary_Weapon_Type)weaponIndex).ToString();
			WeaponView.transform.FindChild("BuyButton").FindChild("BuyText").GetComponent<TextMesh>().text = "Buy";
		}
		else if(PreferenceManager.GetWeaponBought((Constant.Player_Secondary_Weapon_Type)weaponIndex ) > 0)
		{
			WeaponView.transform.FindChild("BuyButton").FindChild("BuyText").GetComponent<TextMesh>().text = "Select";
		}		
    	else
		{
			WeaponView.transform.FindChild("BuyButton").FindChild("BuyText").GetComponent<TextMesh>().text = "Buy";
		}
		
	}
	
	public void weaponPreviousPressed()
	{
		if(isAnimating)
			return;
		if(weaponIndex >1)
		{
			weaponIndex--;
			StartCoroutine(animatedLoadPrevWeapon());
		}
	}
	
	/// <summary>
	/// Slides the panel 500 units left over 0.3s, swaps in the new details, jumps it to 500 units
	/// right and slides it back to rest. iTween.Stop first cancels a tween still running from the
	/// previous press.
	/// </summary>
	IEnumerator animatedLoadNextWeapon()
	{
    	isAnimating=true;
		iTween.Stop(WeaponView);
		Vector3 exitPosition = new Vector3(position.x-500,position.y,position.z);
		Vector3 entryPosition = new Vector3(position.x+500,position.y,position.z);
		iTween.MoveTo(WeaponView, iTween.Hash("position", exitPosition, "time", 0.3f ,"islocal",true, "easetype", iTween.EaseType.easeInOutExpo));
		yield return new WaitForSeconds(0.3f);
		loadWeaponDetails();
		WeaponView.transform.localPosition = entryPosition;
		iTween.MoveTo(WeaponView, iTween.Hash("position", position , "time", 0.3f ,"islocal",true, "easetype", iTween.EaseType.easeInOutExpo));
		
		// Cleared right after the entry tween starts, so presses are blocked only during the 0.3s
		// exit phase.
		isAnimating = false;
	}

    /// <summary>
    /// Mirror of animatedLoadNextWeapon: exits right and enters from the left.
    /// </summary>
    IEnumerator animatedLoadPrevWeapon()
	{
      isAnimating=true;	
	  iTween.Stop(WeaponView);
	  Vector3 exitPosition = new Vector3(position.x+500,position.y,position.z);
      Vector3 entryPosition = new Vector3(position.x-500,position.y,position.z);
      iTween.MoveTo(WeaponView, iTween.Hash("position", exitPosition, "time", 0.3f ,"islocal",true, "easetype", iTween.EaseType.easeInOutExpo));
      yield return new WaitForSeconds(0.3f);
	  loadWeaponDetails();
      WeaponView.transform.localPosition = entryPosition;
      iTween.MoveTo(WeaponView, iTween.Hash("position", position , "time", 0.3f ,"islocal",true, "easetype", iTween.EaseType.easeInOutExpo));
		
	  isAnimating = false;
	}
		
	/// <summary>
	/// Returns every panel to index 0, shows weapon 1 again and animates both balances toward their
	/// stored values.
	/// </summary>
	public void resetState()
	{
		StoreMainView.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0); 
		StoreWeapon.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0); 		
		StoreUpgrades.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false, 0); 
		weaponIndex = 1;
		loadWeaponDetails();
		updateCash();
		updateCoins();
	}
	
	/// <summary>
	/// Three cases. For an owned weapon 7 or 8, it buys another if affordable. For any other owned
	/// weapon, it selects that weapon and saves the choice. For an unowned weapon, it buys if
	/// affordable. Any purchase it cannot afford opens the in-app screen. For example, with cash
	/// text "1000", weapon 2 gives 1000 - 1600 = -600 and opens the in-app screen, while weapon 1
	/// gives 1000 - 650 = 350 and buys.
	/// </summary>
	public void buyWeaponPressed()
	{
		// Read before buying, so the labels below show count+1 without reading the store again.
		int count = PreferenceManager.GetWeaponBought((Constant.Player_Secondary_Weapon_Type)weaponIndex);
		
		if(PreferenceManager.GetWeaponBought((Constant.Player_Secondary_Weapon_Type)weaponIndex ) > 0)
		{
			if(weaponIndex >= 7 && weaponIndex <9)
			{
				// Affordability is judged from the cash text shown on screen, not from
				// PreferenceManager.
				if(System.Convert.ToInt32(cashText.text.ToString()) - System.Convert.ToInt32(WeaponsDetail[weaponIndex-1,1]) >= 0 && weaponIndex < 9)
				{
					BuyWeapon(weaponIndex);
					WeaponView.transform.FindChild("WeaponCountText").GetComponent<TextMesh>().text = "You Have " + (count +1) + " " + ((Constant.Player_Secondary_Weapon_Type)weaponIndex).ToString();
				}
				else
					this.transform.parent.GetComponent<UIMainMenu>().showInAppScreen();
			}
			else
			{
				Constant.SELECTED_SECONDARY_WEAPON = weaponIndex;
				Constant.secondaryWeaponType =  (Constant.Player_Secondary_Weapon_Type)(weaponIndex);
				WeaponView.transform.FindChild("BtnSelected").gameObject.SetActive(true);
				PreferenceManager.SetSelectedWeapon(weaponIndex);
			}
		}
		else if(System.Convert.ToInt32(cashText.text.ToString()) - System.Convert.ToInt32(WeaponsDetail[weaponIndex-1,1]) >= 0)
		{
			BuyWeapon(weaponIndex);
			
			// After a first purchase, a single-buy weapon turns its button into "Select", while
			// weapons 7 and 8 update their owned count.
			if(weaponIndex < 7 || weaponIndex > 8)
				WeaponView.transform.FindChild("BuyButton").FindChild("BuyText").GetComponent<TextMesh>().text = "Select";
			else
				WeaponView.transform.FindChild("WeaponCountText").GetComponent<TextMesh>().text = "You Have " +(count +1)+ " " + ((Constant.Player_Secondary_Weapon_Type)weaponIndex).ToString();
		}
		else
		{
			this.transform.parent.GetComponent<UIMainMenu>().showInAppScreen();
		}
		
	}
	
	/// <summary>
	/// Deducts by passing the negated price to addCash, records the purchase with SetWeaponBought,
	/// then animates the cash display to the new balance.
	/// </summary>
	private void BuyWeapon(int weaponId)
	{
		PreferenceManager.addCash(-System.Convert.ToInt32(WeaponsDetail[weaponId-1,1]));
		PreferenceManager.SetWeaponBought((Constant.Player_Secondary_Weapon_Type)weaponIndex,1);
		
		updateCash();
	}
	
	/// <summary>
	/// Animates the number over 0.5s from what the text currently shows to the stored cash.
	/// int.Parse throws if the text is not an integer.
	/// </summary>
	public void updateCash()
	{	
		Constant.AnimateText(this,cashText,int.Parse(cashText.text),PreferenceManager.GetCash(),0.5f);
	}
	
	public void updateCoins()
	{   
		Constant.AnimateText(this,coinsText,int.Parse(coinsText.text),PreferenceManager.GetCoins(),0.5f);
	}
}
