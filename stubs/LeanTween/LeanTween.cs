// Stand-in for LeanTween: static tweens of scale and position, stepped by one hidden runner object that survives level loads.
using UnityEngine;
using System;
using System.Collections.Generic;

public enum LeanTweenType { linear, easeInOutSine, easeOutBack }

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		return Add(new LTDescr(gameObject, to, time, true, true, -1));
	}

	public static LTDescr scaleX(GameObject gameObject, float to, float time)
	{
		return Add(new LTDescr(gameObject, new Vector3(to, 0f, 0f), time, true, true, 0));
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		return Add(new LTDescr(gameObject, to, time, false, true, -1));
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		return Add(new LTDescr(gameObject, new Vector3(to, 0f, 0f), time, false, true, 0));
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		return Add(new LTDescr(gameObject, new Vector3(0f, to, 0f), time, false, true, 1));
	}

	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		return Add(new LTDescr(gameObject, new Vector3(0f, to, 0f), time, false, false, 1));
	}

	/// <summary>
	/// Drops every tween of gameObject where it stands, without its completion callback.
	/// </summary>
	public static void cancel(GameObject gameObject)
	{
		tweens.RemoveAll(d => d.gameObject == gameObject);
	}

	/// <summary>
	/// The runner is made on first use and again after it was destroyed (by a reset), dropping
	/// the tweens it held.
	/// </summary>
	static LTDescr Add(LTDescr d)
	{
		if (runner == null)
		{
			tweens.Clear();
			GameObject go = new GameObject();
			go.name = "~LeanTween";
			DontDestroyOnLoad(go);
			runner = go.AddComponent<LeanTween>();
		}
		tweens.Add(d);
		return d;
	}

	void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			// Skips tweens cancelled by an earlier callback in this frame.
			if (!tweens.Contains(d))
			{
				continue;
			}
			if (d.gameObject == null)
			{
				tweens.Remove(d);
			}
			else if (d.Step(d.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime))
			{
				tweens.Remove(d);
				if (d.onComplete != null)
				{
					d.onComplete();
				}
			}
		}
	}
}

/// <summary>
/// One tween: its target, delay, ease, loops and completion callback. The start value is read
/// when the delay is over.
/// </summary>
public class LTDescr
{
	/// <summary>
	/// Runs on unscaled time, so the tween also moves while Time.timeScale is 0.
	/// </summary>
	public bool useEstimatedTime;
	internal GameObject gameObject;
	internal Action onComplete;

	Vector3 from, to;
	float time, delay, passed;
	bool isScale, isLocal, pingPong, back, started;
	// -1 tweens every axis, 0 only x, 1 only y.
	int axis;
	// Legs still to run; 0 means one leg, a negative count loops forever.
	int loopCount;
	LeanTweenType ease = LeanTweenType.linear;

	internal LTDescr(GameObject gameObject, Vector3 to, float time, bool isScale, bool isLocal, int axis)
	{
		this.gameObject = gameObject;
		this.to = to;
		this.time = time;
		this.isScale = isScale;
		this.isLocal = isLocal;
		this.axis = axis;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setEase(LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	/// <summary>
	/// Goes back and forth, forever unless setLoopCount gives the number of legs (each way
	/// counts as one).
	/// </summary>
	public LTDescr setLoopPingPong()
	{
		pingPong = true;
		if (loopCount == 0)
		{
			loopCount = -1;
		}
		return this;
	}

	public LTDescr setLoopCount(int loopCount)
	{
		this.loopCount = loopCount;
		return this;
	}

	public LTDescr setUseEstimatedTime(bool useEstimatedTime)
	{
		this.useEstimatedTime = useEstimatedTime;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	/// <summary>
	/// Advances by dt seconds and returns true when the last leg is done.
	/// </summary>
	internal bool Step(float dt)
	{
		if (delay > 0f)
		{
			delay -= dt;
			return false;
		}
		if (!started)
		{
			started = true;
			from = Value;
		}
		// Without time passing the object is left alone, so a paused tween does not hold it.
		if (dt <= 0f)
		{
			return false;
		}
		passed += dt;
		float t = passed < time ? passed / time : 1f;
		Vector3 v = Value;
		Vector3 w = from + (to - from) * Ease(back ? 1f - t : t);
		if (axis == 0)
		{
			v.x = w.x;
		}
		else if (axis == 1)
		{
			v.y = w.y;
		}
		else
		{
			v = w;
		}
		Value = v;
		if (t < 1f)
		{
			return false;
		}
		if (loopCount == 0 || (loopCount > 0 && --loopCount == 0))
		{
			return true;
		}
		passed = time > 0f ? passed - time : 0f;
		back = pingPong && !back;
		return false;
	}

	Vector3 Value
	{
		get
		{
			Transform t = gameObject.transform;
			return isScale ? t.localScale : isLocal ? t.localPosition : t.position;
		}
		set
		{
			Transform t = gameObject.transform;
			if (isScale)
			{
				t.localScale = value;
			}
			else if (isLocal)
			{
				t.localPosition = value;
			}
			else
			{
				t.position = value;
			}
		}
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeInOutSine:
				return 0.5f - 0.5f * (float)Math.Cos(t * Math.PI);
			case LeanTweenType.easeOutBack:
				// Overshoots by about 10% before settling.
				float s = t - 1f;
				return 1f + s * s * (2.70158f * s + 1.70158f);
			default:
				return t;
		}
	}
}
