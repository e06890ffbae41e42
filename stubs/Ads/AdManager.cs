// Stand-in for the project's ad wrapper over MoPub and PlayHaven: records and prints each ad request.
using System.Collections.Generic;
using UnityEngine;

public static class AdManager
{
	public static List<string> Requests = new List<string>();

	public static void ShowPHContent(string placement)
	{
		Record("ShowPHContent " + placement);
	}

	public static void LoadMopubInterstitial()
	{
		Record("LoadMopubInterstitial");
	}

	static void Record(string request)
	{
		Requests.Add(request);
		Engine.Request("AdManager", request);
	}
}
