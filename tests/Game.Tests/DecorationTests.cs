using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DecorationTests : GameTest
{
	static T Add<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.AddComponent<tk2dSprite>();
		return go.AddComponent<T>();
	}

	[Fact]
	public void DecorationsMoveScaleOrFadeAndComeRound()
	{
		GameObject cam = new GameObject("Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		Transform tail = Add<BossTailOcilation>("tail").transform;
		Transform leg = Add<LegMovementScript>("leg").transform;
		Transform bullet = Add<BulletOccilation>("bullet").transform;
		tk2dSprite fading = Add<FadeInAndOutAnimation>("fade").GetComponent<tk2dSprite>();
		tk2dSprite glare = Add<LogoGlare>("glare").GetComponent<tk2dSprite>();
		Transform arrow = Add<TutorialArrowAnimation>("arrow").transform;
		AnimatedMoveToPosition mover = Add<AnimatedMoveToPosition>("mover");
		mover.positionTarget = new Vector3(4, 0, 0);
		// the leg stands tilted: it swings about its pose
		leg.localEulerAngles = new Vector3(0, 0, 30);

		List<float> tailX = new List<float>(), legZ = new List<float>(), bulletX = new List<float>(), alpha = new List<float>(), red = new List<float>(), arrowScale = new List<float>();
		for (int i = 0; i < 90; i++)
		{
			Engine.Step(Player.Frame);
			tailX.Add(tail.position.x);
			legZ.Add(Mathf.DeltaAngle(0, leg.localEulerAngles.z));
			bulletX.Add(bullet.position.x);
			alpha.Add(fading.color.a);
			red.Add(glare.color.r);
			arrowScale.Add(arrow.localScale.x);
		}
		foreach (List<float> values in new[] { tailX, legZ, bulletX, alpha, red, arrowScale })
		{
			float min = values[0], max = min;
			foreach (float v in values) { min = Mathf.Min(min, v); max = Mathf.Max(max, v); }
			Assert.True(max - min > 0.05f);
			Assert.True(Mathf.Abs(values[values.Count - 1] - values[0]) < max - min);
		}
		Assert.Equal(4f, mover.transform.localPosition.x, 2);
		Assert.All(legZ, z => Assert.InRange(z, 29f, 31f));
		// the bullet's x follows the tween's value, not a whole number of it
		Assert.Contains(bulletX, x => x != Mathf.Round(x));
		Assert.Empty(Engine.Errors);
	}

	static Transform Placed(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object named " + name);
		return go.transform;
	}

	// runs the frames of the seconds given: each value must change
	static void Changes(float seconds, params System.Func<float>[] values)
	{
		float[] first = values.Select(v => v()).ToArray();
		bool[] changed = new bool[values.Length];
		for (float t = 0; t < seconds; t += Player.Frame)
		{
			Engine.Step(Player.Frame);
			for (int i = 0; i < values.Length; i++) changed[i] |= Mathf.Abs(values[i]() - first[i]) > 0.01f;
		}
		Assert.DoesNotContain(false, changed);
	}

	[Fact]
	public void EachDecorationRunsInItsSceneAndTheReadOutsShow()
	{
		// the menus of a new player (Constant's statics outlive a test): the background's cylinder,
		// the logo's glare, the glow over Play and the tutorial's pointer at it
		Constant.ShowStoreOnMain = Constant.ShowLevelsOnMain = PlayerPreferenceManager.IsComingFromGamePlay = false;
		Load(Scenes.First);
		Run(1f);
		Transform cylinder = Placed("Cylinder"), pointer = Placed("PlayEnforcerIndicator");
		tk2dSprite logo = Placed("Logo").GetComponent<tk2dSprite>(), glow = Placed("PlayGlow").GetComponent<tk2dSprite>();
		Changes(1f, () => cylinder.eulerAngles.y, () => pointer.localScale.x, () => logo.color.r, () => glow.color.a);
		// the Arsenal's camera orbits the plane
		Load(GameData.Scene.Arsenal);
		Transform camera = Placed("PlaneCamera");
		Changes(1f, () => camera.eulerAngles.y);
		try
		{
			// episode 4's tutorial mission: the asteroids tumble, the tank's marker bobs, the start
			// shadow fades in from transparent, the read-outs show
			Constant.CURRENT_EP = 4;
			Load("TutorialScene");
			Run(0.1f);
			Transform asteroid = Placed("Asteroid0"), marker = Placed("TankPointer");
			Changes(1f, () => asteroid.eulerAngles.z, () => marker.localPosition.y);
			tk2dSprite shadow = Object.FindObjectOfType<TutorialHandler>().StartShadow;
			List<float> alpha = new List<float>();
			for (int i = 0; i < 75; i++) { Engine.Step(Player.Frame); alpha.Add(shadow.color.a); }
			Assert.True(alpha.Max() < 1.1f);
			Assert.Contains(alpha.Skip(alpha.IndexOf(alpha.Min())), a => a > 0.2f && a < 0.8f);
			string shown = Player.Show();
			Assert.Matches("label: FPS : [1-9]", shown);
			Assert.Contains("label: Time = 0:3", shown);
			Assert.Contains("DebugInfo: ShaderLevel", shown);
			// leaving for the menus from the pause screen: its wait's spinner turns
			Object.FindObjectOfType<UIManager>().PauseScreen.Panel.SetActive(true);
			Tap("Quit");
			Transform spinner = Placed("WaitSpinner");
			Changes(1f, () => spinner.eulerAngles.z);
		}
		finally { Constant.CURRENT_EP = 1; }
		// Boss 3's legs and tail swing (the boss itself left idle, out of its mission)
		GameObject boss = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Boss3"));
		foreach (MonoBehaviour part in boss.GetComponents<MonoBehaviour>()) part.enabled = false;
		Transform leg = boss.transform.FindChild("LeftLegs").GetChild(0), tail = boss.transform.FindChild("Body").FindChild("Tail");
		Changes(1f, () => leg.localEulerAngles.z, () => tail.localPosition.x);
		Assert.Empty(Engine.Errors);
	}
}
