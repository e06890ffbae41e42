/*
 * One purchasable attribute of the selected plane. Its cost is CostInCoins * 1.18^level, truncated
 * to an int. For example, 100 at level 2 gives 100 * 1.3924 = 139. Start loads the saved level,
 * shows the cost and turns that many UpgradeBar segments green. Each purchase deducts coins,
 * greens the next segment and recomputes the cost.
 */
using UnityEngine;
using System;

public class UpgradeAttribute : MonoBehaviour {

	protected const double costMul = 1.18;
	public Constant.Upgrades Attribute;
	public int CostInCoins;
	public GameObject UpgradeBar;
	public StoreMain storeView;
	protected int attributeValue;
	protected int currentCost;
	void Start () {
		attributeValue = PreferenceManager.GetUpgradeBought(PreferenceManager.getSelectedPlane(),Attribute);
		currentCost = (int)(CostInCoins * Math.Pow(costMul,attributeValue));
		transform.FindChild("CostText").GetComponent<TextMesh>().text = currentCost.ToString();
		
		// Also bounded by childCount, so a saved level above the segment count only greens the
		// segments that exist.
		for(int i=0; i < attributeValue && i < UpgradeBar.transform.childCount ; i++)
		{
			UpgradeBar.transform.GetChild(i).GetComponent<tk2dSprite>().spriteId = 
				UpgradeBar.transform.GetChild(i).GetComponent<tk2dSprite>().GetSpriteIdByName("update-bar-green");
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void buyUpgradePressed()
	{
		
		// Caps purchases at 23 levels per attribute; at the cap the press does nothing.
		if(PreferenceManager.GetUpgradeBought(PreferenceManager.getSelectedPlane(),Attribute) < 23)
		{
			if(System.Convert.ToInt32(storeView.coinsText.text.ToString()) - currentCost >= 0)
			{
				attributeValue++;
				PreferenceManager.SetUpgradeBought(PreferenceManager.getSelectedPlane(),Attribute ,1);
				PreferenceManager.addCoins(-currentCost);
				storeView.updateCoins();
				UpgradeBar.transform.GetChild(attributeValue-1).GetComponent<tk2dSprite>().spriteId = 
				UpgradeBar.transform.GetChild(attributeValue-1).GetComponent<tk2dSprite>().GetSpriteIdByName("update-bar-green");
				// Reread from storage so the new cost uses the saved level rather than the local
				// increment.
				attributeValue = PreferenceManager.GetUpgradeBought(PreferenceManager.getSelectedPlane(),Attribute);
				int oldcostInCoins = currentCost;
				currentCost =(int)( CostInCoins * Math.Pow(costMul,attributeValue));
				Constant.AnimateText(this,transform.FindChild("CostText").GetComponent<TextMesh>(),oldcostInCoins,currentCost,0.5f);
			}
			else
			{
				this.storeView.gameObject.transform.parent.GetComponent<UIMainMenu>().showInAppScreen();
			}
		}
	}

}
