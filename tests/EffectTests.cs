/*
 * Runs the scenes frame by frame and checks the timed and touch effects. It reads changed light
 * values, turntable angles and printed play lines, and uses only the state the scene builder set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest {
	[Fact]
	public void SplashLoadsTheMainMenuAfterThreeSeconds () {
		// 2.9 s is 186 frames, still short of the splash's 3 seconds, and the next 0.2 s passes
		// them.
		Launch (FullList (), "wait 2.9");
		Assert.NotNull (Engine.Find ("Splash"));
		Run ("wait 0.2");
		Assert.Null (Engine.Find ("Splash"));
		Assert.Equal (1, Count ("Scene 1 \"Main Menu\" loaded"));
	}

	[Fact]
	public void SplashLoadsTheSceneItIsSetTo () {
		Launch (FullList ());
		Get<SceneSwitch> ("Splash").scene = 2;
		Run ("wait 3.1");
		Assert.Equal (1, Count ("Scene 2 \"Vehicle Selection\" loaded"));
	}

	[Fact]
	public void CandleColourChangesAtMostEveryFiftiethOfASecondWithinItsRange () {
		Menu ();
		Light candle = Get<Light> ("Candle");
		var changes = new List<(float time, Color color)> ();
		Color last = candle.color;
		// 200 frames is 3.125 s. The green value must stay in 0.7 to 1, and changes must be at
		// least 0.05 s apart.
		for (int i = 0; i < 200; i++) {
			Run (OneFrame);
			if (last != candle.color)
				changes.Add ((Time.time, last = candle.color));
		}
		Assert.True (changes.Count > 20);
		Assert.All (changes, c => Assert.Equal (new Color (1, c.color.g, 0.35f), c.color));
		Assert.All (changes, c => Assert.InRange (c.color.g, 0.7f, 1f));
		Assert.All (changes.Zip (changes.Skip (1)), c => Assert.True (c.Second.time - c.First.time >= 0.05f));
	}

	[Fact]
	public void LampTogglesAfterWaitsBetweenItsBounds () {
		Menu ();
		Light lamp = Get<Light> ("Lamp");
		FlickeringLight flicker = Get<FlickeringLight> ("Lamp");
		var toggles = new List<float> ();
		bool was = lamp.enabled;
		// 1280 frames is 20 s. A toggle can land up to one frame after its wait, hence the extra
		// FrameStep on the upper bound.
		for (int i = 0; i < 64 * 20; i++) {
			Run (OneFrame);
			if (lamp.enabled != was)
				toggles.Add (Time.time);
			was = lamp.enabled;
		}
		Assert.True (toggles.Count >= 8);
		Assert.All (toggles.Zip (toggles.Skip (1)), t => Assert.InRange (t.Second - t.First, flicker.minWaitTime, flicker.maxWaitTime + Host.FrameStep));
	}

	[Fact]
	public void ProjectorCyclesItsCookiesAndWraps () {
		Menu ();
		Light projector = Get<Light> ("Projector");
		var cookies = new List<string> { projector.cookie.name };
		for (int i = 0; i < 3; i++) {
			// Each wait is 5 s. Three of them step through all three cookies and back to the
			// first.
			Run ("wait 5");
			cookies.Add (projector.cookie.name);
		}
		Assert.Equal (new [] { "Cookie0", "Cookie1", "Cookie2", "Cookie0" }, cookies);
	}

	[Fact]
	public void TurntableTurnsSpeedDegreesASecondWhateverTheFrameStep () {
		Menu ();
		Transform table = Engine.Find ("Turntable").transform;
		float before = table.eulerAngles.y;
		Run ("wait 1");
		Assert.Equal (before + 90, table.eulerAngles.y, 3);
		// Two quarter-second frames must add 45 degrees, so turning follows deltaTime rather than
		// the frame count.
		Engine.Step (0.25f);
		Engine.Step (0.25f);
		Assert.Equal (before + 135, table.eulerAngles.y, 3);
	}

	[Fact]
	public void FountainBurstsAfterItsDelayThenEachIntervalWithItsSound () {
		Menu ();
		// The delay is 1 s and the interval 2 s, so the bursts come at 1 s and 3 s.
		Run ("wait 0.9");
		Assert.Equal (0, Count ("Fountain particles play"));
		Run ("wait 0.1");
		Assert.Equal (1, Count ("Fountain particles play"));
		Run ("wait 2");
		Assert.Equal (2, Count ("Fountain particles play"));
		Assert.Equal (2, Count ("Fountain sound plays"));
	}

	[Fact]
	public void TouchesRestartTheParticlesAndPlayTheSound () {
		Menu ();
		Run ("send Firework OnMouseDown", "send Bell OnMouseDown");
		Assert.True (Get<ParticleSystem> ("Firework").isPlaying);
		Assert.Contains ("Firework particles play\nFirework sound plays\nBell sound plays\n", Printed);

		// This object is made after the scene has loaded, so it is never woken, and it has no
		// AudioSource. The touch handlers must still run without an error.
		GameObject silent = new GameObject ("Silent");
		silent.AddComponent<ParticleSystem> ();
		silent.AddComponent<TriggerParticlesTouch> ();
		silent.AddComponent<TriggerSoundTouch> ();
		Run ("send Silent OnMouseDown");
		Assert.Equal (1, Count ("Silent particles play"));
		Assert.DoesNotContain ("Error", Printed);
	}
}
