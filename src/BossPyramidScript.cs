/// <summary>
/// The boss of episodes 1 and 5: it fights and dies as BossScript does, with the guns and path of
/// its own prefab.
/// </summary>
public class BossPyramidScript : BossScript
{
}
