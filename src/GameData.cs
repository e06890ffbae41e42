/*
 * Holds scene name strings for loading, and the steps of the tutorial in their order.
 */
using UnityEngine;

public class GameData {

	public static class Scene {
		public static string SceneUIMain = "UIMain";
		public static string SceneTutorial = "TutorialScene";
		public static string SceneSplash = "SplashScene";
		public static string SceneIntermediate = "IntermediateScene";
		public static string Arsenal = "Arsenal";
	}

	public enum TutorialStep {
		BASE_LINE,
		AVOID_BULLETS,
		ENEMY_ATTACK,
		PICKUP_GET,
		USE_COINBOMB,
		USE_BOMB,
		BOSS_COMING,
		PLAYER_DAMAGED,
		PLAYER_MOVE,
		/// <summary>
		/// Comes last and marks that no tutorial step is active.
		/// </summary>
		NONE
	}
}
