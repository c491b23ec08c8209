// Stand-in for the rest of the Unity engine that the game's scripts call: time, saved settings, logging,
// input, the application, scene loading, lights, sound, particles, cameras, textures, UI and Unity Ads.
// What a person would see or hear (a URL opened, a sound, a burst, a quit) is printed as a line.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		public static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		public static string GetString (string key, string defaultValue = "") => values.TryGetValue (key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt (string key, int value) => values [key] = value;
		public static void SetString (string key, string value) => values [key] = value;
		public static bool HasKey (string key) => values.ContainsKey (key);
		/// <summary>
		/// Does nothing in this stub, whereas Unity writes the preferences to disk.
		/// </summary>
		public static void Save () { }
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	public static class Mathf {
		public static float Sin (float f) => (float)Math.Sin (f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		/// <summary>
		/// Never returns max here, whereas Unity's float Range can return max itself.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public record struct Color (float r, float g, float b, float a = 1) {
		public override string ToString () => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
	}
	public record struct Vector2 (float x, float y);
	public record struct Rect (float x, float y, float width, float height);
	public record struct Vector3 (float x, float y, float z) {
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public override string ToString () => "(" + x + ", " + y + ", " + z + ")";
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 mousePosition;
		public static KeyCode? keyDown;
		public static bool GetKeyDown (KeyCode key) => keyDown == key;
	}

	public static class Application {
		/// <summary>
		/// A fixed value here; Unity reads it from the player settings.
		/// </summary>
		public static string identifier = "com.samplestudio.game";
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);
		public static void LoadLevel (int index) => Engine.LoadScene (index);
		public static void LoadLevel (string name) => Engine.LoadScene (Array.IndexOf (Engine.sceneNames, name));
		public static void Quit () {
			Console.WriteLine ("Application.Quit");
			Engine.quit = true;
		}
	}

	public class Texture : Object { }
	public class Cubemap : Texture { }
	public class Texture2D : Texture {
		public int width, height;
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
		public override string ToString () => width + "x" + height;
	}

	public class Sprite : Object {
		public Texture2D texture;
		/// <summary>
		/// The rect and pivot are ignored here, whereas Unity builds the sprite from that part of
		/// the texture with that pivot.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
		public override string ToString () => "Sprite " + texture;
	}

	public class Light : Behaviour {
		public Color color;
		public Texture cookie;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {
		public void Play () => Console.WriteLine (name + " sound plays");
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play () {
			isPlaying = true;
			Console.WriteLine (name + " particles play");
		}
		public void Stop () => isPlaying = false;
	}

	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => parameters [name] = value;
	}

	public class Camera : Behaviour {
		public static Camera current;
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite overrideSprite;
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (int index) => Engine.LoadScene (index);
	}
}
