// Stand-in for iTween: one component per tween on the target object, stepped in Update over scaled time, with callbacks sent by name.
using UnityEngine;
using System;
using System.Collections;
using System.Reflection;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeInOutExpo }

	/// <summary>
	/// Cleared to pause this tween, set to let it go on.
	/// </summary>
	public bool isRunning;

	string kind;
	Hashtable args;
	bool isLocal;
	float time, elapsed, eased, current;
	EaseType easeType;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "move", args);
		t.from = t.Position;
		t.to = (Vector3)t.args["position"];
	}

	/// <summary>
	/// Moves by amount in the object's own space. Each frame adds only its share, so several
	/// MoveBy tweens on one object add up.
	/// </summary>
	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		Launch(target, "moveby", Hash("time", time)).to = amount;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		iTween t = Launch(target, "scale", Hash("time", time));
		t.from = target.transform.localScale;
		t.to = scale;
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		RotateTo(target, Hash("rotation", rotation, "time", time));
	}

	/// <summary>
	/// Each angle turns the short way round to its target.
	/// </summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "rotate", args);
		t.from = t.Euler;
		Vector3 r = (Vector3)t.args["rotation"];
		t.to = t.from + new Vector3(Turn(t.from.x, r.x), Turn(t.from.y, r.y), Turn(t.from.z, r.z));
	}

	/// <summary>
	/// Tweens a float from "from" to "to" and sends it to "onupdate" every frame, converted to the
	/// receiver's parameter type.
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "value", args);
		t.from.x = Convert.ToSingle(t.args["from"]);
		t.to.x = Convert.ToSingle(t.args["to"]);
	}

	/// <summary>
	/// Adds amount to the scale and wobbles back to the starting scale.
	/// </summary>
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		iTween t = Launch(target, "punchscale", Hash("time", time));
		t.from = target.transform.localScale;
		t.to = amount;
	}

	/// <summary>
	/// Shakes the world position by up to amount, fading out, and puts it back at the end.
	/// </summary>
	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		iTween t = Launch(target, "shake", Hash("time", time));
		t.from = target.transform.position;
		t.to = amount;
	}

	/// <summary>
	/// Places target at percent (0 to 1) along a smooth curve through the path's points, each
	/// point pair taking an equal share. A path that ends where it starts is closed smoothly.
	/// </summary>
	public static void PutOnPath(GameObject target, Transform[] path, float percent)
	{
		int n = path.Length;
		Vector3[] p = new Vector3[n];
		for (int i = 0; i < n; i++)
		{
			p[i] = path[i].position;
		}
		if (n < 2)
		{
			target.transform.position = p[0];
			return;
		}
		bool closed = n > 2 && (p[0] - p[n - 1]).magnitude < 0.001f;
		float u = Math.Max(0f, Math.Min(1f, percent)) * (n - 1);
		int k = Math.Min((int)u, n - 2);
		u -= k;
		Vector3 a = k > 0 ? p[k - 1] : closed ? p[n - 2] : 2 * p[0] - p[1];
		Vector3 b = p[k];
		Vector3 c = p[k + 1];
		Vector3 d = k + 2 < n ? p[k + 2] : closed ? p[1] : 2 * p[n - 1] - p[n - 2];
		// Catmull-Rom segment from b to c.
		target.transform.position = 0.5f * (2 * b + (c - a) * u + (2 * a - 5 * b + 4 * c - d) * (u * u) + (3 * b - a - 3 * c + d) * (u * u * u));
	}

	public static void Stop(GameObject target)
	{
		Stop(target, null);
	}

	static void Stop(GameObject target, string kind)
	{
		foreach (iTween t in target.GetComponents<iTween>())
		{
			if (kind == null || t.kind == kind)
			{
				t.Kill();
			}
		}
	}

	/// <summary>
	/// Adds the tween's component. A new tween replaces a running one of the same kind on the
	/// object, except MoveBy and ValueTo, which run side by side. Keys are read case-insensitively.
	/// </summary>
	static iTween Launch(GameObject target, string kind, Hashtable args)
	{
		if (kind != "moveby" && kind != "value")
		{
			Stop(target, kind);
		}
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = new Hashtable();
		foreach (DictionaryEntry e in args)
		{
			t.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		}
		t.time = t.args["time"] != null ? Convert.ToSingle(t.args["time"]) : 1f;
		t.easeType = t.args["easetype"] is EaseType ? (EaseType)t.args["easetype"] : EaseType.easeInOutSine;
		t.isLocal = t.args["islocal"] is bool && (bool)t.args["islocal"];
		t.isRunning = true;
		return t;
	}

	void Update()
	{
		// While time stands still (Time.timeScale 0) the object is left alone.
		if (!isRunning || Time.deltaTime <= 0f)
		{
			return;
		}
		elapsed += Time.deltaTime;
		float t = elapsed < time ? elapsed / time : 1f;
		Apply(t);
		CallBack("onupdate");
		if (t < 1f)
		{
			return;
		}
		// Removed at once, so that GetComponent<iTween>() finds a tween that the callback starts.
		isRunning = false;
		DestroyImmediate(this);
		CallBack("oncomplete");
	}

	/// <summary>
	/// Stops without a callback. A punch or shake is put back to where it started.
	/// </summary>
	void Kill()
	{
		if (kind == "punchscale" || kind == "shake")
		{
			Apply(1f);
		}
		isRunning = false;
		DestroyImmediate(this);
	}

	void Apply(float t)
	{
		float e = Ease(easeType, t);
		switch (kind)
		{
			case "move":
				Position = from + (to - from) * e;
				break;
			case "moveby":
				transform.Translate(to * (e - eased));
				eased = e;
				break;
			case "rotate":
				Euler = from + (to - from) * e;
				break;
			case "scale":
				transform.localScale = from + (to - from) * e;
				break;
			case "punchscale":
				// Two swings, shrinking to nothing at the end.
				transform.localScale = from + to * ((1f - t) * (float)Math.Sin(t * Math.PI * 4));
				break;
			case "shake":
				float f = 1f - t;
				transform.position = from + new Vector3(UnityEngine.Random.Range(-1f, 1f) * to.x * f, UnityEngine.Random.Range(-1f, 1f) * to.y * f, UnityEngine.Random.Range(-1f, 1f) * to.z * f);
				break;
			case "value":
				current = from.x + (to.x - from.x) * e;
				break;
		}
	}

	/// <summary>
	/// Sends the method named under key to the object under key + "target" (default: this
	/// object), with the current value for a ValueTo's onupdate.
	/// </summary>
	void CallBack(string key)
	{
		string method = args[key] as string;
		if (string.IsNullOrEmpty(method))
		{
			return;
		}
		GameObject target = args[key + "target"] as GameObject;
		if (target == null)
		{
			target = gameObject;
		}
		if (kind == "value" && key == "onupdate")
		{
			target.SendMessage(method, Arg(target, method, current), SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	// The value as the receiver's parameter wants it: a float, or rounded for an int.
	static object Arg(GameObject target, string method, float value)
	{
		foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
		{
			foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.Name == method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsPrimitive)
				{
					return Convert.ChangeType(value, m.GetParameters()[0].ParameterType);
				}
			}
		}
		return value;
	}

	Vector3 Position
	{
		get { return isLocal ? transform.localPosition : transform.position; }
		set { if (isLocal) transform.localPosition = value; else transform.position = value; }
	}

	Vector3 Euler
	{
		get { return isLocal ? transform.localEulerAngles : transform.eulerAngles; }
		set { if (isLocal) transform.localEulerAngles = value; else transform.eulerAngles = value; }
	}

	// The signed turn from angle a to angle b, between -180 and 180 degrees.
	static float Turn(float a, float b)
	{
		return ((b - a) % 360f + 540f) % 360f - 180f;
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInOutSine:
				return 0.5f - 0.5f * (float)Math.Cos(t * Math.PI);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f)
				{
					return t <= 0f ? 0f : 1f;
				}
				return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1f - 0.5f * (float)Math.Pow(2, 10 - 20 * t);
			default:
				return t;
		}
	}
}
