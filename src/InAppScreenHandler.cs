using UnityEngine;
using System;

/// <summary>
/// The in-app purchase screen of the older flow (its buy buttons are CashCoinCallbacks'): while it
/// is open, every change of cash or gold raises UpdateCashAndCoins, so the screen under it can
/// update its labels.
/// </summary>
public class InAppScreenHandler : MonoBehaviour {
	public event Action UpdateCashAndCoins;

	void OnEnable()
	{
		PlayerPreferenceManager.OnCashValueChanged += onBalanceChanged;
		PlayerPreferenceManager.OnCoinValueChanged += onBalanceChanged;
	}

	void OnDisable()
	{
		PlayerPreferenceManager.OnCashValueChanged -= onBalanceChanged;
		PlayerPreferenceManager.OnCoinValueChanged -= onBalanceChanged;
	}

	void onBalanceChanged(int value)
	{
		if (UpdateCashAndCoins != null)
			UpdateCashAndCoins();
	}
}
