// Stand-in for the project's Tapdaq ad wrapper: records and prints each ad request.
using System.Collections.Generic;
using UnityEngine;

public static class TapdaqAdManagerU4
{
	public static List<string> Requests = new List<string>();

	public static void LoadCP(int level)
	{
		Record("LoadCP " + level);
	}

	public static void HideMainmenuCP()
	{
		Record("HideMainmenuCP");
	}

	static void Record(string request)
	{
		Requests.Add(request);
		Engine.Request("TapdaqAdManagerU4", request);
	}
}
