/*
 * Shop buttons pass each gold or cash pack purchase to InAppHandler. Price labels are filled from
 * the shared Constant.InApp_PriceList at Start, and again whenever InAppHandler raises
 * QuerySuccess while this component is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class CashCoinCallbacks : MonoBehaviour {

	public InappProduct[] inAppPrices;

	/// <summary>
	/// Serializable so the Inspector can pair each product id with the label that shows its price.
	/// </summary>
	[System.Serializable]
	public class InappProduct
	{
		public string productId;
		public TextMesh priceText;
	}
	// Use this for initialization
	void Start () {

		getLocalPrices ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable stops the event from calling this component
	/// while it is disabled.
	/// </summary>
	void OnEnable()
	{
		InAppHandler.QuerySuccess += getLocalPrices;
	}
	void OnDisable()
	{
		InAppHandler.QuerySuccess -= getLocalPrices;
	}

	public void BuyGoldPack1()
	{
		InAppHandler.Purchase_Gold1 ();
	}
	
	public void BuyGoldPack2()
	{
		InAppHandler.Purchase_Gold2 ();
	}
	
	public void BuyGoldPack3()
	{
		InAppHandler.Purchase_Gold3 ();
	}
	
	public void BuyGoldPack4()
	{
		InAppHandler.Purchase_Gold4 ();
	}
	
	public void BuyGoldPack5()
	{
		InAppHandler.Purchase_Gold5 ();
	}

	public void BuyGoldPack6()
	{
		InAppHandler.Purchase_Gold6 ();
	}


	public void BuyCashPack1()
	{
		InAppHandler.Purchase_Cash1 ();
	}
	
	public void BuyCashPack2()
	{
		InAppHandler.Purchase_Cash2 ();
	}
	
	public void BuyCashPack3()
	{
		InAppHandler.Purchase_Cash3 ();
	}
	
	public void BuyCashPack4()
	{
		InAppHandler.Purchase_Cash4 ();
	}
	
	public void BuyCashPack5()
	{
		InAppHandler.Purchase_Cash5 ();
	}
	
	public void BuyCashPack6()
	{
		InAppHandler.Purchase_Cash6 ();
	}

	public void BuyGold()
	{
		Debug.Log ("BuyGold");
	}

	public void getLocalPrices()
	{
		// A label whose product id has no entry keeps its current text, and an empty list leaves
		// every label unchanged.
		if (Constant.InApp_PriceList.Count > 0)
		{

			for (int i = 0; i < inAppPrices.Length; i ++)
			{
				if(Constant.InApp_PriceList.ContainsKey(inAppPrices[i].productId))
				{
					inAppPrices[i].priceText.text = Constant.InApp_PriceList [inAppPrices [i].productId];
				}
			}

		}

		// Logs every known price, whether or not a label uses it.
		foreach(KeyValuePair<string,string> kv in Constant.InApp_PriceList)
		{
			Debug.Log (kv.Key + " _____ " + kv.Value);
		}
	}
}
