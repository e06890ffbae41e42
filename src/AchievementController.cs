/// <summary>
/// Unlocks achievements from gameplay; PlayServicesManager reports, records and queues them.
/// </summary>
public static class AchievementController
{
	public static void UnlockAchievement (string id) {
		PlayServicesManager.UnlockAchievement (id);
	}
}
