/*
 * Drives single effect and helper components through the Host clock and checks their timing and
 * visible results: blinking alpha and enabled flags, sprite toggling with sound, fading, a
 * countdown, a jump, bounded wandering, animator triggers, sprite swaps, and music that outlives a
 * scene load. Each test builds its objects with Make or inside Host.Build, then advances time with
 * Host.Step, Host.Run or Host.RunUntil before it asserts. Spans turns any per-frame reading into a
 * list of runs of equal values, so blink timings can be checked without knowing the exact frame of
 * each change.
 */
using System.Collections.Generic;
using EngineStub;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : SceneTest
{
	/// <summary>How long each value lasted, frame by frame, over some seconds.</summary>
	static List<(T value, float seconds)> Spans<T>(System.Func<T> read, float seconds)
	{
		// Spans takes a starting reading, then steps one frame at a time until the given seconds
		// pass, adding Host.Frame to a run timer. When a reading differs from the last value, it
		// records that value with the time it was held and restarts the timer at zero. The run
		// still going at the end is never recorded. Example with a 0.5 s frame: value a for two
		// steps, then b, records (a, 1.0).
		var spans = new List<(T, float)>();
		T last = read();
		float since = 0;
		for (float t = 0; t < seconds; t += Host.Frame)
		{
			Host.Step();
			since += Host.Frame;
			// After a change read is called a second time, so the new run starts from that second
			// reading.
			if (!EqualityComparer<T>.Default.Equals(read(), last))
			{
				spans.Add((last, since));
				(last, since) = (read(), 0);
			}
		}
		return spans;
	}

	[Fact]
	public void BlinkEffectHidesAndShowsItsSpriteForUpToASecondEach()
	{
		var sprite = Make("blink", components: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		sprite.gameObject.AddComponent<BlinkEffect>();
		Host.Step();
		var spans = Spans(() => sprite.color.a, 10f);
		// Ten seconds of blinking, with each state lasting at most about a second, must produce at
		// least eight changes.
		Assert.True(spans.Count >= 8);
		// The first run is skipped because the effect may have been mid-state when measuring
		// began, which cuts that run short.
		Assert.All(spans.GetRange(1, spans.Count - 1), s => Assert.InRange(s.seconds, 0, 1.05f));
		// Both fully hidden (alpha 0) and fully shown (alpha 1) runs must occur.
		Assert.Contains(spans, s => s.value == 0f);
		Assert.Contains(spans, s => s.value == 1f);
	}

	[Fact]
	public void EyeBlinkingTurnsItsSpriteOrElseItsImageOffAndOn()
	{
		var sprite = Make("eye", components: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		sprite.gameObject.AddComponent<Eye_Blinking>();
		var image = Make("ui eye", components: typeof(Image)).GetComponent<Image>();
		image.gameObject.AddComponent<Eye_Blinking>();
		// Both components keep running during both passes; each pass measures one renderer for
		// eight more seconds.
		foreach (Behaviour renderer in new Behaviour[] { sprite, image })
		{
			var spans = Spans(() => renderer.enabled, 8f);
			Assert.True(spans.Count >= 4);
			// Shown runs (true) must last 0.39 to 0.62 s and hidden runs 0.99 to 2.02 s; the
			// margins allow for frame rounding.
			Assert.All(spans.GetRange(1, spans.Count - 1), s => Assert.InRange(s.seconds, s.value ? 0.39f : 0.99f, s.value ? 0.62f : 2.02f));
		}
	}

	[Fact]
	public void ToggleSpriteShowsSpriteOneThenSpriteZeroAndPlaysItsSound()
	{
		GameObject go = Make("toggle", components: new[] { typeof(SpriteRenderer), typeof(AudioSource) });
		var sprites = new[] { new Sprite { name = "closed" }, new Sprite { name = "open" } };
		Host.Build(() =>
		{
			var toggle = go.AddComponent<Toggle_Sprite>();
			(toggle.spritesToToggle, toggle.onOffAfterTime) = (sprites, 1f);
		});
		var renderer = go.GetComponent<SpriteRenderer>();
		// At 1.05 s the one-second timer has fired once and shows sprites[1] silently. The second
		// switch, to sprites[0], is the one that plays the AudioSource, and the third switches
		// back.
		Host.Run(1.05f);
		Assert.Same(sprites[1], renderer.sprite);
		Assert.False(go.GetComponent<AudioSource>().isPlaying);
		Host.Run(1f);
		Assert.Same(sprites[0], renderer.sprite);
		Assert.True(go.GetComponent<AudioSource>().isPlaying);
		Host.Run(1f);
		Assert.Same(sprites[1], renderer.sprite);
	}

	[Fact]
	public void FadingEffectFadesItsImageAndHidesItAtZeroWhileAlphaDownFollowsTheDust()
	{
		var dust = Make("teethdust", components: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		dust.color = new Color(1, 1, 1, 0.5f);
		GameObject follower = Make("follower", components: new[] { typeof(SpriteRenderer), typeof(AlphaDown) });
		GameObject fading = Make("fading", components: new[] { typeof(Image), typeof(fadingEffect) });
		// After 101 frames the image should be at half alpha (to two places) and the follower at
		// 0.49, just under the dust's 0.5.
		for (int frame = 0; frame < 101; frame++) Host.Step();
		Assert.Equal(0.5f, fading.GetComponent<Image>().color.a, 2);
		Assert.Equal(0.49f, follower.GetComponent<SpriteRenderer>().color.a, 3);
		Assert.True(fading.activeSelf);
		// RunUntil reports whether the image deactivated itself within 1.7 s; its alpha must then
		// be at or below zero.
		Assert.True(Host.RunUntil(() => !fading.activeSelf, 1.7f));
		Assert.True(fading.GetComponent<Image>().color.a <= 0f);
	}

	[Fact]
	public void TextEnableCountsDownThenBlanksAndShowsItsRandomValue()
	{
		Text bar = Make("bar", components: typeof(Text)).GetComponent<Text>();
		GameObject go = Make("counter", components: typeof(Text));
		Host.Build(() =>
		{
			var counter = go.AddComponent<textEnable>();
			(counter.startVal, counter.endVal, counter.i_wait, counter.value, counter.textBar) = (10, 2, 1f, "x", bar);
		});
		// The bar already reads the prefix plus startVal as soon as Build returns, before any time
		// passes.
		Assert.Equal("x10", bar.text);
		// Half a second in, the counter's own Text has counted down from 10 to 7.
		Host.Run(0.5f);
		Assert.Equal("x7", go.GetComponent<Text>().text);
		// Just past i_wait (1.05 s in) the bar is blank; 0.3 s later it shows the prefix with a
		// number from 2 to 9, and the counter text matches it.
		Host.Run(0.55f);
		Assert.Equal("", bar.text);
		Host.Run(0.3f);
		// Substring(1) drops the one-character prefix "x" before parsing.
		int shown = int.Parse(bar.text.Substring(1));
		Assert.InRange(shown, 2, 9);
		Assert.Equal(bar.text, go.GetComponent<Text>().text);
	}

	[Fact]
	public void JumpMoveScriptJumpsToItsPlaceAfterItsWait()
	{
		GameObject go = Make("jumper", 0, 0);
		Host.Build(() =>
		{
			var jump = go.AddComponent<jumpMoveScript>();
			(jump.pos, jump.jumpPower, jump.numJumps, jump.duration, jump.waitTime) = (new Vector3(4, 0, 0), 2, 1, 1, 0.5f);
		});
		// Nothing moves during the 0.5 s waitTime. Halfway through the one-second jump the height
		// is between 1.5 and jumpPower 2. After the whole duration plus slack the object rests
		// exactly on pos.
		Host.Run(0.5f);
		Assert.Equal(Vector3.zero, go.transform.position);
		Host.Run(0.5f);
		Assert.InRange(go.transform.position.y, 1.5f, 2f);
		Host.Run(0.6f);
		Assert.Equal(new Vector3(4, 0, 0), go.transform.position);
	}

	[Fact]
	public void ObjRandMoveWandersBetweenItsBounds()
	{
		GameObject germ = Make("germ", 0, 0, Make("Germs").transform);
		var wander = germ.AddComponent<Obj_RandMove>();
		(wander.xG, wander.xL, wander.yG, wander.yL, wander.minTime, wander.Maxtime) = (-2, 2, -1, 1, 0.3f, 0.6f);
		var seen = new HashSet<(int, int)>();
		// Over 600 frames every position must stay inside the xG..xL by yG..yL box, allowing 0.01
		// of slack.
		for (int frame = 0; frame < 600; frame++)
		{
			Host.Step();
			Vector3 p = germ.transform.position;
			Assert.InRange(p.x, -2.01f, 2.01f);
			Assert.InRange(p.y, -1.01f, 1.01f);
			// Positions are bucketed into half-unit cells by truncation (x 1.7 gives 3; x 0.3 and
			// -0.3 both give 0), and more than four distinct cells shows the object really
			// wandered.
			seen.Add(((int)(p.x * 2), (int)(p.y * 2)));
		}
		Assert.True(seen.Count > 4);
	}

	[Fact]
	public void ColorControllerAndChangeSpriteSetWhatTheySay()
	{
		GameObject go = Make("face", components: new[] { typeof(Animator), typeof(SpriteRenderer), typeof(ColorController), typeof(ChangeSprite) });
		var colors = go.GetComponent<ColorController>();
		// Each ColorController call should fire one Animator trigger, recorded in call order.
		colors.StartTransparency();
		colors.StopTransparency();
		colors.SetDefault();
		Assert.Equal(new[] { "StartTransparency255", "StartTransparency0", "DefaultState" }, go.GetComponent<Animator>().triggers);

		var change = go.GetComponent<ChangeSprite>();
		(change.sp, change.setOfSprites) = (new Sprite(), new[] { new Sprite(), new Sprite() });
		// Change shows sp; two calls to ChangeNextSprite after it must leave setOfSprites[1]
		// showing.
		change.Change();
		Assert.Same(change.sp, go.GetComponent<SpriteRenderer>().sprite);
		change.ChangeNextSprite();
		change.ChangeNextSprite();
		Assert.Same(change.setOfSprites[1], go.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void BgSoundSurvivesASceneLoad()
	{
		GameObject music = null;
		// The music is made by scene 0's builder and "other" is made outside it. After scene 1
		// loads, the music object still exists and other does not, because a destroyed Unity
		// object converts to false.
		Scene(0, () => music = Make("music", components: typeof(BgSoundScript)));
		GameObject other = Make("other");
		Host.Step();
		Host.LoadScene(1);
		Assert.True(music);
		Assert.False(other);
	}
}
