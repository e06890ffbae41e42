namespace DTO
{
	/// <summary>
	/// A range of amounts set in the Inspector.
	/// </summary>
	[System.Serializable]
	public class ValueRangeForRandom
	{
		public int MinValue;
		public int MaxValue;
	}
}
