// Stand-in for the GameAnalytics SDK: records and prints each design event.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static List<string> Events = new List<string>();

		public static void NewDesignEvent(string eventName)
		{
			Events.Add(eventName);
			Engine.Request("GameAnalytics", "design event " + eventName);
		}
	}
}
