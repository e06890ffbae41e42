/*
 * Same purchase flow as UpgradeAttribute, with two differences. The growth factor comes from
 * newCostMul instead of 1.18. Progress is shown by stretching UpgradeBar's first child along x to
 * 2 + 2.8 * level, so level 3 gives 10.4.
 */
using UnityEngine;
using System;

public class UpgradeAttributeNewFlow : UpgradeAttribute {

	public double newCostMul;
	void Start () {
		resetAttributeValue();
	}
	
	/// <summary>
	/// Hides the base method with new, so it runs only when called through this type. storeView
	/// must be a StoreUpgradeFlow, or the cast below throws.
	/// </summary>
	new public void buyUpgradePressed()
	{
		
		if(PreferenceManager.GetUpgradeBought(PreferenceManager.getSelectedPlane(),Attribute) < 23)
		{
			if(System.Convert.ToInt32(storeView.coinsText.text.ToString()) - currentCost >= 0)
			{
				attributeValue++;
				PreferenceManager.SetUpgradeBought(PreferenceManager.getSelectedPlane(),Attribute ,1);
				PreferenceManager.addCoins(-currentCost);
				((StoreUpgradeFlow)storeView).updateCoins();
				iTween.ScaleTo(UpgradeBar.transform.GetChild(0).gameObject, new Vector3(2+attributeValue*2.8f,1,1),0.5f);
				attributeValue = PreferenceManager.GetUpgradeBought(PreferenceManager.getSelectedPlane(),Attribute);
				int oldcostInCoins = currentCost;
				currentCost =(int)( CostInCoins * Math.Pow(newCostMul,attributeValue));
				Constant.AnimateText(this,transform.FindChild("CostText").GetComponent<TextMesh>(),oldcostInCoins,currentCost,0.5f);
			}
			else
			{
				storeView.GetComponent<StoreUpgradeFlow>().showInappScreen();
			}
		}
	}
	
	/// <summary>
	/// Rereads the level for the currently selected plane, then resets both the cost text and the
	/// bar width to match it.
	/// </summary>
	public void resetAttributeValue()
	{
		attributeValue = PreferenceManager.GetUpgradeBought(PreferenceManager.getSelectedPlane(),Attribute);
		currentCost = (int)(CostInCoins * Math.Pow(newCostMul,attributeValue));
		transform.FindChild("CostText").GetComponent<TextMesh>().text = currentCost.ToString();
		
		iTween.ScaleTo(UpgradeBar.transform.GetChild(0).gameObject, new Vector3(2+attributeValue*2.8f,1,1),0.5f);
	}
}
