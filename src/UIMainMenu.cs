using UnityEngine;

/// <summary>
/// The root of the older menu scene: the way back to the menu from its panels, and the in-app
/// screen that its stores open when the player is short of cash or coins.
/// </summary>
public class UIMainMenu : MonoBehaviour {
	public PlayScreen playScreen;
	public GameObject inAppScreen;

	/// <summary>
	/// Closes the in-app screen and the episode selection.
	/// </summary>
	public void onMenuButtonPressed()
	{
		inAppScreen.SetActive(false);
		playScreen.onMenuButtonPressed();
	}

	public void showInAppScreen()
	{
		inAppScreen.SetActive(true);
	}
}
