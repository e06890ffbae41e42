using System.Collections.Generic;

/// <summary>
/// A server answer as key and value pairs.
/// </summary>
public class respons
{
	public Dictionary<string, string> Response;
}
