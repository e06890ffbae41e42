// Stand-in for the project's Facebook wrapper: a signed-in service; initialising and logging in succeed, and each request is recorded and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FacebookManager : MonoBehaviour
{
	public static List<string> Requests = new List<string>();

	static FacebookManager instance;

	// The one kept across scene loads, made on first use.
	public static FacebookManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("FacebookManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<FacebookManager>();
			}
			return instance;
		}
	}

	public bool InitCalled { get; private set; }
	public bool LoggedIn { get; private set; }

	void Awake()
	{
		instance = this;
	}

	public void Initialize(Action onInitComplete)
	{
		InitCalled = true;
		Record("Initialize");
		if (onInitComplete != null)
			onInitComplete();
	}

	public void Login(string scope, Action onSuccess, Action<string> onFailure)
	{
		LoggedIn = true;
		Record("Login " + scope);
		if (onSuccess != null)
			onSuccess();
	}

	public void PostToWall(int score, int level)
	{
		Record("PostToWall score " + score + " level " + level);
	}

	static void Record(string request)
	{
		Requests.Add(request);
		Engine.Request("Facebook", request);
	}
}
