/*
 * Shows a discounted one-time purchase of a helicopter or a rocket and logs each step of the
 * player's choice to the shared GAEventLogger.OneTimeOfferFlow. Start hides the panel if the offer
 * is stored as exhausted and otherwise fills the three price labels. Accepting with enough gold
 * charges DiscountedPrice, stores the item as bought and selected, marks the offer exhausted and
 * closes through Dismiss. With too little gold it starts a currency purchase and leaves the panel
 * open. Declining marks the offer exhausted and opens WarningDialog, which Dismiss or Cancel then
 * closes.
 */
using UnityEngine;

public class OneTimeOffer : MonoBehaviour
{

	public enum OneTimeOfferEnum
	{
		ONE_TIME_AP3D_HELI_KAWASAKI,
		ONE_TIME_AP3D_ROCKET_INTERMEDIATE
	}

	/// <summary>
	/// These values are set in the Inspector and are only displayed, except DiscountedPrice, which
	/// is also the amount charged. PercentageDiscount is not derived from the two prices.
	/// </summary>
	public int OriginalPrice = 0;
	public float PercentageDiscount = 0f;
	public int DiscountedPrice = 0;

	public TextMesh OriginalPriceText;
	public TextMesh PercentageDiscountText;
	public TextMesh DiscountedPriceText;
	public OneTimeOfferEnum OfferID;
	public GameObject WarningDialog;

	void Start ()
	{
		// An offer taken or declined is not shown again.
		if (PlayerPreferenceManager.GetOneTimeOfferExhausted (OfferID)) {
			gameObject.SetActive (false);
			return;
		}
		OriginalPriceText.text = OriginalPrice.ToString ();
		// F0 shows no decimals, so 33.3 is displayed as "33%".
		PercentageDiscountText.text = string.Format ("{0:F0}%", PercentageDiscount);
		DiscountedPriceText.text = DiscountedPrice.ToString ();
	}

	/// <summary>
	/// Unity calls OnEnable before Start, so this view event is logged even for an exhausted offer
	/// that Start then hides.
	/// </summary>
	void OnEnable ()
	{
		if (OfferID == OneTimeOfferEnum.ONE_TIME_AP3D_ROCKET_INTERMEDIATE) {
			GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"OnetimeOffer1");
		} else {
			GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"OnetimeOffer2");
		}
	}

	void Update ()
	{
	}

	public void OfferAccepted ()
	{
		GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"Buy");

		// Shortfall path: with DiscountedPrice 500 and 320 gold, a purchase of 180 gold is
		// requested. Nothing is charged or marked exhausted here, so the player can accept again
		// afterwards.
		if (PlayerPreferenceManager.GetGold () < DiscountedPrice) {
			GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"IAPStore");

			InAppHandler.PurchaseCurrency (
				DiscountedPrice - PlayerPreferenceManager.GetGold (),
				InAppHandler.Currency.GOLD);
		} else {
			if (OfferID == OneTimeOfferEnum.ONE_TIME_AP3D_HELI_KAWASAKI) {
				PlayerPreferenceManager.AddGold (-1 * DiscountedPrice);
				PlayerPreferenceManager.SetHeliBought (StoreUIManager.StoreHeliType.KAWASAKI);
				PlayerPreferenceManager.SetSelectedHelicopter (StoreUIManager.StoreHeliType.KAWASAKI);
				PlayerPreferenceManager.SetOneTimeOfferExhausted (OneTimeOfferEnum.ONE_TIME_AP3D_HELI_KAWASAKI, true);

				GAEventLogger.AppendAndLogEvent (
					ref GAEventLogger.OneTimeOfferFlow,
					"Success");
			} else if (OfferID == OneTimeOfferEnum.ONE_TIME_AP3D_ROCKET_INTERMEDIATE) {
				PlayerPreferenceManager.AddGold (-1 * DiscountedPrice);
				PlayerPreferenceManager.SetRocketBought (WorkshopUIManager.RocketType.INTERMEDIATE);
				PlayerPreferenceManager.SetSelectedRocket (WorkshopUIManager.RocketType.INTERMEDIATE);
				PlayerPreferenceManager.SetOneTimeOfferExhausted (OneTimeOfferEnum.ONE_TIME_AP3D_ROCKET_INTERMEDIATE, true);

				GAEventLogger.AppendAndLogEvent (
					ref GAEventLogger.OneTimeOfferFlow,
					"Success");
			}
			Dismiss ();
		}
	}

	public void OfferDismissed ()
	{
		// The offer is marked exhausted before the warning appears, so even if Cancel keeps the
		// panel open now, Start hides it on the next load.
		if (OfferID == OneTimeOfferEnum.ONE_TIME_AP3D_HELI_KAWASAKI) {
			PlayerPreferenceManager.SetOneTimeOfferExhausted (OneTimeOfferEnum.ONE_TIME_AP3D_HELI_KAWASAKI, true);
			WarningDialog.SetActive (true);

			GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"Dismiss");

			GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"WarningDialogue");
		} else if (OfferID == OneTimeOfferEnum.ONE_TIME_AP3D_ROCKET_INTERMEDIATE) {
			PlayerPreferenceManager.SetOneTimeOfferExhausted (OneTimeOfferEnum.ONE_TIME_AP3D_ROCKET_INTERMEDIATE, true);
			WarningDialog.SetActive (true);

			GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"Dismiss");

			GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"WarningDialogue");
		}
	}

	/// <summary>
	/// Closes the warning and the offer panel together, and also ends a successful purchase.
	/// </summary>
	public void Dismiss ()
	{
		GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"Dismiss2");

		WarningDialog.SetActive (false);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Closes only the warning and returns the player to the offer panel, which is still active.
	/// </summary>
	public void Cancel ()
	{
		GAEventLogger.AppendAndLogEvent (
				ref GAEventLogger.OneTimeOfferFlow,
				"Cancel");

		WarningDialog.SetActive (false);
	}
}
