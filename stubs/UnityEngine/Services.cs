// Stand-in for the Unity engine: Social (the Play Games service), the Android device bridge and
// NavMeshAgent. Plain stand-ins: they record and print what they are asked and answer as a signed-in
// service or a device would.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.UI
{
	// The namespace two scripts import; they use none of its types.
	internal static class Namespace { }
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Record("Authenticate");
				if (callback != null) callback(true);
			}
		}

		static LocalUser user = new LocalUser();
		/// <summary>What the service was asked, in order.</summary>
		public static List<string> Requests = new List<string>();

		public static ILocalUser localUser { get { return user; } }

		/// <summary>Signs the user out and forgets the requests (for a new run or test).</summary>
		public static void Reset() { user = new LocalUser(); Requests.Clear(); }

		/// <summary>Keeps and prints a request.</summary>
		internal static void Record(string request) { Requests.Add(request); Engine.Request("Social", request); }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Record("ReportScore " + board + " " + score);
			if (callback != null) callback(user.authenticated);
		}
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Record("ReportProgress " + achievementID + " " + progress);
			if (callback != null) callback(user.authenticated);
		}
		public static void ShowLeaderboardUI() { Record("ShowLeaderboardUI"); }
		public static void ShowAchievementsUI() { Record("ShowAchievementsUI"); }
	}

	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Every static call made to the device, as "class.method(args)".</summary>
		public static List<string> Calls = new List<string>();
		protected string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Record(className + "." + fieldName);
			return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
		}
		public void CallStatic(string methodName, params object[] args)
		{
			Record(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
		/// <summary>Keeps and prints a call.</summary>
		internal static void Record(string call) { Calls.Add(call); Engine.Request("Android", call); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { AndroidJavaObject.Record("AttachCurrentThread"); return 0; }
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public bool SetDestination(Vector3 target) { destination = target; return true; }
	}
}
