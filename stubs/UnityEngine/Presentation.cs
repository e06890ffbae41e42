// Stand-in for the Unity engine: what only shows or sounds (renderers, materials, text, audio,
// animation, GUI). It renders and plays nothing; it keeps the values the code sets so they can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Vector2 GetTextureOffset(string property)
		{
			Vector2 v;
			return offsets.TryGetValue(property, out v) ? v : Vector2.zero;
		}
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position)
		{
			if (index >= positions.Length) System.Array.Resize(ref positions, index + 1);
			positions[index] = position;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public bool isPlaying { get; private set; }
		/// <summary>How many times anything was played: the stand-in's way to show that a sound was heard.</summary>
		public int playCount;
		/// <summary>
		/// isPlaying stays true until Pause or Stop, whereas Unity clears it when a non-looping
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; playCount++; }
		public void PlayOneShot(AudioClip c) { playCount++; }
		public void PlayOneShot(AudioClip c, float volumeScale) { playCount++; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float time, speed = 1f, length = 1f;
		public string name;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public bool isPlaying { get { return playing != null; } }
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		/// <summary>
		/// Returns true even with no clip, where Unity's Play returns false when there is nothing
		/// to play.
		/// </summary>
		public bool Play() { playing = playing ?? "default"; return true; }
		public bool Play(string name) { playing = this[name].name; return true; }
		public void Stop() { playing = null; }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; }
		public void AddClip(AnimationClip clip, string newName) { this[newName].name = newName; }
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { integers[name] = value; }
	}

	public class GUIStyle { }

	public static class GUI
	{
		/// <summary>The texts of the labels drawn in the last frame.</summary>
		public static List<string> Labels = new List<string>();
		public static void Label(Rect position, string text, GUIStyle style) { Labels.Add(text); }
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public static class SystemInfo
	{
		public static int processorCount { get { return System.Environment.ProcessorCount; } }
		/// <summary>
		/// These are fixed zeros, where Unity reports the device's own values.
		/// </summary>
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return 0; } }
		public static int graphicsShaderLevel { get { return 0; } }
	}
}
