using UnityEngine;

/// <summary>
/// The mission's win or fail screen: the score and the rewards, credited the first time it shows in
/// a mission, and the weapon offer of the level-complete screen.
/// </summary>
public class FailCompleteUIManager : LevelCompleteScript {

	/// <summary>
	/// Won and Lose are the same values as WIN_CONTEXT and LOSE_CONTEXT, under the names the 3D
	/// HUD uses.
	/// </summary>
	public enum WinFailContext { WIN_CONTEXT, LOSE_CONTEXT, Won = WIN_CONTEXT, Lose = LOSE_CONTEXT }

	public TextMesh Title;
	public TextMesh Score;
	public TextMesh XPReward;
	public TextMesh GoldReward;
	public TextMesh CashReward;
	public LevelCompleteStoreScript WeaponOffer;

	private bool credited;

	public void Show(int score, int xp, int gold, int cash, WinFailContext context)
	{
		bool won = context == WinFailContext.WIN_CONTEXT;
		Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE = true;
		Title.text = won ? "MISSION COMPLETE" : "MISSION FAILED";
		Score.text = score.ToString();
		XPReward.text = xp.ToString();
		GoldReward.text = gold.ToString();
		CashReward.text = cash.ToString();
		if (credited)
			return;
		credited = true;
		PlayerPreferenceManager.AddToTotalXP(xp);
		PlayerPreferenceManager.IncrementCurrentXP(xp);
		PlayerPreferenceManager.AddGold(gold);
		PlayerPreferenceManager.AddCash(cash);
		// Winning the newest mission opens the next one in the mission list.
		if (won && Constant.CURRENT_LVL == PreferenceManager.GetLevel())
			PreferenceManager.SetLevel(Constant.CURRENT_LVL + 1);
		WeaponOffer.showWeaonToBuy(won);
	}

	/// <summary>
	/// Back to the menus, which open on the workshop after a mission.
	/// </summary>
	public void OnContinueClicked()
	{
		Constant.resumeGame();
		Application.LoadLevel(GameData.Scene.SceneUIMain);
	}

	void OnDestroy()
	{
		Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE = false;
	}
}
