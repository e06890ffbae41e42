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
		Scenes.RegisterAll();
	}

	/// <summary>Runs the frame loop as the start does.</summary>
	protected static void Run(float seconds) { Engine.Run(seconds, Player.Frame); }

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step(Player.Frame);
	}

	public void Dispose()
	{
		Methods.resumeGame();
		File.Delete(prefsFile);
	}
}
