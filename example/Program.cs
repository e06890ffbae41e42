// The start: plays the engine's part. It registers the game's scenes, loads the first one and
// runs the frame loop, taking the player's input as lines on standard input (see README.md).
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.RegisterAll();
		Player player = new Player(Console.Out);
		player.Load(args.Length > 0 ? args[0] : Scenes.First);
		string line;
		while ((line = Console.ReadLine()) != null) player.Do(line);
	}
}
