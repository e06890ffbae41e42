/*
 * Tests single behaviours and static helpers straight on the GameTest engine, mostly without a
 * scene builder: the intro's typed lines and its hand-over to the tutorial, a loading label, a
 * singleton looked up early, coroutines held by a pause, utility maths, a Bezier curve, the
 * scorecard, and several props. Each test makes its own objects, drives time with Engine.Step or
 * Run and reads the results back. Several finish by requiring Engine.Errors to be empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class EngineOnlyTests : GameTest
{
	[Fact]
	public void IntroTypesItsLinesThenLoadsTheTutorial()
	{
		bool built = false;
		// The tutorial's builder is replaced by one that only records that it ran, so the intro's
		// hand-over is seen without building the tutorial.
		Engine.RegisterScene("TutorialScene", () => built = true);
		Load("IntroScene");
		TextMesh first = GameObject.Find("text1").GetComponent<TextMesh>();
		Run(0.5f);
		// Half a second in, the first line is partly typed: between 5 and 10 characters, neither
		// empty nor whole.
		Assert.InRange(first.text.Length, 5, 10);
		Run(40f);
		Assert.True(built);
		Assert.Equal("TutorialScene", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void IntroLinesFollowOneAnother()
	{
		Load("IntroScene");
		Run(2.2f);
		// At 2.2 s the first line is whole, the second has barely started (at most two characters)
		// and the third is still empty, so the lines are typed one after another.
		Assert.Equal("Earth has been saved by mighty", GameObject.Find("text1").GetComponent<TextMesh>().text);
		Assert.True(GameObject.Find("text2").GetComponent<TextMesh>().text.Length <= 2);
		Assert.Equal("", GameObject.Find("text3").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void LoadingTextCyclesItsDots()
	{
		GameObject go = new GameObject("Loading");
		TextMesh text = go.AddComponent<TextMesh>();
		go.AddComponent<LoadTextAnimation>().LoadingText = text;
		HashSet<string> seen = new HashSet<string>();
		// Twelve 0.05 s steps cover 0.6 s; the set keeps each distinct text, which must be exactly
		// the three dotted forms, sorted by length to compare.
		for (int i = 0; i < 12; i++) { Engine.Step(0.05f); seen.Add(text.text); }
		Assert.Equal(new[] { "LOADING.", "LOADING..", "LOADING..." }, seen.OrderBy(s => s.Length));
	}

	class Lone : SingeltonBase<Lone> { }
	class LoneReader : MonoBehaviour
	{
		public Lone seen;
		/// <summary>
		/// LoneReader is added first, so its Awake may look Lone up before Lone has woken; Instance
		/// must still return that same component.
		/// </summary>
		void Awake() { seen = Lone.Instance; }
	}

	[Fact]
	public void ASingletonFoundBeforeItWakesStays()
	{
		GameObject go = new GameObject("Lone");
		// While the object is inactive, neither Awake runs, so both components exist before either
		// wakes.
		go.SetActive(false);
		LoneReader reader = go.AddComponent<LoneReader>();
		Lone lone = go.AddComponent<Lone>();
		go.SetActive(true);
		Engine.Step(Player.Frame);
		Assert.Same(lone, reader.seen);
		Assert.True(lone != null && Lone.Instance == lone);
	}

	class Waiter : MonoBehaviour
	{
		public int resumed;
		public IEnumerator Hold()
		{
			yield return Methods._sync(this);
			resumed++;
		}
	}

	[Fact]
	public void SyncHoldsACoroutineWhilePaused()
	{
		Waiter w = new GameObject("w").AddComponent<Waiter>();
		// Two pauses each return true, one resume returns false, and that single resume puts
		// timeScale back to 1.
		Assert.True(Methods.pauseGame());
		Assert.True(Methods.pauseGame());
		Assert.Equal(0f, Time.timeScale);
		w.StartCoroutine(w.Hold());
		// A second of frames at timeScale 0 must not let Hold past its _sync wait.
		Run(1f);
		Assert.Equal(0, w.resumed);
		Assert.False(Methods.resumeGame());
		Assert.Equal(1f, Time.timeScale);
		Run(0.2f);
		Assert.Equal(1, w.resumed);
		// Started while the game runs, Hold passes its wait within one 0.1 s step.
		w.StartCoroutine(w.Hold());
		Engine.Step(0.1f);
		Assert.Equal(2, w.resumed);
	}

	[Fact]
	public void UtilityMaths()
	{
		for (int i = 0; i < 200; i++)
		{
			// Upper bounds are exclusive: 3 gives 0 to 2, (5, 8) gives 5 to 7, over 200 draws
			// each.
			Assert.InRange(Methods.getRandomNumber(3), 0, 2);
			Assert.InRange(Methods.getRandomNumber(5, 8), 5, 7);
		}
		Assert.Equal(0.8f, Methods.getPercentage(0, 10, 2), 4);
		Assert.Equal(0.25f, Methods.getIncrementValue(1, 4, 2, 2), 4);
		Assert.Equal(new[] { "a", "b", "c" }, Methods.generateSubset("abc").Take(3).OrderBy(s => s));
		// Three letters have 2^3 − 1 = 7 non-empty subsets; the first three are the single letters
		// and the last is the whole string.
		Assert.Equal(7, Methods.generateSubset("abc").Count);
		Assert.Equal("abc", Methods.generateSubset("abc").Last());
	}

	[Fact]
	public void FacingNeedsBothForwardsToPointAtEachOther()
	{
		Transform a = new GameObject("a").transform, b = new GameObject("b").transform;
		// b stands 10 ahead of a on z; turned 180° its forward points back at a. Turning b alone
		// to 90° must be enough to break the facing.
		b.position = new Vector3(0, 0, 10);
		b.rotation = Quaternion.Euler(0, 180, 0);
		Assert.True(Methods.isFacing(a, b));
		b.rotation = Quaternion.Euler(0, 90, 0);
		Assert.False(Methods.isFacing(a, b));
	}

	[Fact]
	public void AnimateTextCountsUpToItsTarget()
	{
		GameObject go = new GameObject("counter");
		TextMesh text = go.AddComponent<TextMesh>();
		Methods.AnimateText(go.AddComponent<Waiter>(), text, 0, 100, 1f);
		Run(0.5f);
		Assert.InRange(int.Parse(text.text), 30, 70);
		Run(0.7f);
		Assert.Equal("100", text.text);
		// the real-time count goes on while the game is paused
		Methods.pauseGame();
		Methods.AnimateTextRealTime(go.GetComponent<Waiter>(), text, 100, 0, 1f);
		Run(0.5f);
		Assert.InRange(int.Parse(text.text), 30, 70);
		Run(0.7f);
		Assert.Equal("0", text.text);
	}

	[Fact]
	public void BezierAndScorecard()
	{
		// Evenly spaced control points on x make a straight run from 0 to 3: length 3, and t 0.5
		// lands at x 1.5.
		LTBezier curve = new LTBezier(Vector3.zero, new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0), 0.05f);
		Assert.Equal(3f, curve.length, 3);
		Assert.Equal(1.5f, curve.point(0.5f).x, 2);

		Scorecard card = Scorecard.GetInstance();
		// The instance is shared between tests, so it is cleared before counting.
		card.ClearScorecard();
		card.AddXP(5);
		card.AddGold(3);
		card.AddDestructionScore(7);
		card.EnemiesKilled = 1;
		card.TotalEnemies = 4;
		// One kill out of four enemies is 25 percent.
		Assert.Equal(25f, card.GetKillPercentage());
		Assert.Equal(new[] { 5, 3, 7 }, new[] { card.GetXP(), card.GetGold(), card.GetDestructionScore() });
		card.ClearScorecard();
		Assert.Equal(0, card.GetXP() + card.GetGold() + card.EnemiesKilled);
	}

	[Fact]
	public void EngineOnlyBehavioursRun()
	{
		GameObject go = new GameObject("props");
		DestroyAfterTime d = go.AddComponent<DestroyAfterTime>();
		// The object must survive 0.9 s and be gone by 1.2 s; go == null relies on Unity's
		// comparison for destroyed objects.
		d.LifeTime = 1f;
		// Each behaviour gets a bare object with no settings, so a Start or Update that needs more
		// shows up in Engine.Errors.
		foreach (System.Type t in new[] { typeof(TimerScript), typeof(FPSScript), typeof(CylinderRotate), typeof(RandomRotationScript), typeof(SpaceObject), typeof(UI2dRotation), typeof(PositionPlay) })
			new GameObject(t.Name).AddComponent(t);
		Run(0.9f);
		Assert.True(go != null);
		Run(0.3f);
		Assert.True(go == null);
		Assert.Empty(Engine.Errors);
	}
}
