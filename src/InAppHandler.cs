using System;

/// <summary>
/// The game's side of in-app purchases: each one asks the store (Billing) and credits gold, cash
/// or the ad removal only when the store answers paid.
/// </summary>
public static class InAppHandler
{
	public enum Currency { GOLD, CASH }

	/// <summary>
	/// Raised when the store's prices are in Constant.InApp_PriceList. The billing stand-in has no
	/// price query, so it is not raised there.
	/// </summary>
	public static event Action QuerySuccess;

	public static void Purchase_Gold1 () { Buy ("gold1", Currency.GOLD, 10); }
	public static void Purchase_Gold2 () { Buy ("gold2", Currency.GOLD, 25); }
	public static void Purchase_Gold3 () { Buy ("gold3", Currency.GOLD, 60); }
	public static void Purchase_Gold4 () { Buy ("gold4", Currency.GOLD, 130); }
	public static void Purchase_Gold5 () { Buy ("gold5", Currency.GOLD, 280); }
	public static void Purchase_Gold6 () { Buy ("gold6", Currency.GOLD, 600); }

	public static void Purchase_Cash1 () { Buy ("cash1", Currency.CASH, 1000); }
	public static void Purchase_Cash2 () { Buy ("cash2", Currency.CASH, 2500); }
	public static void Purchase_Cash3 () { Buy ("cash3", Currency.CASH, 6000); }
	public static void Purchase_Cash4 () { Buy ("cash4", Currency.CASH, 13000); }
	public static void Purchase_Cash5 () { Buy ("cash5", Currency.CASH, 28000); }
	public static void Purchase_Cash6 () { Buy ("cash6", Currency.CASH, 60000); }

	/// <summary>
	/// Buys exactly amount of the currency, e.g. the 6 gold a refill lacks, as product "gold_6".
	/// </summary>
	public static void PurchaseCurrency (int amount, Currency currency) {
		Buy (currency.ToString ().ToLower () + "_" + amount, currency, amount);
	}

	public static void Purchase_AdRemoval () {
		Billing.Purchase ("adremoval", delegate (string productId, bool paid) {
			if (paid)
				PlayerPreferenceManager.SetHasRemovedAds (true);
		});
	}

	static void Buy (string productId, Currency currency, int amount) {
		Billing.Purchase (productId, delegate (string id, bool paid) {
			if (paid && currency == Currency.GOLD)
				PlayerPreferenceManager.AddGold (amount);
			else if (paid)
				PlayerPreferenceManager.AddCash (amount);
		});
	}
}
