// Stand-in for 2D Toolkit (tk2d): sprite animator with clips, frames and frame events.
using UnityEngine;
using System;
using System.Collections.Generic;

public class tk2dSpriteAnimationFrame
{
	// Non-empty: AnimationEventTriggered is raised when the frame is reached.
	public string eventInfo = "";
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }

	public string name = "";
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public float fps = 30;
	public WrapMode wrapMode = WrapMode.Once;

	public tk2dSpriteAnimationFrame GetFrame(int n)
	{
		return frames[n];
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

	private tk2dSpriteAnimationClip currentClip;
	private float clipTime;	// in frames
	private int nextFrame;	// first frame whose event is still to come
	private bool playing;

	public bool Playing
	{
		get { return playing; }
	}

	public void Play(string name)
	{
		currentClip = GetClip(name);
		PlayFrom(0);
	}

	// Plays the current clip (else the first one) from clipStartTime seconds.
	public void PlayFrom(float clipStartTime)
	{
		tk2dSpriteAnimationClip clip = CurrentOrFirst();
		clipTime = clipStartTime * clip.fps;
		nextFrame = (int)clipTime;
		playing = clip.frames.Length > 0;
	}

	// Shows frame n of the current clip without raising its event.
	public void SetFrame(int n)
	{
		CurrentOrFirst();
		clipTime = n;
		nextFrame = n + 1;
	}

	public void StopAndResetFrame()
	{
		playing = false;
		clipTime = 0;
		nextFrame = 0;
	}

	void Update()
	{
		if (!playing)
			return;
		clipTime += Time.deltaTime * currentClip.fps;
		// Events are raised here, not in Play, so a handler assigned right after Play still gets frame 0.
		while (playing && gameObject.activeSelf && nextFrame <= (int)clipTime)
		{
			tk2dSpriteAnimationClip clip = currentClip;
			int count = clip.frames.Length;
			if (nextFrame >= count)
			{
				if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once)
				{
					playing = false;
					break;
				}
				clipTime -= nextFrame - nextFrame % count;
				nextFrame %= count;
			}
			int frameNo = nextFrame++;
			if (!string.IsNullOrEmpty(clip.frames[frameNo].eventInfo) && AnimationEventTriggered != null)
				AnimationEventTriggered(this, clip, frameNo);
		}
	}

	tk2dSpriteAnimationClip CurrentOrFirst()
	{
		if (currentClip == null)
			currentClip = clips.Count > 0 ? clips[0] : GetClip("");
		return currentClip;
	}

	// A clip the animator lacks becomes a one-frame clip that ends with "AnimationEnded".
	tk2dSpriteAnimationClip GetClip(string name)
	{
		tk2dSpriteAnimationClip clip = clips.Find(c => c.name == name);
		if (clip == null)
		{
			clip = new tk2dSpriteAnimationClip();
			clip.name = name;
			clip.frames = new tk2dSpriteAnimationFrame[] { new tk2dSpriteAnimationFrame() };
			clip.frames[0].eventInfo = "AnimationEnded";
			clips.Add(clip);
		}
		return clip;
	}
}
