using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Drives the start's scenes as the typed commands do, each test from a fresh launch.</summary>
public abstract class GameTest {
	static readonly (FieldInfo field, object value)[] launch = (
		from assembly in new [] { typeof (MainMenu).Assembly, typeof (GameObject).Assembly, typeof (Host).Assembly }
		from type in assembly.GetTypes () where !type.ContainsGenericParameters
		from field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) where !field.IsLiteral
		select (field, field.GetValue (null))).ToArray ();

	readonly StringWriter output = new StringWriter ();

	/// <summary>Every static of the game, the stand-ins and the start back to its value at launch.</summary>
	protected GameTest () {
		foreach (var (field, value) in launch) {
			if (value is IDictionary dictionary)
				dictionary.Clear ();
			else if (value is IList list && !(value is Array))
				list.Clear ();
			else if (!field.IsInitOnly)
				field.SetValue (null, value);
		}
		Console.SetOut (output);
	}

	protected string Printed => output.ToString ();

	protected static string Data (string file) => new Uri (Path.Combine (AppContext.BaseDirectory, "data", file)).AbsoluteUri;

	/// <summary>A server list of key and value pairs, as the parsers read it, at a file:// URL.</summary>
	protected static string List (params string[] pairs) {
		StringBuilder text = new StringBuilder ("<plist version=\"1.0\">\n<dict>\n");
		for (int i = 0; i < pairs.Length; i += 2)
			text.Append ("\t<key>" + pairs [i] + "</key>\n\t<string>" + pairs [i + 1] + "</string>\n");
		string path = Path.GetTempFileName ();
		File.WriteAllText (path, text + "</dict>\n</plist>\n");
		return new Uri (path).AbsoluteUri;
	}

	/// <summary>Games 1 to 7 at https://example.com/gameN with a 3x2 icon; game 2 is this app, and slot 7 has a 5x4 icon.</summary>
	protected static string FullList (string canShow = "YES") => List (new [] { "CanshowCustomPopup", canShow, "CanRate", "YES" }
		.Concat (Enumerable.Range (1, 7).SelectMany (n => new [] {
			"Game" + n + "Url", n == 2 ? AdsIds.appId : "https://example.com/game" + n,
			"Image" + n + "Url", Data (n == 7 ? "own.png" : "game.png") })).ToArray ());

	protected const string OneFrame = "wait 0.015625";

	protected int Count (string line) => Printed.Split ('\n').Count (l => l == line);

	protected string[] Lines (string part) => Printed.Split ('\n').Where (l => l.Contains (part)).ToArray ();

	protected static void Run (params string[] commands) {
		foreach (string command in commands)
			Host.Run (command);
	}

	protected static void Launch (string url, params string[] commands) {
		Host.Start (url);
		Run (commands);
	}

	/// <summary>Through the splash to the main menu.</summary>
	protected static void Menu (string url = null) => Launch (url ?? FullList (), "wait 3.1");

	protected static T Get<T> (string name) => Engine.Find (name).GetComponent<T> ();

	protected static bool Active (string name) => Engine.Find (name).activeInHierarchy;
}
