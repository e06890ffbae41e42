// The start: carries out one input line of the player's (tap, touch, drag, key, wait, show, load, leave, return)
// on the engine stand-in, as the device and the engine would.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public partial class Player
{
	public const float Frame = 1f / 30f;
	readonly TextWriter output;

	public Player(TextWriter output) { this.output = output; }

	// loads the scene at the end of a frame; the next frame starts it
	public void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step(Frame);
		Engine.Step(Frame);
	}

	public void Do(string line)
	{
		string[] p = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0 || p[0].StartsWith("#")) return;
		string arg = p.Length > 1 ? p[1].Trim() : "";
		switch (p[0])
		{
			case "tap": Tap(arg); break;
			case "touch": Touch(Point(arg), true); break;
			case "drag": Touch(Point(arg), false); break;
			case "key": Engine.KeysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); Engine.Step(Frame); break;
			case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture), Frame); break;
			case "show": output.Write(Show()); break;
			case "load": Load(arg); break;
			case "leave": Engine.ApplicationPause(true); break;
			case "return": Engine.ApplicationPause(false); break;
			default: output.WriteLine("unknown command: " + p[0]); break;
		}
	}

	/// <summary>Presses the button on the active object of that name; an object with no button takes no press.</summary>
	public void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) { output.WriteLine("no active object named " + name); return; }
		if (go.GetComponent<tk2dUIItem>() == null) output.WriteLine("nothing to press on " + name);
		else go.SendMessage("SimulateClick");
		Engine.Step(Frame);
	}

	static Vector3 Point(string arg)
	{
		string[] xy = arg.Split(' ');
		return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
	}

	// The distance from where the finger goes down that deflects the joystick fully.
	const float StickRadius = 100;

	// touch: a finger goes down at the point and lifts; drag: it goes down where it is, moves to the point in steps and lifts.
	// Where a joystick shows (a boss level), the finger also works it: it goes down at the finger,
	// deflects as far as the finger has moved and lifts with it.
	void Touch(Vector3 to, bool tap)
	{
		Vector3 from = tap ? to : Engine.MousePosition;
		CNJoystick stick = UnityEngine.Object.FindObjectOfType<CNJoystick>();
		if (stick != null) stick.Touch();
		Finger(from, TouchPhase.Began);
		for (int i = 1; !tap && i <= 10; i++)
		{
			if (stick != null) stick.Move((to - from) * i / 10f / StickRadius);
			Finger(Vector3.Lerp(from, to, i / 10f), TouchPhase.Moved);
		}
		if (stick != null) stick.Lift();
		Finger(to, TouchPhase.Ended);
		Engine.Touches.Clear();
	}

	static void Finger(Vector3 at, TouchPhase phase)
	{
		Vector3 delta = at - Engine.MousePosition;
		Engine.MousePosition = at;
		Engine.MouseDown = phase == TouchPhase.Began;
		Engine.MouseHeld = phase != TouchPhase.Ended;
		Engine.MouseUp = phase == TouchPhase.Ended;
		Engine.Touches.Clear();
		Engine.Touches.Add(new UnityEngine.Touch { fingerId = 0, position = at, deltaPosition = delta, phase = phase });
		Engine.Step(Frame);
	}

	// each in its own file: the top bar's values; the player's health, the enemies alive and the score
	static partial void ShowMenus(StringWriter w);
	static partial void ShowMission(StringWriter w);

	/// <summary>The loaded scene, the texts of the active objects and the music sources.</summary>
	public static string Show()
	{
		StringWriter w = new StringWriter();
		w.WriteLine("scene: " + Application.loadedLevelName);
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => t.text != ""))
			w.WriteLine("  " + t.name + ": " + t.text.Replace("\n", " "));
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.text != ""))
			w.WriteLine("  " + t.name + ": " + t.text.Trim().Replace("\n", ", "));
		foreach (string label in GUI.Labels)
			w.WriteLine("  label: " + label);
		foreach (Component music in UnityEngine.Object.FindObjectsOfType<BgAudio>().Concat<Component>(UnityEngine.Object.FindObjectsOfType<InGameMusicScript>()))
			w.WriteLine("  music: " + music.name + (music.audio.isPlaying ? " playing" : " silent"));
		ShowMenus(w);
		ShowMission(w);
		foreach (string e in Engine.Errors) w.WriteLine("  logged: " + e.Split('\n')[0]);
		Engine.Errors.Clear();
		return w.ToString();
	}
}
