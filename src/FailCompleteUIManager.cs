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
		// A won level keeps its best stars, which open the next level of the episode menu.
		if (won)
			PreferenceManager.SetLevelCompleteStatus(Constant.CURRENT_EP, Constant.CURRENT_LVL, Mathf.Max(Stars(), PreferenceManager.GetLevelCompleteStatus(Constant.CURRENT_EP, Constant.CURRENT_LVL)));
		WeaponOffer.showWeaonToBuy(won);
	}

	/// <summary>
	/// One star, two with a third of the helicopter's health left, three with two thirds.
	/// </summary>
	int Stars()
	{
		PlayerCollisionScript player = GameObject.FindGameObjectWithTag(Constant.TAG_PLAYER).GetComponent<PlayerCollisionScript>();
		return Mathf.Clamp(1 + (int)(3 * player.getCurrentHealth() / player.getMaxHealth()), 1, 3);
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
