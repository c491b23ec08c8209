// The start: does the Unity host's part. It builds the game's four scenes in code (blank placeholders
// for art), sets the server list URL, loads scene 0 and steps frames as typed commands ask.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public static class Host {
	/// <summary>
	/// One frame is 1/64 s, so a wait is rounded to whole frames: "wait 0.2" is 0.2 / 0.015625 =
	/// 12.8, which becomes 13 frames.
	/// </summary>
	public const float FrameStep = 1 / 64f;
	/// <summary>
	/// Kept so that every rebuild of scene 0 can hand the same server list URL to the splash's
	/// Rating.
	/// </summary>
	static string listUrl;

	public static void Main (string[] args) {
		Start (args.Length > 0 ? args [0] : null);
		string line;
		// The loop stops when Application.Quit sets Engine.quit, when input ends, or when Run
		// returns false on "quit".
		while (!Engine.quit && (line = Console.ReadLine ()) != null && Run (line)) { }
	}

	public static void Start (string url) {
		listUrl = url;
		GetSplashLink.mainServerUrl = url;
		Engine.sceneNames = new [] { "Splash", "Main Menu", "Vehicle Selection", "Level" };
		Engine.buildScene = Build;
		// These hooks must be set first, because Load calls buildScene at once and then wakes the
		// new objects.
		Engine.Load (0);
	}

	/// <summary>Runs one typed command; false on quit.</summary>
	public static bool Run (string line) {
		// The second word is looked up as an object name for every command, so target is null for
		// one-word commands and for numbers such as "wait 2".
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = word.Length > 1 ? Engine.Find (word [1]) : null;
		switch (word.FirstOrDefault ()) {
		case "wait":
			// The loop also stops midway if a frame quits the application.
			for (int frames = (int)Math.Round (float.Parse (word [1]) / FrameStep); frames > 0 && !Engine.quit; frames--)
				Engine.Step (FrameStep);
			break;
		case "key":
			// The key counts as down for exactly one frame, because Engine.Step clears
			// Input.keyDown after Update and the due Invokes.
			Input.keyDown = Enum.Parse<KeyCode> (word [1]);
			Engine.Step (FrameStep);
			break;
		case "mouse":
			// Only the position is set. No frame runs, so scripts first see it on the next step.
			Input.mousePosition = new Vector3 (float.Parse (word [1]), float.Parse (word [2]), 0);
			break;
		case "click":
			// The message is sent when the object has no Button or has an enabled one. Only a
			// disabled Button blocks the click, because a null result is also != false.
			if (target?.GetComponent<Button> ()?.enabled != false)
				target?.SendMessage (word [2]);
			break;
		case "send":
			target?.SendMessage (word [2]);
			break;
		case "open":
		case "close":
			// SetActive(true) wakes the object (Awake on first activation, then OnEnable), which
			// lets ad and popup scripts run on "open".
			target?.SetActive (word [0] == "open");
			break;
		case "scene":
			Engine.Load (int.Parse (word [1]));
			break;
		case "show":
			Console.WriteLine (target == null ? "No object " + word [1] : Show (target));
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.values.OrderBy (p => p.Key))
				Console.WriteLine (pref.Key + " = " + pref.Value);
			break;
		case "quit":
			return false;
		// A blank line splits into no words, so FirstOrDefault gives null and nothing happens.
		case null:
			break;
		default:
			Console.WriteLine ("Unknown command: " + line);
			break;
		}
		// A scene change asked for during a command, for example by a sent message, takes effect
		// only after the command has finished.
		Engine.LoadPending ();
		return true;
	}

	/// <summary>The object's active flag and the public state of its components.</summary>
	static string Show (GameObject o) {
		string text = o.name + (o.activeSelf ? " active" : " inactive");
		foreach (Component c in o.components) {
			text += "\n  " + c.GetType ().Name + ":";
			// Only public fields and properties without indexers are shown. Members declared on
			// Component or Object, such as gameObject, transform and name, are skipped.
			foreach (MemberInfo m in c.GetType ().GetMembers ().Where (m => m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters ().Length == 0)) {
				if (m.DeclaringType != typeof (Component) && m.DeclaringType != typeof (UnityEngine.Object))
					text += " " + m.Name + "=" + Format (m is FieldInfo f ? f.GetValue (c) : ((PropertyInfo)m).GetValue (c));
			}
		}
		return text;
	}

	/// <summary>
	/// Collections are printed recursively: two waypoints print as "[(0, 0, 10), (10, 0, 10)]".
	/// Strings are kept whole, and null prints as nothing.
	/// </summary>
	static string Format (object value) => value is IEnumerable list && !(value is string) ? "[" + string.Join (", ", list.Cast<object> ().Select (Format)) + "]" : "" + value;

	static GameObject Make (string name, Transform parent = null, bool active = true) {
		GameObject o = new GameObject (name);
		o.transform.parent = parent;
		// activeSelf is written directly, so nothing is woken here; Engine.Load wakes the active
		// roots once the whole scene is built.
		o.activeSelf = active;
		return o;
	}

	static T Add<T> (string name, Transform parent = null, bool active = true) where T : Component, new () => Make (name, parent, active).AddComponent<T> ();

	/// <summary>
	/// Engine.Load calls this after clearing the old objects. Index 0 is the splash, 1 the main
	/// menu, 2 vehicle selection and 3 the level.
	/// </summary>
	static void Build (int scene) {
		switch (scene) {
		case 0:
			GameObject splash = Make ("Splash");
			SceneSwitch splashSwitch = splash.AddComponent<SceneSwitch> ();
			// After 3 seconds the splash switches to scene 1.
			splashSwitch.time = 3;
			splashSwitch.scene = 1;
			splash.AddComponent<GetSplashLink> ();
			splash.AddComponent<Rating> ().serverUrl = listUrl;
			break;
		case 1:
			MainMenu menu = Add<MainMenu> ("Menu");
			// Children made under the menu are woken with it, because Wake recurses into its
			// active children.
			menu.Loading = Make ("Loading", menu.transform);
			menu.SoundOn = Make ("SoundOn", menu.transform);
			menu.SoundOff = Make ("SoundOff", menu.transform);
			menu.RateUs = Make ("RateUs", menu.transform);
			menu.Quit = Make ("Quit", menu.transform);
			Add<MyIAPManager> ("IAP");
			Add<ChartBoostGeneric> ("MenuAds").CallTypeName = ChartBoostGeneric.CallType.MainMenu;
			CheckRating check = Add<CheckRating> ("CheckRating");
			// Made inactive, so the incentive popup gets no Awake until something opens it.
			check.incentiveRating = Add<IncentiveRate> ("IncentiveRating", check.transform, false).gameObject;
			Icon (Add<MoreGamesForMenu> ("MoreGames").gameObject);
			Add<Light> ("Candle").gameObject.AddComponent<CandleLight> ();
			FlickeringLight lamp = Add<Light> ("Lamp").gameObject.AddComponent<FlickeringLight> ();
			lamp.minWaitTime = 0.5f;
			lamp.maxWaitTime = 2;
			Add<Light> ("Projector").gameObject.AddComponent<CycleCookiesTimer> ().cookies = new [] {
				new Cubemap { name = "Cookie0" }, new Cubemap { name = "Cookie1" }, new Cubemap { name = "Cookie2" } };
			Add<Rotate> ("Turntable").speed = 90;
			TriggerParticlesTimer fountain = Effect ("Fountain").AddComponent<TriggerParticlesTimer> ();
			fountain.delay = 1;
			fountain.interval = 2;
			Effect ("Firework").AddComponent<TriggerParticlesTouch> ();
			Add<AudioSource> ("Bell").gameObject.AddComponent<TriggerSoundTouch> ();
			Transform mirror = Make ("Mirror").transform;
			Add<MirrorReflectionScript> ("MirrorSurface", mirror);
			Add<MirrorCameraScript> ("MirrorCamera", mirror);
			GameObject water = Add<PlanarReflection> ("Water").gameObject;
			water.AddComponent<WaterBase> ();
			Add<WaterTile> ("WaterTile", water.transform);
			Add<Camera> ("MainCamera");
			break;
		case 2:
			Add<ChartBoostGeneric> ("SelectionAds").CallTypeName = ChartBoostGeneric.CallType.Selection;
			break;
		case 3:
			FirstCam intro = Add<FirstCam> ("Intro");
			Transform at = intro.transform;
			intro.FadeEffect = Make ("FadeEffect", at);
			intro.Cam1 = Make ("Cam1", at);
			intro.MainScreen = Make ("MainScreen", at);
			intro.secondScreen = Make ("secondScreen", at);
			intro.EnvItem = Make ("EnvItem", at);
			// Both second cameras start off.
			intro.Cam2 = new [] { Make ("Cam2-0", at, false), Make ("Cam2-1", at, false) };
			intro.Player = new GameObject[2];
			for (int i = 0; i < 2; i++) {
				intro.Player [i] = Add<Animator> ("Player-" + i, at, false).gameObject;
				SWS.splineMove walk = intro.Player [i].AddComponent<SWS.splineMove> ();
				// Each player starts inactive with its path mover disabled. Once enabled, the
				// mover heads for (0, 0, 10) and then (10, 0, 10) at 2 units a second.
				walk.enabled = false;
				walk.speed = 2;
				walk.waypoints = new [] { new Vector3 (0, 0, 10), new Vector3 (10, 0, 10) };
			}
			intro.StartLevel = new [] { Make ("StartLevel-0", at, false), Make ("StartLevel-1", at, false) };
			intro.BellSound = Add<AudioSource> ("BellSound", at);
			// Pause and GameOver start inactive, so their ads are requested only when they are
			// opened.
			Add<ChartBoostGeneric> ("Pause", null, false).CallTypeName = ChartBoostGeneric.CallType.Pause;
			ChartBoostGeneric gameOver = Add<ChartBoostGeneric> ("GameOver", null, false);
			gameOver.CallTypeName = ChartBoostGeneric.CallType.GameEnd;
			MoreGamesForEnd endIcon = Add<MoreGamesForEnd> ("MoreGamesEnd", gameOver.transform);
			endIcon.itemNumber = 2;
			Icon (endIcon.gameObject);
			break;
		}
	}

	static void Icon (GameObject o) {
		// The Button lets "click" find an enabled Button, and the Image gives the icon a sprite
		// slot.
		o.AddComponent<Image> ();
		o.AddComponent<Button> ();
	}

	static GameObject Effect (string name) {
		// Each effect gets an AudioSource next to its particles so that a trigger can play both.
		GameObject o = Add<ParticleSystem> (name).gameObject;
		o.AddComponent<AudioSource> ();
		return o;
	}
}
