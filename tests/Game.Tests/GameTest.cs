using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine with the example's scenes and fresh saved preferences.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".txt");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefsFile);
		File.Delete(prefsFile);
		Engine.Reset();
		UnityEngine.Random.InitState(1);
		Scenes.RegisterAll();
	}

	/// <summary>Runs the frame loop as the start does.</summary>
	protected static void Run(float seconds) { Engine.Run(seconds, Player.Frame); }

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step(Player.Frame);
	}

	/// <summary>Presses the button on the active object of that name, as the player's tap does.</summary>
	protected static void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object named " + name);
		go.SendMessage("SimulateClick");
		Engine.Step(Player.Frame);
	}

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static string TextOf(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	public void Dispose()
	{
		Methods.resumeGame();
		File.Delete(prefsFile);
	}
}
