/*
 * Plays through the scene 3 intro with timed waits and checks which objects are active, the walk
 * animator flag, the player's movement and the bell audio. Also checks that the menu's mirror and
 * water components record the camera and tile they were handed. The water test builds its own
 * object, so a WaterBase with no matching camera or reflection still finds its tile without
 * printing an error.
 */
using UnityEngine;
using UnityStandardAssets.Water;
using Xunit;

public class SceneTests : GameTest {
	[Fact]
	public void IntroRunsFadeWalkAndMainScreenInTurn () {
		PlayerPrefs.SetInt ("Sound", 1);
		PlayerPrefs.SetInt ("Car", 1);
		// With Car set to 1 only Player-1 is shown, and Sound 1 mutes the listener from the start.
		Launch (FullList (), "scene 3", "wait 0.1");
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Active ("Player-1"));
		Assert.False (Active ("Player-0"));
		Assert.False (Active ("MainScreen"));
		// Timeline: fade is off by 2 s. At 5 s Cam1 gives way to Cam2-1 with the fade back and
		// walking on. The player moves within the next second. At 10 s the menu screens appear and
		// the bell is enabled.
		Run ("wait 2");
		Assert.False (Active ("FadeEffect"));
		Run ("wait 3");
		Assert.False (Active ("Cam1"));
		Assert.True (Active ("FadeEffect"));
		Assert.True (Active ("Cam2-1"));
		Assert.True (Get<Animator> ("Player-1").parameters ["walk"]);
		Vector3 start = Engine.Find ("Player-1").transform.position;
		Run ("wait 1");
		Assert.NotEqual (start, Engine.Find ("Player-1").transform.position);
		Assert.False (Get<AudioSource> ("BellSound").enabled);
		Run ("wait 4");
		Assert.False (Active ("Cam2-1"));
		Assert.False (Active ("Player-1"));
		Assert.True (Active ("StartLevel-0") && Active ("StartLevel-1") && Active ("MainScreen"));
		Assert.False (Active ("secondScreen") || Active ("EnvItem"));
		Assert.True (Get<AudioSource> ("BellSound").enabled);
	}

	[Fact]
	public void MirrorRendersForTheCameraThatDrawsIt () {
		Menu ();
		Assert.Same (Get<Camera> ("MainCamera"), Get<MirrorCameraScript> ("MirrorCamera").renderedFor);
	}

	[Fact]
	public void WaterTileHandsEachCameraToWhatItFindsAndSkipsWhatIsMissing () {
		Menu ();
		Camera camera = Get<Camera> ("MainCamera");
		Transform tile = Engine.Find ("WaterTile").transform;
		Assert.Equal ((tile, camera), (Get<PlanarReflection> ("Water").lastTile, Get<PlanarReflection> ("Water").lastCamera));
		Assert.Equal ((tile, camera), (Get<WaterBase> ("Water").lastTile, Get<WaterBase> ("Water").lastCamera));

		// The object starts inactive so both components are attached before activation runs them.
		GameObject lone = new GameObject ("Lone") { activeSelf = false };
		lone.AddComponent<WaterTile> ();
		WaterBase own = lone.AddComponent<WaterBase> ();
		lone.SetActive (true);
		Run ("wait 0.1");
		Assert.Same (lone.transform, own.lastTile);
		Assert.DoesNotContain ("Error", Printed);
	}
}
