// Stand-in for Google Play Games (namespace GooglePlayGames): the engine stand-in's Social already is the Play Games service, so activating only records it.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static void Activate()
		{
			Social.Record("PlayGamesPlatform.Activate");
		}
	}
}
