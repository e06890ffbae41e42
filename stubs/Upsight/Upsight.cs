// Stand-in for the Upsight SDK: records and prints each request.
using System.Collections.Generic;
using UnityEngine;

public static class Upsight
{
	public static List<string> Requests = new List<string>();

	public static void init(string appToken, string appSecret, string gcmProjectNumber)
	{
		Record("init " + appToken);
	}

	public static void requestAppOpen()
	{
		Record("requestAppOpen");
	}

	public static void sendContentRequest(string placementID, bool showsOverlayImmediately, bool shouldAnimate, Dictionary<string, object> dimensions)
	{
		// Only records the placement; the real SDK requests its content.
		Record("sendContentRequest " + placementID);
	}

	static void Record(string request)
	{
		Requests.Add(request);
		Engine.Request("Upsight", request);
	}
}
