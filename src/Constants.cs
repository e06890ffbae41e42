/// <summary>
/// Tags of the 3D tank scenes (AIController, HUDHandler); the 3D enemies have their own tag, apart
/// from the 2D "enemy".
/// </summary>
public static class Constants {
	public const string TANK3D_TAG_PLAYER = "Player";
	public const string TANK3D_TAG_ENEMY = "Enemy3D";
}
