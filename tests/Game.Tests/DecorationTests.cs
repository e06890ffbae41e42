using System.Collections.Generic;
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
		Assert.Empty(Engine.Errors);
	}
}
