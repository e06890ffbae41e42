// Stand-in for the Unity engine: the frame loop, messages by name, coroutines, Invoke, Destroy,
// Instantiate and scene loading. Engine is the stand-in's own API for the program that plays the
// engine's part (the example and the tests): Step, Run, Reset, scene and prefab registration,
// input and screen values, the platform and the logged errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> destroyQueue = new List<Object>();
		static List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;
		internal static int frame;

		/// <summary>Errors and exceptions logged since the last Reset.</summary>
		public static List<string> Errors = new List<string>();
		/// <summary>Every line logged since the last Reset.</summary>
		public static List<string> Logs = new List<string>();
		/// <summary>Whether Debug.Log lines are printed to the console (errors always are).</summary>
		public static bool Echo;

		public static RuntimePlatform Platform = PlatformSetting();
		public static Vector3 MousePosition;
		public static bool MouseDown, MouseHeld, MouseUp;
		public static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static List<Touch> Touches = new List<Touch>();
		public static int ScreenWidth = 1280, ScreenHeight = 720;

		/// <summary>A service stand-in's request, printed on standard output whatever Echo is, and logged.</summary>
		public static void Request(string service, string request)
		{
			Logs.Add(service + ": " + request);
			Console.WriteLine(service + ": " + request);
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void RegisterPrefab(string name, Object prefab) { prefabs[name] = Prefab(prefab); }

		/// <summary>Takes an object out of the scene: it is never updated, found or unloaded, only cloned.</summary>
		public static T Prefab<T>(T prefab) where T : Object
		{
			GameObject go = prefab as GameObject ?? ((Component)(Object)prefab).gameObject;
			foreach (Transform t in go.transform.Descendants()) t.gameObject.isPrefab = true;
			return prefab;
		}

		internal static Object FindPrefab(string name)
		{
			Object o;
			return prefabs.TryGetValue(name, out o) ? o : null;
		}

		/// <summary>Destroys every object and clears time, registries, input and the logs.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			timers.Clear();
			scenes.Clear();
			prefabs.Clear();
			Errors.Clear();
			Logs.Clear();
			pendingLevel = null;
			Time.Reset();
			Application.loadedLevelName = "";
			Application.openedURLs.Clear();
			Platform = PlatformSetting();
			MouseDown = MouseHeld = MouseUp = false;
			KeysDown.Clear();
			Touches.Clear();
			PlayerPrefs.Reload();
			Social.Reset();
			AndroidJavaObject.Calls.Clear();
		}

		/// <summary>The platform named by UNITY_PLATFORM (e.g. Android), else LinuxPlayer.</summary>
		static RuntimePlatform PlatformSetting()
		{
			string name = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
			return string.IsNullOrEmpty(name) ? RuntimePlatform.LinuxPlayer : (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), name, true);
		}

		/// <summary>Runs frames of the given length until the time has passed.</summary>
		public static void Run(float seconds, float frameLength = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-5f; t += frameLength) Step(Math.Min(frameLength, seconds - t));
		}

		/// <summary>One frame: physics, Start, Update, Invoke, coroutines, LateUpdate, end of frame.</summary>
		public static void Step(float seconds)
		{
			frame++;
			Time.Advance(seconds);
			RunStarts();
			// Runs FixedUpdate exactly once in every frame whose time scale is above zero,
			// whatever the frame's length, unlike Unity, which runs zero or more fixed steps per
			// frame according to its fixed time step. WaitForFixedUpdate coroutines also resume
			// here before Physics.Step, whereas Unity resumes them after its physics update.
			if (Time.timeScale > 0)
			{
				CallAll("FixedUpdate", true);
				ResumeCoroutines(typeof(WaitForFixedUpdate));
				Physics.Step();
			}
			RunStarts();
			CallAll("Update", true);
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.time > Time.time || !invokes.Contains(inv)) continue;
				if (inv.repeat >= 0) inv.time += Math.Max(inv.repeat, 1e-4f); else invokes.Remove(inv);
				if (inv.owner == null) { invokes.Remove(inv); continue; }
				CallInvoked(inv.owner, inv.method);
			}
			foreach (KeyValuePair<float, Action> timer in timers.ToArray())
				if (timer.Key <= Time.time) { timers.Remove(timer); timer.Value(); }
			ResumeCoroutines(null);
			CallAll("LateUpdate", true);
			GUI.Labels.Clear();
			CallAll("OnGUI", true);
			ResumeCoroutines(typeof(WaitForEndOfFrame));
			FlushDestroyed();
			if (pendingLevel != null) LoadLevelNow();
			MouseDown = MouseUp = false;
			KeysDown.Clear();
		}

		/// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause to every active object.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (GameObject go in ActiveObjects()) Send(go, "OnApplicationPause", paused);
		}

		internal static void Later(float t, Action a) { timers.Add(new KeyValuePair<float, Action>(Time.time + t, a)); }

		internal static GameObject[] ActiveObjects()
		{
			return objects.Where(go => !go.isPrefab && go.activeInHierarchy).ToArray();
		}

		static void CallAll(string method, bool startedOnly)
		{
			foreach (GameObject go in ActiveObjects())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || !mb.enabled || (startedOnly && !mb.started) || !go.activeInHierarchy) continue;
					if (Find(mb.GetType(), method, 0) != null) Call(mb, method, null, false);
				}
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (GameObject go in ActiveObjects())
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null || mb.started || !mb.awoken || mb.destroyed || !mb.enabled || !go.activeInHierarchy) continue;
						mb.started = true;
						any = true;
						IEnumerator routine = Call(mb, "Start", null, false) as IEnumerator;
						if (routine != null) StartCoroutine(mb, routine, "Start");
					}
			}
		}

		// ---- life cycle ----

		internal static void Awaken(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake", null, false);
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null, false);
		}

		internal static void ChangeActivation(GameObject root, bool active)
		{
			foreach (GameObject go in Subtree(root.transform).ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					if (active)
					{
						if (!mb.awoken) Awaken(mb);
						else if (mb.enabled) Call(mb, "OnEnable", null, false);
					}
					else
					{
						coroutines.RemoveAll(co => co.owner == mb);
						if (mb.awoken && mb.enabled) Call(mb, "OnDisable", null, false);
					}
				}
		}

		// the root and the descendants whose own active flags are set
		static IEnumerable<GameObject> Subtree(Transform t)
		{
			if (t.gameObject.isPrefab) yield break;
			yield return t.gameObject;
			foreach (Transform c in t.children.ToArray())
				if (c.gameObject.activeSelfValue)
					foreach (GameObject g in Subtree(c)) yield return g;
		}

		internal static void EnabledChanged(Behaviour b, bool value)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken) return;
			Call(mb, value ? "OnEnable" : "OnDisable", null, false);
		}

		// ---- destroying ----

		internal static void QueueDestroy(Object obj) { if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj); }

		static void FlushDestroyed()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
				DestroyComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
				return;
			}
			bool active = go.activeInHierarchy;
			foreach (Transform t in go.transform.Descendants().ToArray())
			{
				bool a = active && t.gameObject.activeInHierarchy;
				foreach (Component c in t.gameObject.components.ToArray()) DestroyComponent(c, a);
			}
			if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
			foreach (Transform t in go.transform.Descendants().ToArray())
			{
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
		}

		static void DestroyComponent(Component c, bool active)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (active && mb.awoken && mb.enabled) Call(mb, "OnDisable", null, false);
				if (mb.awoken) Call(mb, "OnDestroy", null, false);
				coroutines.RemoveAll(co => co.owner == mb);
				invokes.RemoveAll(i => i.owner == mb);
			}
			c.destroyed = true;
		}

		// ---- scenes ----

		internal static void LoadLevelNow()
		{
			string name = pendingLevel;
			pendingLevel = null;
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded: it is not registered."); return; }
			foreach (GameObject go in objects.ToArray())
				if (!go.isPrefab && go.transform.parentRef == null && !go.keepOnLoad) DestroyNow(go);
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			build();
			// Send is given null, so Call finds only a parameterless OnLevelWasLoaded. Unity
			// instead passes the loaded level's index to OnLevelWasLoaded(int).
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parentRef == null && !go.keepOnLoad)
					Send(go.transform, "OnLevelWasLoaded", null);
		}

		static void Send(Transform root, string method, object value)
		{
			foreach (Transform t in root.Descendants()) if (t.gameObject.activeInHierarchy) Send(t.gameObject, method, value);
		}

		// ---- by name ----

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time, repeat;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}

		static void CallInvoked(MonoBehaviour mb, string method)
		{
			if (Find(mb.GetType(), method, 0) == null)
			{
				Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			object r = Call(mb, method, null, false);
			if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, method);
		}

		internal static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methodCache.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args && !mi.IsGenericMethod) { m = mi; break; }
			methodCache[key] = m;
			return m;
		}

		/// <summary>Calls a method by name on a behaviour (with one argument when the method takes one); logs what it throws.</summary>
		internal static object Call(MonoBehaviour target, string name, object value, bool logMissing)
		{
			MethodInfo m = null;
			object[] args = null;
			if (value != null)
			{
				m = Find(target.GetType(), name, 1);
				if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) m = null;
				if (m != null) args = new object[] { value };
			}
			if (m == null) m = Find(target.GetType(), name, 0);
			if (m == null)
			{
				if (logMissing) Debug.LogError("Method " + name + " not found on " + target.GetType().Name);
				return null;
			}
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return null;
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				bool has = Find(mb.GetType(), name, 0) != null;
				if (!has && value != null)
				{
					MethodInfo m1 = Find(mb.GetType(), name, 1);
					has = m1 != null && m1.GetParameters()[0].ParameterType.IsInstanceOfType(value);
				}
				if (!has) continue;
				any = true;
				object r = Call(mb, name, value, false);
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, name);
			}
			return any;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == owner && which(c)) { c.done = true; coroutines.Remove(c); }
		}

		static void Advance(Coroutine c)
		{
			c.frame = frame;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)c.wait).seconds;
			else if (c.wait is IEnumerator) c.wait = StartCoroutine(c.owner, (IEnumerator)c.wait, null);
		}

		static void ResumeCoroutines(Type kind)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !coroutines.Contains(c)) continue;
				if (c.owner == null) { coroutines.Remove(c); continue; }
				object w = c.wait;
				bool ready;
				if (kind != null) ready = w != null && w.GetType() == kind;
				else if (w is WaitForFixedUpdate || w is WaitForEndOfFrame) ready = false;
				else if (c.frame == frame) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= c.resumeAt - 1e-5f;
				else if (w is Coroutine) ready = ((Coroutine)w).done;
				else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
				else ready = true;
				if (ready) Advance(c);
			}
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source.transform, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			if (copy.activeInHierarchy)
				foreach (GameObject go in Subtree(copy.transform).ToArray())
					foreach (Component c in go.components.ToArray()) Awaken(c);
			return map[original];
		}

		static GameObject CloneTree(Transform src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.gameObject.name);
			go.tag = src.gameObject.tag;
			go.layer = src.gameObject.layer;
			go.activeSelfValue = src.gameObject.activeSelfValue;
			go.transform.localPosition = src.localPosition;
			go.transform.localRotation = src.localRotation;
			go.transform.localScale = src.localScale;
			map[src.gameObject] = go;
			map[src] = go.transform;
			foreach (Component c in src.gameObject.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.gameObjectRef = go;
				go.components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in src.children)
			{
				GameObject cc = CloneTree(child, map);
				cc.transform.parentRef = go.transform;
				go.transform.children.Add(cc.transform);
			}
			return go;
		}

		// Copies the components' fields (not their event subscriptions); references into the
		// cloned hierarchy point to the clone's parts.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (t == typeof(MonoBehaviour)) continue;
					// Copies every instance field below MonoBehaviour, private non-serialized ones
					// included. Unity's Instantiate copies only serialized fields and leaves the
					// others as the new component's constructor sets them.
					f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
				}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || depth > 8) return v;
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Type t = v.GetType();
			if (t.IsArray)
			{
				Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return b;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList a = (IList)v, b = (IList)Activator.CreateInstance(t);
				foreach (object x in a) b.Add(CopyValue(x, map, depth + 1));
				return b;
			}
			if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t != typeof(string) && !typeof(Delegate).IsAssignableFrom(t))
			{
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
				return copy;
			}
			return v;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object wait;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		bool allow = true;
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress is fixed at 0.9 until isDone. In Unity it climbs from 0 while the scene loads
		/// and stops at 0.9 only while activation is held back.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0.9f; } }
		public bool allowSceneActivation
		{
			get { return allow; }
			// Setting this to true marks the operation done at once and calls
			// Application.LoadLevel right away. In Unity, isDone turns true only after the scene
			// has finished activating.
			set { allow = value; if (value && !isDone) { isDone = true; Application.LoadLevel(level); } }
		}
	}
}
