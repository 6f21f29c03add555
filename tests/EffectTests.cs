/*
 * Builds sun-ray effects and unit mark arrows on the stub engine and steps frames to check their
 * behaviour. For the sun ray it checks particle playback, tint alpha, drift within the move radius
 * and the switch-off. For the arrow it checks where it sits over a unit, its lifetime and that
 * only one exists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Joining the game collection creates the Game fixture, whose Main Camera is what Camera.main
/// returns in the tests below.
/// </summary>
[Collection("game")]
public class EffectTests
{
	/// <summary>
	/// The lifetime is fixed at 1 s so frame counts give fixed results. Initialize is called after
	/// the child gets its ParticleSystem and Renderer, because AddComponent&lt;FXSunRay&gt; already
	/// ran Awake before the child existed.
	/// </summary>
	private static (FXSunRay fx, ParticleSystem particle, Renderer renderer) SunRay(float y)
	{
		var ray = new GameObject();
		ray.transform.position = new Vector3(0f, y, 0f);
		var fx = ray.AddComponent<FXSunRay>();
		fx.minLifeTime = fx.maxLifeTime = 1f;
		fx.MoveRadius = 0.1f;
		var child = new GameObject();
		child.transform.parent = ray.transform;
		var particle = child.AddComponent<ParticleSystem>();
		var renderer = child.AddComponent<Renderer>();
		fx.Initialize();
		return (fx, particle, renderer);
	}

	[Fact]
	public void SunRayPlaysDriftsFadesAndSwitchesItselfOff()
	{
		var (fx, particle, renderer) = SunRay(3f);
		var start = fx.transform.position;
		fx.SwitchOn();
		Assert.True(particle.isPlaying);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), renderer.material.GetColor("_TintColor"));

		// At 1/60 s per frame, 60 frames are 1 s. Across them, the ray must stay within the 0.1
		// move radius of its start.
		for (var frame = 0; frame < 60; frame++)
		{
			Engine.Frame();
			var drift = fx.transform.position - start;
			Assert.True(drift.x * drift.x + drift.y * drift.y <= 0.1f * 0.1f + 1e-6f);
		}
		// 90 frames in all (1.5 s), the ray still plays, but the alpha has faded from 0.5 into
		// 0.2–0.3.
		Game.RunFrames(30);
		Assert.True(particle.isPlaying);
		Assert.InRange(renderer.material.GetColor("_TintColor").a, 0.2f, 0.3f);
		// After 130 frames in all, the particles are stopped and the renderer is hidden.
		Game.RunFrames(40);
		Assert.False(particle.isPlaying);
		Assert.False(renderer.enabled);
	}

	[Fact]
	public void SunRayLowOnScreenIsDimmedAndRestartsAsOneCopy()
	{
		var (fx, particle, renderer) = SunRay(-4f);
		fx.SwitchOn();
		Game.RunFrames(30);
		// The camera sits at the origin, so y ≈ −4 gives a viewport y of about −4/5/2 + 0.5 = 0.1.
		// The expected alpha is then 0.5 × 0.1 / 0.2 ≈ 0.25.
		var viewportY = Camera.main.WorldToViewportPoint(fx.transform.position).y;
		Assert.Equal(0.5f * viewportY / 0.2f, renderer.material.GetColor("_TintColor").a, 4);

		fx.SwitchOn();
		Game.RunFrames(80);
		Assert.True(particle.isPlaying);
		// SwitchOff stops and hides the ray at once, without waiting for the fade.
		fx.SwitchOff();
		Assert.False(particle.isPlaying);
		Assert.False(renderer.enabled);
	}

	[Fact]
	public void ArrowMarksOneUnitAtATimeAboveItsSprite()
	{
		var unit = new GameObject();
		unit.transform.position = new Vector3(7f, 1f, 0f);
		// 100×200 pixels at 100 per unit give a 1×2 sprite. The bottom-centre pivot puts the top
		// of its bounds at y = 2.
		unit.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(100, 200), new Rect(0, 0, 100, 200), new Vector2(0.5f, 0f));
		UnitMarkArrow.MarkWithArrow(unit, 1f);
		UnitMarkArrow.MarkWithArrow(unit, 1f);
		var arrow = Engine.objects.Single(o => o.name == "MarkArrow").transform;
		Assert.Same(unit.transform, arrow.parent);
		// The arrow is parented to the unit at the sprite top plus 0.32, and the second call still
		// leaves a single arrow.
		Assert.Equal(2f + 0.32f, arrow.localPosition.y, 5);

		Game.RunFrames(20);
		// The arrow sways sideways while its height stays at 2.32.
		Assert.NotEqual(0f, arrow.localPosition.x);
		Assert.Equal(2.32f, arrow.localPosition.y, 5);
		// 65 frames exceed the 1 s (60 frames) given, so the arrow is gone.
		Game.RunFrames(45);
		Assert.DoesNotContain(Engine.objects, o => o.name == "MarkArrow");

		var bare = new GameObject();
		bare.transform.position = new Vector3(0f, 5f, 0f);
		UnitMarkArrow.MarkWithArrow(bare, 0.5f);
		// With no SpriteRenderer, the arrow's local y is the unit's y, 5, plus 0.32.
		Assert.Equal(5.32f, Engine.objects.Single(o => o.name == "MarkArrow").transform.localPosition.y, 5);
		Game.RunFrames(31);
		// 31 frames exceed 0.5 s (30 frames), after which TipsController reports no arrow.
		Assert.False(TipsController.instance.HasArrow);
	}
}
