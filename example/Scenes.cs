// The start: builds in code the scenes the game loads, from the game's own components wired as
// the scenes would wire them, and registers them with the engine stand-in.
using UnityEngine;

public static partial class Scenes
{
	public static readonly string First = GameData.Scene.SceneUIMain;

	public static void RegisterAll()
	{
		Engine.RegisterScene("IntroScene", Intro);
		RegisterMenuScenes();
		RegisterMissionScenes();
		RegisterBossPrefabs();
	}

	// each in its own file: the menus' scenes, the mission scene with its prefabs, the bosses
	static partial void RegisterMenuScenes();
	static partial void RegisterMissionScenes();
	static partial void RegisterBossPrefabs();

	/// <summary>A new object, under a parent where one is given.</summary>
	public static GameObject Obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	public static TextMesh Text(string name, Transform parent, string text = "")
	{
		TextMesh t = Obj(name, parent).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	// The story: IntroSceneScript types its lines into text1..text11, then loads the tutorial.
	public static void Intro()
	{
		GameObject intro = Obj("IntroScene");
		for (int i = 1; i <= 11; i++) Text("text" + i, intro.transform);
		intro.AddComponent<IntroSceneScript>();
	}
}
