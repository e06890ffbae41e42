namespace ExtentionMethods
{
	/// <summary>
	/// Five files import this namespace but call nothing from it; this class only makes it exist.
	/// </summary>
	public static class Extensions
	{
	}
}
