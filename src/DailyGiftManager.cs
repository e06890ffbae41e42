/*
 * Grants a once-a-day login reward and shows it on a panel. GetDailyGift compares today with the
 * saved last-login date, advances or resets the saved day count, picks and credits a reward for
 * that count, saves today's date and calls showGift. showGift and getGiftSpriteID fill the load
 * panel from the todayGift and giftCount fields that GetDailyGift set. showDailyGiftOnExit shows
 * the exit panel instead.
 */
using UnityEngine;
using System;

public class DailyGiftManager : MonoBehaviour {

	/// <summary>
	/// Amount of the last reward granted; 1 for the day-seven weapon.
	/// </summary>
	public int giftCount;
	public GameObject DailyGiftExitPanel;
	public GameObject DailyGiftLoadPanel;
	/// <summary>
	/// Stays NONE unless a reward was granted, and showGift opens nothing while it is NONE.
	/// </summary>
	public Constant.DAILY_GIFT todayGift = Constant.DAILY_GIFT.NONE;
	// Use this for initialization
	void Start() {
		
		
	}
	
	// Update is called once per frame
	void Update() {
	
	}

	public void GetDailyGift()
	{
		DateTime lastLoginDate = PreferenceManager.getLastLoginDate ();
		Constant.isGiftReceived = true;

		// A MinValue date skips all counting, so only the date is saved and no gift is shown.
		if (lastLoginDate != DateTime.MinValue) {
			// Only a login on the calendar day right after the last one advances the streak; a
			// second login on the same day matches neither branch and changes nothing.
			if (DateTime.Now.Date == lastLoginDate.Date.AddDays(1)) {
				PreferenceManager.setDayCount ();
				// Integer Random.Range excludes its upper bound, so day 1 gives 80 to 99 coins and
				// day 3 gives 8 to 11 cash; counts outside 1 to 7 fall to default and grant
				// nothing.
				switch (PreferenceManager.getDayCount ()) {
				case 1 :
					giftCount = UnityEngine.Random.Range(80, 100);
					todayGift = Constant.DAILY_GIFT.COIN;
					PreferenceManager.addCoins (giftCount);
					break;
				case 2 :
					giftCount = UnityEngine.Random.Range(100, 120);
					todayGift = Constant.DAILY_GIFT.COIN;
					PreferenceManager.addCoins (giftCount);
					break;
				case 3 :
					giftCount = UnityEngine.Random.Range(8, 12);
					todayGift = Constant.DAILY_GIFT.CASH;
					PreferenceManager.addCash (giftCount);
					break;
				case 4 :
					giftCount = UnityEngine.Random.Range(140, 160);
					todayGift = Constant.DAILY_GIFT.COIN;
					PreferenceManager.addCoins (giftCount);
					break;
				case 5 :
					giftCount = UnityEngine.Random.Range(14, 17);
					todayGift = Constant.DAILY_GIFT.CASH;
					PreferenceManager.addCash (giftCount);
					break;
				case 6 :
					giftCount = UnityEngine.Random.Range(200, 220);
					todayGift = Constant.DAILY_GIFT.COIN;
					PreferenceManager.addCoins (giftCount);
					break;
				case 7 :
					giftCount = 1;
					// Range(1, 3) returns 1 or 2, so bomb and shield are equally likely.
					if(UnityEngine.Random.Range(1, 3) == 1)
					{
						todayGift = Constant.DAILY_GIFT.BOMB;
						PreferenceManager.SetWeaponBought(Constant.Player_Secondary_Weapon_Type.Bomb, giftCount);
					} else {
						todayGift = Constant.DAILY_GIFT.SHEILD;
						PreferenceManager.SetWeaponBought(Constant.Player_Secondary_Weapon_Type.Shield, giftCount);
					}
					break;
				default :
					break;
				}
			} else if(DateTime.Now.Date > lastLoginDate.Date.AddDays(1)) {
				PreferenceManager.resetDayCount();
			}
		}
		// Saved only after the comparison above, which must read the previous date.
		PreferenceManager.setLastLoginDate ();
		showGift ();
	}

	private void showGift()
	{
		if (todayGift != Constant.DAILY_GIFT.NONE)
		{
			DailyGiftExitPanel.SetActive(false);
			DailyGiftLoadPanel.SetActive(true);
			DailyGiftLoadPanel.transform.FindChild ("DayText").GetComponent<TextMesh> ().text = "On Day " + PreferenceManager.getDayCount ();
			DailyGiftLoadPanel.transform.FindChild ("GiftCount").GetComponent<TextMesh> ().text = giftCount.ToString ();
			if (todayGift == Constant.DAILY_GIFT.CASH) {
				// Replaces the plain number set just above with a dollar-prefixed one for cash
				// rewards.
				DailyGiftLoadPanel.transform.FindChild ("GiftCount").GetComponent<TextMesh> ().text = "$" + giftCount;
			}
			getGiftSpriteID ();
			this.gameObject.SetActive (true);
		}
	}

	public void showDailyGiftOnExit()
	{
		DailyGiftExitPanel.SetActive (true);
		DailyGiftLoadPanel.SetActive (false);
		this.gameObject.SetActive (true);
	}

	public void getGiftSpriteID()
	{
		GameObject GiftSprite = DailyGiftLoadPanel.transform.FindChild ("GiftSprite").gameObject;
		switch (todayGift) 
		{
		case Constant.DAILY_GIFT.BOMB:
			GiftSprite.GetComponent<tk2dSprite> ().spriteId = GiftSprite.GetComponent<tk2dSprite>().GetSpriteIdByName("Bomb");
			// Bomb and shield sprites are drawn at 0.3 scale; coin and cash icons use 1.
			GiftSprite.transform.localScale = new Vector3(0.3f, 0.3f, 1.0f);
			break;
		case Constant.DAILY_GIFT.CASH:
			GiftSprite.GetComponent<tk2dSprite> ().spriteId = GiftSprite.GetComponent<tk2dSprite>().GetSpriteIdByName("cash-icon");
			GiftSprite.transform.localScale = new Vector3(1f, 1f, 1.0f);
			break;
		case Constant.DAILY_GIFT.COIN:
			GiftSprite.GetComponent<tk2dSprite> ().spriteId = GiftSprite.GetComponent<tk2dSprite>().GetSpriteIdByName("icon-coins");
			GiftSprite.transform.localScale = new Vector3(1f, 1f, 1.0f);
			break;
		case Constant.DAILY_GIFT.SHEILD:
			GiftSprite.GetComponent<tk2dSprite> ().spriteId = GiftSprite.GetComponent<tk2dSprite>().GetSpriteIdByName("Shield");
			GiftSprite.transform.localScale = new Vector3(0.3f, 0.3f, 1.0f);
			break;
		default:
			break;
		}
	}
	public void OnCloseButtonPressed()
	{
		this.gameObject.SetActive (false);
	}
}
