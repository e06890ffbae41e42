namespace DTO
{
	/// <summary>
	/// Held by enemies and boss parts; it carries no data yet.
	/// </summary>
	public class UnitMetaInfo
	{
	}
}
