/// <summary>
/// A gang of the leaderboard; no data is read from it yet.
/// </summary>
public class gangBO
{
}
