/// <summary>
/// The episode 2 boss: it fights and dies as BossScript does, with the guns and path of its own
/// prefab.
/// </summary>
public class Boss2Script : BossScript
{
}
